/*
 * A named measurement whose untyped value callers must cast.
 */
namespace FenvoRo.Common.Examinations {
    public interface IMeasurement {

        string Name { get; }

        object Value { get; set; }
    }
}
