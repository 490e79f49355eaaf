using System;

namespace MicroSpirometer.Settings
{
    public class Int64Bits
    {
        private long _bits;

        public long Value
        {
            get { return _bits; }
            set { _bits = value; }
        }

        public Int64Bits(long InitialBitValue)
        {
            this._bits = InitialBitValue;
        }

        /// <summary>
        /// Returns and optionally sets a single bit at an index
        /// </summary>
        /// <param name="index">The bit index to get or set</param>
        public bool this[int index]
        {
            //return the bit at index by and-ing with a new int with a 1 bit shifted left index times
            get { return (this._bits & (long)Math.Pow(2, index)) != 0; }
            set
            {
                if (value)
                {
                    //A bit-wise or turns on the appropriate bit
                    _bits |= (long)Math.Pow(2, index);
                }
                else
                {
                    //this is all 1 bits except at index since !0 = 1
                    _bits &= ~(long)Math.Pow(2, index);
                }
            }
        }
    }
}
