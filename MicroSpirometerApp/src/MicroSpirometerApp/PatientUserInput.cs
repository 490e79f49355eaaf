namespace MicroSpirometerApp
{
    /// <summary>
    /// The patient details typed on the actions panel, used for the report and its file name.
    /// </summary>
    public class PatientUserInput
    {
        public string Id;
        public string LastName;
        public string FirstName;

        public PatientUserInput(string id, string lastName, string firstName)
        {
            Id = id;
            LastName = lastName;
            FirstName = firstName;
        }
    }
}
