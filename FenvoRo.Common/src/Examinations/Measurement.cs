/*
 * Holds a measurement's name, which is fixed at construction, and a value of any type that can be
 * replaced later through Value.
 */
namespace FenvoRo.Common.Examinations {
    /// <summary>
    /// A named measurement of a test.
    /// </summary>
    public class Measurement : IMeasurement {
        private string name;
        private object value;

        public Measurement(string name, object value) {
            this.name = name;
            this.value = value;
        }

        public string Name {
            get { return name; }
        }

        public object Value {
            get { return value; }
            set { this.value = value; }
        }
    }
}
