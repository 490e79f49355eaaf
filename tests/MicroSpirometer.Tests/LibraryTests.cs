/*
 * Exercises the display and printing library with no device: unit conversion, culture-independent
 * dates, parameter and stage formatting, quality messages, and the splitting of a long printed
 * table across pages. KeyProvider answers with the requested key, so asserts show which text was
 * chosen. TableDocument adds one table item to the library's print document and records whether
 * any drawn part passes the footer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Threading;
using FenvoRo.Common;
using FenvoRo.Common.DateFormatting;
using FenvoRo.Common.Units;
using FenvoRo.Spirometry;
using FenvoRo.Spirometry.Display;
using FenvoRo.Spirometry.Quality;
using FenvoRo.Spirometry.Settings;
using FenvoRo.WindowsForms.Printing;
using Xunit;

public class LibraryTests
{
    /// <summary>Answers each id with itself in brackets, so a test sees which text was asked for.</summary>
    internal class KeyProvider : IResourceProvider
    {
        /// <summary>
        /// RPT_POST_N gets a real format string so the stage number shows in the result.
        /// </summary>
        public string GetString(string id) { return id == "RPT_POST_N" ? "Post {0}" : "[" + id + "]"; }
    }

    [Fact]
    public void UnitsConvertBothWays()
    {
        // 180 cm / 2.54 = 70.87 in; 70 in × 2.54 = 177.8 cm; 80 kg × 2.2046 = 176.37 lb; 150 lb /
        // 2.2046 = 68.04 kg. Converting into the same unit leaves the value unchanged.
        Assert.Equal(70.87f, UnitsConverter.ConvertHeightFromCm(180f, HeightUnit.Inches), 2);
        Assert.Equal(177.8f, UnitsConverter.ConvertHeightToCm(70f, HeightUnit.Inches), 2);
        Assert.Equal(176.37f, UnitsConverter.ConvertWeightFromKg(80f, WeightUnit.Lbs), 2);
        Assert.Equal(68.04f, UnitsConverter.ConvertWeightToKg(150f, WeightUnit.Lbs), 2);
        Assert.Equal(180f, UnitsConverter.ConvertHeightFromCm(180f, HeightUnit.Cm));
        Assert.Equal("[HEIGHT_INCHES]", new HeightUnitTranslator(new KeyProvider()).GetName(HeightUnit.Inches));
    }

    [Fact]
    public void DatesFollowChosenOrderAndSeparatorWhateverTheCulture()
    {
        CultureInfo saved = Thread.CurrentThread.CurrentCulture;
        // German culture would write dates day-first with dots, so the three results show the
        // chosen order and separator winning over the culture. The culture is restored in finally.
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            DateTime d = new DateTime(2024, 3, 5);
            Assert.Equal("05/03/2024", new DateTimeFormatter(DateDisplayFormat.European, DateDisplaySeperator.Slash).GetShortDateString(d));
            Assert.Equal("03-05-2024", new DateTimeFormatter(DateDisplayFormat.American, DateDisplaySeperator.Dash).GetShortDateString(d));
            Assert.Equal("2024.03.05", new DateTimeFormatter(DateDisplayFormat.Universal, DateDisplaySeperator.Dot).GetShortDateString(d));
        }
        finally { Thread.CurrentThread.CurrentCulture = saved; }
    }

    [Fact]
    public void ParametersAreFormattedByUnitAndFlowSetting()
    {
        ParameterFormatter lpm = new ParameterFormatter(new KeyProvider(), FlowUnit.Lpm);
        // PEF is given in L/s and shown in L/min: 6.437 × 60 = 386.2, shown as 386.
        Assert.Equal("386 " + new FlowUnitTranslator(new KeyProvider()).GetName(FlowUnit.Lpm), lpm.GetFormattedValueWithUnits(SpirometryParameter.PEF, 6.437f));
        // Expected values use the current culture's ToString so the decimal separator matches.
        // Percentages have no space before the unit; litres have one.
        Assert.Equal((78.6f).ToString("0.") + "[UNITS_SHORT_PERCENT]", lpm.GetFormattedValueWithUnits(SpirometryParameter.FEV1_FVC, 78.6f));
        Assert.Equal((3.214f).ToString("0.00") + " [UNITS_SHORT_LITRES]", lpm.GetFormattedValueWithUnits(SpirometryParameter.FEV1, 3.214f));
        ParameterFormatter nlhep = new ParameterFormatter(new KeyProvider(), FlowUnit.Lps) { NlhepMode = true };
        // In NLHEP mode PEF stays in L/s with one decimal: 6.437 becomes 6.4.
        Assert.Equal((6.4f).ToString("0.0"), nlhep.GetFormattedValue(SpirometryParameter.PEF, 6.437f));

        ResultFormatter stages = new ResultFormatter(new KeyProvider());
        // Stage 0 uses the base key; later stages format RPT_POST_N with their number. The suffix
        // marks the best-test type: * for Fev1, ^ for Manual and + for IndividualBest.
        Assert.Equal("[RPT_BASE]*", stages.GetTestStageString(0, ForcedBestTestType.Fev1));
        Assert.Equal("Post 2^", stages.GetTestStageString(2, ForcedBestTestType.Manual));
        Assert.Equal("Post 1+", stages.GetTestStageString(1, ForcedBestTestType.IndividualBest));
    }

    [Fact]
    public void QualityMessageIsTheHighestPriorityFlag()
    {
        AtsQualityStringProvider ats = new AtsQualityStringProvider(new AtsQualityCheckDisplayPriority(false), new KeyProvider());
        // With two flags set, the message is that of the higher-ranked flag: slow start over
        // possible cough, and short blow over possible cough.
        Assert.Equal("[QC_SLOW_START]", ats.GetString((short)(AtsQualityFlags.PossibleCough | AtsQualityFlags.SlowStart)));
        Assert.Equal("[QC_SHORT_BLOW]", ats.GetString((short)(AtsQualityFlags.ShortBlow | AtsQualityFlags.PossibleCough)));
        Assert.Equal("[QC_GOOD_BLOW]", ats.GetString(0));
        AtsQualityStringProvider hideShort = new AtsQualityStringProvider(new AtsQualityCheckDisplayPriority(true), new KeyProvider());
        // Built with true, the priority ignores short blows: the cough is shown instead, and a
        // short blow alone counts as a good blow.
        Assert.Equal("[QC_POSSIBLE_COUGH]", hideShort.GetString((short)(AtsQualityFlags.ShortBlow | AtsQualityFlags.PossibleCough)));
        Assert.Equal("[QC_GOOD_BLOW]", hideShort.GetString((short)AtsQualityFlags.ShortBlow));

        NlhepQualityStringProvider nlhep = new NlhepQualityStringProvider(new NlhepQualityCheckDisplayPriority(), new KeyProvider());
        // Longer ranks above Faster.
        Assert.Equal("[QC_NLHEP_LONGER]", nlhep.GetString((short)(NlhepQualityFlags.Faster | NlhepQualityFlags.Longer)));
    }

    class TableDocument : CustomPrintDocument
    {
        public readonly PrintTable Table;
        public readonly List<PrintItem> Items;
        public bool LowStart, Overrun;

        public TableDocument(int rows)
        {
            // logo, the fonts and printList are inherited from CustomPrintDocument. Items exposes
            // the list so the test can read it after printing.
            logo = new Bitmap(40, 10);
            Table = new PrintTable { Title = "Results", FontTitle = fontTableTitle, FontHeader = fontTableTitle, FontRow = fontTableRow };
            Items = printList;
            Table.Columns.Add(new PrintTable.Column(0, "Test", 300, StringAlignment.Near, StringAlignment.Near));
            Table.Columns.Add(new PrintTable.Column(1, "FEV1", 300, StringAlignment.Far, StringAlignment.Far));
            for (int i = 0; i < rows; i++) Table.Rows.Add(new PrintTable.Row("Blow " + i, "3.2"));
        }

        protected override void BuildPrintItemsList(PrintPageEventArgs e, PrintPageEventArgs dummy)
        {
            base.BuildPrintItemsList(e, dummy);
            // Estimated heights in printer units: title plus header with 30 of padding, and each
            // row with 12.
            int head = (int)Table.FontTitle.GetHeight(e.Graphics) + (int)(Table.FontHeader.GetHeight(e.Graphics) + 30);
            int row = (int)Table.FontRow.GetHeight(e.Graphics) + 12;
            if (LowStart)
            {
                // Room for three rows on the first page; the rest fills the next page and two rows more.
                int space = SpaceOnPage(e, cursorLocationY) - VerticalPixelGap - head - 3 * row - 1;
                // A spacer item that only takes up height, pushing the table down the first page.
                AddPrintItem(printList, (args, y, offset, count) => new Size(0, space), e, dummy);
                for (int i = (SpaceOnPage(e, e.MarginBounds.Top) - head) / row + 2; i > 0; i--) Table.Rows.Add(new PrintTable.Row("Blow", "3.2"));
            }
            AddTablePrintItem(printList, (args, y, offset, count) =>
            {
                Table.Draw(args, new Point(args.MarginBounds.Left, y), offset, count);
                // count 0 means every row from offset on, so the height checked is that of the
                // rows actually drawn in this part.
                Overrun |= y + Table.CalculateSize(count == 0 ? Table.Rows.Count - offset : count, args.Graphics).Height > args.MarginBounds.Bottom - footerHeight;
                return Table.CalculateSize(args.Graphics);
            }, Table, e, dummy);
        }
    }

    [Fact]
    public void LongTableIsSplitOverPagesWithEveryRowOnce()
    {
        TableDocument doc = new TableDocument(150);
        PreviewPrintController preview = new PreviewPrintController();
        doc.PrintController = preview;
        // Previewed, then printed: the second run lays the items out afresh.
        doc.Print();
        doc.Print();
        int pages = preview.GetPreviewPageInfo().Length;
        // Items whose draw routine name does not start with Print are the table's parts. The
        // document's own items, such as the patient header, are left out.
        List<PrintItem> parts = doc.Items.Where(i => !i.DrawRoutine.Method.Name.StartsWith("Print")).ToList();
        Assert.True(pages > 1);
        // The last table part must land on the last page.
        Assert.Equal(pages, (int)parts.Last().Page + 1);
        // Every page after the first starts with the patient header.
        Assert.Equal(Enumerable.Range(1, pages - 1), doc.Items.Where(i => i.DrawRoutine.Method.Name == "PrintPatientHeader").Select(i => (int)i.Page));
        int next = 0;
        foreach (PrintItem part in parts)
        {
            // The parts must cover the rows in order, with no gap or repeat: each starts where the
            // previous one ended.
            Assert.Equal(next, part.RowOffset);
            next += part.RowCount;
        }
        // The last part has count 0, meaning every remaining row, so the rows counted before it
        // must be fewer than 150.
        Assert.Equal(0, parts.Last().RowCount);
        Assert.True(next < 150);
        Assert.False(doc.Overrun);

        // A table that starts too low to be split there moves on whole, and no part runs over
        // the footer.
        doc = new TableDocument(0) { LowStart = true };
        doc.PrintController = new PreviewPrintController();
        doc.Print();
        Assert.False(doc.Overrun);
    }
}
