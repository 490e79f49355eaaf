using System.Collections.Generic;
using FenvoRo.Spirometry;

namespace MicroSpirometerApp.Predicteds
{
    /// <summary>
    /// List of predicted values for one reference set; lookups scan in order, so the first entry
    /// for a parameter wins if it appears twice.
    /// </summary>
    public class PredictedValuesList:List<PredictedValue>
    {
        private int setId;
        /// <summary>
        /// Reference set id
        /// </summary>
        public int SetId
        {
            get
            {
                return setId;
            }
            set
            {
                setId = value;
            }
        }
        /// <summary>
        /// Gets the predicted value in the list based on the parameter
        /// </summary>
        /// <param name="param">SpirometryParameter - What spirometry parameter</param>
        /// <returns>PredictedValue</returns>
        public PredictedValue GetPredictedValue(SpirometryParameter param)
        {
            // Linear search is fine for the small number of parameters a set holds.
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Param == param)
                    return this[i];
            }
            // Null means the set has no value for this parameter, so callers must check before
            // use.
            return null;
        }

    }
    /// <summary>
    /// One parameter's predicted value with its normal range and spread; the truncated flags mark
    /// which patient inputs were limited.
    /// </summary>
    public class PredictedValue
    {
        private SpirometryParameter param;
        /// <summary>
        /// Actual is the predicted figure itself, with Min and Max bounding the normal range.
        /// </summary>
        private float actual;
        private float min;
        private float max;
        /// <summary>
        /// Standard deviation, used when variation is shown as standard deviations or z-scores
        /// rather than percent predicted.
        /// </summary>
        private float sd;
        /// <summary>
        /// These flags mark that the age, height or weight fell outside the range the reference
        /// equations cover.
        /// </summary>
        private bool truncatedAge;
        private bool truncatedHeight;
        private bool truncatedWeight;
        /// <summary>
        /// Spirometry paramter enumeration
        /// </summary>
        public SpirometryParameter Param
        {
            get
            {
                return param;
            }
            set
            {
                param = value;
            }
        }
        /// <summary>
        /// The actual value
        /// </summary>
        public float Actual
        {
            get
            {
                return actual;
            }
            set
            {
                actual = value;
            }
        }
        /// <summary>
        /// The mininimum value
        /// </summary>
        public float Min
        {
            get
            {
                return min;
            }
            set
            {
                min = value;
            }
        }
        /// <summary>
        /// The maximum value
        /// </summary>
        public float Max
        {
            get
            {
                return max;
            }
            set
            {
                max = value;
            }
        }
        /// <summary>
        /// The standard deviation
        /// </summary>
        public float Sd
        {
            get
            {
                return sd;
            }
            set
            {
                sd = value;
            }
        }
        /// <summary>
        /// If the age is truncated
        /// </summary>
        public bool TruncatedAge
        {
            get
            {
                return truncatedAge;
            }
            set
            {
                truncatedAge = value;
            }
        }
        /// <summary>
        /// If the height is truncated
        /// </summary>
        public bool TruncatedHeight
        {
            get
            {
                return truncatedHeight;
            }
            set
            {
                truncatedHeight = value;
            }
        }
        /// <summary>
        /// If the weight is truncated
        /// </summary>
        public bool TruncatedWeight
        {
            get
            {
                return truncatedWeight;
            }
            set
            {
                truncatedWeight = value;
            }
        }
    }
}
