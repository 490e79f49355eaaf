/*
 * Two classes mirror each other: the reader builds a MicroISettings from the settings bytes, and
 * the writer turns one into the same bytes. Both follow one fixed field order, so adding, removing
 * or moving a field means changing both at the same place. Each enum travels as one byte. A bool
 * is one byte: the reader takes any nonzero byte as true, and the writer writes 1 or 0.
 * DisplayParamFlags is an eight-byte little-endian integer. Each read or write starts at the
 * stream's current position, and neither class closes the stream.
 */
using System.IO;
using FenvoRo.Common.DateFormatting;
using FenvoRo.Common.Units;
using FenvoRo.Spirometry.Interpretations;
using FenvoRo.Spirometry.Settings;
using MicroSpirometer.Region;

namespace MicroSpirometer.Settings
{
    /// <summary>
    /// Reads the device's settings bytes (PKT_ACK_GET_SETTINGS, PKT_ACK_GET_RESULT_SETTINGS) in the
    /// order of MicroISettings' fields: one byte per flag or choice, except DisplayParamFlags,
    /// which is eight bytes, low byte first, with one bit per ESpiroParam.
    /// </summary>
    public class MicroISettingsReader
    {
        private BinaryReader reader;

        public MicroISettingsReader(Stream stream)
        {
            reader = new BinaryReader(stream);
        }

        public MicroISettings Read()
        {
            MicroISettings settings = new MicroISettings();
            // A record is exactly 26 bytes: 18 single bytes and one eight-byte value. A stream
            // that ends early throws EndOfStreamException partway through, and no settings are
            // returned.
            settings.UseRegionPreset = reader.ReadByte() != 0;
            // The enum casts are not range-checked, so a byte with no matching member becomes an
            // undefined enum value rather than an error.
            settings.Region = (RegionType)reader.ReadByte();
            settings.Language = (LanguageType)reader.ReadByte();
            settings.DateFormat = (DateDisplayFormat)reader.ReadByte();
            settings.DateSeperator = (DateDisplaySeperator)reader.ReadByte();
            settings.HeightUnits = (HeightUnit)reader.ReadByte();
            settings.WeightUnits = (WeightUnit)reader.ReadByte();
            settings.FlowUnits = (FlowUnit)reader.ReadByte();
            settings.PredictedSet = (PredictedSetType)reader.ReadByte();
            settings.InterpretationScheme = (InterpretationSource)reader.ReadByte();
            settings.DisplayGraphs = reader.ReadByte() != 0;
            // Low byte first: for example, the bytes 05 00 00 00 00 00 00 00 give 5, which sets
            // bits 0 and 2.
            settings.DisplayParamFlags = new Int64Bits(reader.ReadInt64());
            settings.HideFev1FvcPercentPred = reader.ReadByte() != 0;
            settings.HideShortBlowQcCheck = reader.ReadByte() != 0;
            settings.ShowDailyCalibCheckWarning = reader.ReadByte() != 0;
            settings.ShowNlhepQualityChecks = reader.ReadByte() != 0;
            settings.UseNlhepDisplayRules = reader.ReadByte() != 0;
            settings.VariationDisplayType = (VariationDisplayType)reader.ReadByte();
            settings.AllowQuickExam = reader.ReadByte() != 0;
            return settings;
        }
    }

    /// <summary>
    /// Writes MicroISettings in the layout MicroISettingsReader reads (PKT_SET_SETTINGS).
    /// </summary>
    public class MicroISettingsWriter
    {
        private BinaryWriter writer;

        public MicroISettingsWriter(Stream stream)
        {
            writer = new BinaryWriter(stream);
        }

        public void Write(MicroISettings settings)
        {
            writer.Write(settings.UseRegionPreset);
            writer.Write((byte)settings.Region);
            writer.Write((byte)settings.Language);
            writer.Write((byte)settings.DateFormat);
            writer.Write((byte)settings.DateSeperator);
            writer.Write((byte)settings.HeightUnits);
            writer.Write((byte)settings.WeightUnits);
            writer.Write((byte)settings.FlowUnits);
            writer.Write((byte)settings.PredictedSet);
            writer.Write((byte)settings.InterpretationScheme);
            writer.Write(settings.DisplayGraphs);
            // A null DisplayParamFlags is written as 0, which reads back as an Int64Bits of 0, so
            // null does not survive a round trip.
            writer.Write(settings.DisplayParamFlags == null ? 0L : settings.DisplayParamFlags.Value);
            writer.Write(settings.HideFev1FvcPercentPred);
            writer.Write(settings.HideShortBlowQcCheck);
            writer.Write(settings.ShowDailyCalibCheckWarning);
            writer.Write(settings.ShowNlhepQualityChecks);
            writer.Write(settings.UseNlhepDisplayRules);
            writer.Write((byte)settings.VariationDisplayType);
            writer.Write(settings.AllowQuickExam);
            // Flushing puts all 26 bytes in the stream before Write returns, so the caller can
            // take them at once.
            writer.Flush();
        }
    }
}
