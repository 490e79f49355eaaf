/*
 * Converts heights between centimetres and a chosen unit, and weights between kilograms and a
 * chosen unit, with one multiplication each. Centimetres and kilograms act as the base units, so
 * for them, or for any unlisted value, the input is returned unchanged.
 */
namespace FenvoRo.Common.Units {
    public static class UnitsConverter {
        public static float ConvertHeightFromCm(float cmValue, HeightUnit newUnits) {
            switch (newUnits) {
                case HeightUnit.Inches:
                    // 0.39370078 is 1/2.54, so 180 cm gives about 70.87 inches.
                    return cmValue * 0.39370078f;
                default:
                    return cmValue;
            }
        }
        /// <summary>
        /// Converting out and back uses float multiplication, so the result can differ from the
        /// starting value in its last digits.
        /// </summary>
        public static float ConvertHeightToCm(float value, HeightUnit valueUnits) {
            switch (valueUnits) {
                case HeightUnit.Inches:
                    return value * 2.54f;
                default:
                    return value;
            }
        }

        public static float ConvertWeightFromKg(float kgValue, WeightUnit newUnits) {
            switch(newUnits){
                case WeightUnit.Lbs:
                // 2.2046225 is 1/0.45359236, so 70 kg gives about 154.32 lb.
                return kgValue * 2.2046225f;
                default:
                    return kgValue;
            }
        }
        public static float ConvertWeightToKg(float value, WeightUnit valueUnits) {
            switch (valueUnits) {
                case WeightUnit.Lbs:
                    return value * 0.45359236f;
                default:
                    return value;
            }
        }
    }
}
