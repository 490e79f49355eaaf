using System.IO;
using FenvoRo.Spirometry;

namespace MicroSpirometerApp.Predicteds
{
    /// <summary>
    /// Reads the device's predicted values (PKT_ACK_GET_RESULT_PRED): the set id and the count,
    /// one byte each, then per value the SpirometryParameter byte, Actual, Min, Max and Sd as
    /// little-endian floats, and a flags byte (bit 0 age, bit 1 height, bit 2 weight truncated).
    /// </summary>
    public class PredictedValuesReader
    {
        private BinaryReader reader;

        public PredictedValuesReader(Stream stream)
        {
            reader = new BinaryReader(stream);
        }

        public PredictedValuesList Read()
        {
            PredictedValuesList list = new PredictedValuesList();
            list.SetId = reader.ReadByte();
            int count = reader.ReadByte();
            for (int i = 0; i < count; i++)
            {
                PredictedValue value = new PredictedValue();
                value.Param = (SpirometryParameter)reader.ReadByte();
                value.Actual = reader.ReadSingle();
                value.Min = reader.ReadSingle();
                value.Max = reader.ReadSingle();
                value.Sd = reader.ReadSingle();
                byte flags = reader.ReadByte();
                value.TruncatedAge = (flags & 1) != 0;
                value.TruncatedHeight = (flags & 2) != 0;
                value.TruncatedWeight = (flags & 4) != 0;
                list.Add(value);
            }
            return list;
        }
    }
}
