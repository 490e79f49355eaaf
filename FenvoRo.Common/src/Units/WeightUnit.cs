/*
 * Units a weight can be expressed in, converted by UnitsConverter.
 */
namespace FenvoRo.Common.Units {
    public enum WeightUnit {
        Kg,
        Lbs,
    }
}
