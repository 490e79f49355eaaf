/*
 * Units a height can be expressed in, converted by UnitsConverter.
 */
namespace FenvoRo.Common.Units {
    public enum HeightUnit {
        Cm,
        Inches
    }
}
