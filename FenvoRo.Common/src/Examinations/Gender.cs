/*
 * Patient gender; a new Patient starts as Male.
 */
namespace FenvoRo.Common.Examinations {
    public enum Gender {
        Male,
        Female
    }
}
