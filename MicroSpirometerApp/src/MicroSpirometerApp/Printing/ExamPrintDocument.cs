/*
 * Lays out and draws a printed spirometry exam report: patient details, a table of every forced
 * test, a summary of results against predicted values, the interpretation, the predicted set used,
 * flow-volume and volume-time graphs, and a signature strip. The report is a list of print items,
 * each a method that takes a page event, a top y position, a row offset and a row count, draws its
 * part, and returns the size it used. BuildPrintItemsList sets the order of these items. The exam,
 * predicted list, settings, resource provider and patient input are read-only state shared by
 * every item. Every visible string comes from the resource provider.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using FenvoRo.WindowsForms;
using FenvoRo.WindowsForms.Printing;
using FenvoRo.Spirometry;
using MicroSpirometer.Settings;
using MicroSpirometerApp.Predicteds;
using FenvoRo.Common;
using FenvoRo.Common.Examinations;
using FenvoRo.Common.Units;
using FenvoRo.Common.DateFormatting;
using MicroSpirometerApp.Properties;
using System.Drawing.Drawing2D;
using FenvoRo.Spirometry.Display;
using FenvoRo.Spirometry.Quality;
using FenvoRo.Spirometry.Interpretations;

namespace MicroSpirometerApp.Printing
{
    /// <summary>
    /// Exam print document.
    /// This sets up and prints using the custom print document.
    /// </summary>
    public class ExamPrintDocument : CustomPrintDocument
    {
        // Columns for results table.
        private const int Column_ResultIndice = 0;
        /// <summary>
        /// IDs for the results table's columns. The row builder matches each column by ID, so each
        /// ID must be unique. Only the columns that BuildSpiroIndices adds show up in the table.
        /// </summary>
        private const int Column_ResultBase = 1;
        private const int Column_ResultBaseRatio = 2;
        private const int Column_ResultBaseZscore = 3;
        private const int Column_ResultPost1 = 4;
        private const int Column_ResultPost1Ratio = 5;
        private const int Column_ResultPost1Chg = 6;
        private const int Column_ResultPost1Zscore = 7;
        private const int Column_ResultPost2 = 8;
        private const int Column_ResultPost2Ratio = 9;
        private const int Column_ResultPost2Chg = 10;
        private const int Column_ResultPost2Zscore = 11;
        private const int Column_ResultMin = 12;
        private const int Column_ResultPred = 13;
        private const int Column_ResultMax = 14;
        private const int Column_ResultSd = 15;

        // Columns for forced test summary table.
        private const int Column_Stage = 0;
        /// <summary>
        /// IDs for the columns of the test summary table. BuildForcedSummaryRow fills a cell only
        /// for a column that BuildTestSummaryTable has added, so cases for other IDs produce
        /// nothing until such a column is added.
        /// </summary>
        private const int Column_Date = 1;
        private const int Column_Time = 2;
        private const int Column_Quality = 3;
        private const int Column_Var = 4;
        private const int Column_FEV1 = 5;
        private const int Column_FVC = 6;
        private const int Column_FEV6 = 7;
        private const int Column_PEF = 8;
        private const int Column_FEV1FVC = 9;
        private const int Column_FEV1FEV6 = 10;
        private const int Column_FEF25 = 11;
        private const int Column_FEF2575 = 12;
        private const int Column_FEF75 = 13;
        private const int Column_EV = 14;

        /// <summary>
        /// Set once in the constructor and read by every print item. Several items call into the
        /// exam and the settings without a null check, so these must be non-null when printing
        /// starts.
        /// </summary>
        private SpirometryExam exam;
        private PredictedValuesList predList;
        private MicroISettings settings;
        private IResourceProvider rp;
        private PatientUserInput patUser;

        /// <summary>
        /// The order of this array is the row order of the results table. A parameter is left out
        /// of the table if it is not in this array.
        /// </summary>
        private SpirometryParameter[] displayParameters = new SpirometryParameter[]
        {
            SpirometryParameter.FEV1,
            SpirometryParameter.FVC,
            SpirometryParameter.FEV6,
            SpirometryParameter.FEV1_FVC,
            SpirometryParameter.FEV1_FEV6,
            SpirometryParameter.PEF,
            SpirometryParameter.FEF25,
            SpirometryParameter.FEF2575,
            SpirometryParameter.FEF75
        };

        /// <summary>
        /// The logo is stored but not drawn here. The title, subtitle and greyscale flag come from
        /// application settings, while the exam data comes from the arguments.
        /// </summary>
        public ExamPrintDocument(
            SpirometryExam exam, 
            PredictedValuesList predList,
            MicroISettings settings,
            IResourceProvider rp, 
            PatientUserInput pu, 
            Bitmap logo)
        {
            // These margins become the page's MarginBounds, and every layout method in this class
            // measures from that box.
            DefaultPageSettings.Margins.Top = 120;
            DefaultPageSettings.Margins.Left = 79;
            DefaultPageSettings.Margins.Bottom = 50;
            DefaultPageSettings.Margins.Right = 50;

            // Print title
            this.printTitle = true;
            // printTitle, title1 and title2 are fields of the base document. They are set here,
            // before anything is printed, so the report heading uses the configured title and
            // description.
            this.title1 = Settings.Default.ReportTitle;
            this.title2 = Settings.Default.ReportDescription;

            this.renderGreyScale = Properties.Settings.Default.ReportRenderGreyScale;

            // rp must be assigned before SetLanguageText runs below, because that method calls
            // rp.GetString straight away.
            this.rp = rp;
            this.exam = exam;
            this.predList = predList;
            this.settings = settings;
            this.patUser = pu;
            this.logo = logo;

            // Caches the page, technician and physician labels once at construction, rather than
            // looking them up each time a page is printed.
            SetLanguageText();
        }

        /// <summary>
        /// Set all localised strings in user interface.
        /// </summary>
        private void SetLanguageText()
        {
            //--------------------------------
            // Print headings, titles and labels
            //--------------------------------
            textRptPage = rp.GetString("RPT_PAGE");
            // The colon is added here, so the resource strings for these labels hold only the
            // word.
            textRptTechnician = rp.GetString("RPT_TECHNICIAN") + ":";
            textRptPhysician = rp.GetString("RPT_PHYSICIAN") + ":";
        }

        /// <summary>
        /// Draws a short header: patient ID on the left and the date of the first test in the
        /// right-hand column of a three-column grid, then the name on the following row or rows. It
        /// ignores rowOffset and rowCount. It returns the full margin width and the height between
        /// y and the final pen position.
        /// </summary>
        protected override System.Drawing.Size PrintPatientHeader(System.Drawing.Printing.PrintPageEventArgs e,
            int y, int rowOffset, int rowCount)
        {
            int columns = 3;
            Point pos = new Point(e.MarginBounds.Left, y);

            PrintPatientField(e, rp.GetString("PATIENT_ID"), patUser.Id, pos.Y, 0, columns);

            // The date is formatted with the user's chosen date format and separator. The exam
            // must hold at least one test, because Tests[0] is read with no count check.
            DateTimeFormatter formatter = new DateTimeFormatter(settings.DateFormat, settings.DateSeperator);
            PrintPatientField(e, rp.GetString("DATE"), formatter.GetShortDateString(exam.Tests[0].DateTime), pos.Y, 2, columns);
            // ID and date share the first row, so the position moves down only once for both of
            // them.
            pos.Y += (int)fontLabel.GetHeight(e.Graphics);

            // Produces "Last, First" when both parts are present, and just the one part when the
            // other is empty. For example, "Smith" and "Ann" give "Smith, Ann", while an empty
            // first name gives "Smith".
            string patientName = patUser.LastName;
            if (!string.IsNullOrEmpty(patUser.FirstName) && !string.IsNullOrEmpty(patUser.LastName))
                patientName = patientName + ", ";
            patientName = patientName + patUser.FirstName;

            var sfmt = new StringFormat();
            sfmt.LineAlignment = StringAlignment.Center;
            sfmt.Alignment = StringAlignment.Near;
            int linesFilled = 0;
            int charsFitted = 0;
            // The name is measured against a width of the margin width minus 420, with no height
            // limit. linesFilled reports how many lines it would wrap to at that width.
            SizeF sizeF = new SizeF(e.MarginBounds.Width - 420, 0);
            sizeF = e.Graphics.MeasureString(patientName, fontValue, sizeF, sfmt, out charsFitted, out linesFilled);

            // When the joined name would wrap and both parts exist, the last name is printed on
            // the labelled row and the first name on an unlabelled row below it. An empty title
            // makes PrintPatientField skip the label.
            if (linesFilled > 1 && !string.IsNullOrEmpty(patUser.FirstName) && !string.IsNullOrEmpty(patUser.LastName))
            {
                PrintPatientField(e, rp.GetString("PATIENT_NAME"), patUser.LastName, pos.Y, 0, columns);
                pos.Y += (int)fontLabel.GetHeight(e.Graphics);

                PrintPatientField(e, "", patUser.FirstName, pos.Y, 0, columns);
                pos.Y += (int)fontLabel.GetHeight(e.Graphics);
            }
            else
            {
                PrintPatientField(e, rp.GetString("PATIENT_NAME"), patientName, pos.Y, 0, columns);
                pos.Y += (int)fontLabel.GetHeight(e.Graphics);
            }

            // Adds a blank line of label height under the header, to separate it from the content
            // that follows.
            pos.Y += (int)fontLabel.GetHeight(e.Graphics);

            return new Size(e.MarginBounds.Width, pos.Y - y);
        }

        /// <summary>
        /// Draws the "patient details" section in two columns. It shows the ID and name only when
        /// they are present, and gender, age, height and origin only when the exam has a Patient.
        /// When there is no patient and no user input, it shows a single message instead. The
        /// height it returns covers everything drawn from y downward.
        /// </summary>
        protected virtual Size PrintPatientDetails(PrintPageEventArgs e, int y, int rowOffset, int rowCount)
        {
            var output = new Size(e.MarginBounds.Width, 0);
            string str;
            var pos = new Point(e.MarginBounds.Left, y);

            e.Graphics.DrawString(rp.GetString("PATIENT_DETAILS"), fontSectionHeader, Brushes.Black, pos);
            pos.Y += (int)fontSectionHeader.GetHeight(e.Graphics);

            // An empty ID takes up no row at all, so the rows below move up.
            if (!string.IsNullOrEmpty(patUser.Id))
            {
                PrintPatientField(e, rp.GetString("PATIENT_ID"), patUser.Id, pos.Y, 0, 2);
                pos.Y += (int)fontLabel.GetHeight(e.Graphics);
            }
            // The name block is shown when either name part is present. It uses the same joining
            // and two-line split rule as PrintPatientHeader.
            if (!string.IsNullOrEmpty(patUser.FirstName) || !string.IsNullOrEmpty(patUser.LastName))
            {
                string patientName = patUser.LastName;
                if (!string.IsNullOrEmpty(patUser.FirstName) && !string.IsNullOrEmpty(patUser.LastName))
                    patientName = patientName + ", ";
                patientName = patientName + patUser.FirstName;

                var sfmt = new StringFormat();
                sfmt.LineAlignment = StringAlignment.Center;
                sfmt.Alignment = StringAlignment.Near;
                int linesFilled = 0;
                int charsFitted = 0;

                SizeF sizeF = new SizeF(e.MarginBounds.Width - 420, 0);
                sizeF = e.Graphics.MeasureString(patientName, fontValue, sizeF, sfmt, out charsFitted, out linesFilled);
                if (linesFilled > 1 && !string.IsNullOrEmpty(patUser.FirstName) && !string.IsNullOrEmpty(patUser.LastName))
                {
                    PrintPatientField(e, rp.GetString("PATIENT_NAME"), patUser.LastName, pos.Y, 0, 2);
                    pos.Y += (int)fontLabel.GetHeight(e.Graphics);

                    PrintPatientField(e, "", patUser.FirstName, pos.Y, 0, 2);
                    pos.Y += (int)fontLabel.GetHeight(e.Graphics);
                }
                else
                {
                    PrintPatientField(e, rp.GetString("PATIENT_NAME"), patientName, pos.Y, 0, 2);
                    pos.Y += (int)fontLabel.GetHeight(e.Graphics);
                }
            }

            // Demographic rows come only from exam.Patient. A patient entered through user input
            // alone gets ID and name rows but no gender, age, height or origin.
            if (exam.Patient != null)
            {
                Patient patient = exam.Patient;

                // Any gender other than Male is printed with the female text.
                if (patient.Gender == Gender.Male)
                    str = rp.GetString("GENDER_MALE");
                else
                    str = rp.GetString("GENDER_FEMALE");
                PrintPatientField(e, rp.GetString("GENDER"), str, pos.Y, 0, 2);
                pos.Y += (int)fontLabel.GetHeight(e.Graphics);

                PrintPatientField(e, rp.GetString("AGE"), patient.Age.ToString(), pos.Y, 0, 2);
                pos.Y += (int)fontLabel.GetHeight(e.Graphics);

                // The height is stored in centimetres and converted only when the display unit is
                // inches. "{0:f0}" rounds to a whole number, so 170.4 cm prints as "170" followed
                // by the unit name.
                float height = patient.Height;
                var heightTranslator = new HeightUnitTranslator(rp);
                if (settings.HeightUnits == HeightUnit.Inches)
                    height = UnitsConverter.ConvertHeightFromCm(patient.Height, HeightUnit.Inches);
                string str2 = string.Format("{0:f0} {1}", height, heightTranslator.GetName(settings.HeightUnits));
                PrintPatientField(e, rp.GetString("HEIGHT"), str2, pos.Y, 0, 2);
                pos.Y += (int)fontLabel.GetHeight(e.Graphics);

                // Any origin value without a case of its own, including new enum members, prints
                // the "not specified" text.
                switch (patient.Origin)
                {
                    case EthnicOrigin.Caucasian:
                        str = rp.GetString("ORIGIN_CAUCASIAN");
                        break;
                    case EthnicOrigin.NonCaucasian:
                        str = rp.GetString("ORIGIN_NON_CAUCASIAN");
                        break;
                    case EthnicOrigin.Hispanic:
                        str = rp.GetString("ORIGIN_HISPANIC");
                        break;
                    case EthnicOrigin.Asian:
                        str = rp.GetString("ORIGIN_ASIAN");
                        break;
                    case EthnicOrigin.Polynesian:
                        str = rp.GetString("ORIGIN_POLYNESIAN");
                        break;
                    case EthnicOrigin.AfroCaribbean:
                        str = rp.GetString("ORIGIN_AFROCARIBBEAN");
                        break;
                    case EthnicOrigin.Other:
                        str = rp.GetString("ORIGIN_OTHER");
                        break;
                    case EthnicOrigin.NeAsian:
                        str = rp.GetString("ORIGIN_NEASIAN");
                        break;
                    case EthnicOrigin.SeAsian:
                        str = rp.GetString("ORIGIN_SEASIAN");
                        break;
                    default:
                        str = rp.GetString("ORIGIN_NOT_SPECIFIED");
                        break;
                }
                PrintPatientField(e, rp.GetString("ORIGIN"), str, pos.Y, 0, 2);
                pos.Y += (int)fontLabel.GetHeight(e.Graphics);
            }
            // This message appears only when there is no Patient object and the ID and both name
            // parts are all empty, meaning nothing else in this section was drawn.
            if (exam.Patient == null && string.IsNullOrEmpty(patUser.FirstName) && string.IsNullOrEmpty(patUser.LastName) && string.IsNullOrEmpty(patUser.Id))
            {
                e.Graphics.DrawString(rp.GetString("QUICK_EXAM_NOT_AVAIL"), fontNormal, Brushes.Black, pos);
                pos.Y += (int)fontNormal.GetHeight(e.Graphics);
            }

            // output starts at height 0, so this sets the height to the distance moved from y.
            output.Height += pos.Y - y;
            return output;
        }

        /// <summary>
        /// Splits the margin width evenly among maxColumns and passes that as the column width. For
        /// example, with a width of 2400 and 3 columns, each column is 800 wide.
        /// </summary>
        protected virtual void PrintPatientField(PrintPageEventArgs e, string title, string value, int row, int column, int maxColumns)
        {
            PrintPatientField(e, title, value, row, column, maxColumns, e.MarginBounds.Width / maxColumns);
        }


        /// <summary>
        /// Draws "title:" followed by its value, starting at column × size from the left margin and
        /// at the given row y. Both strings are clipped to their rectangles, with an ellipsis where
        /// they run over.
        /// </summary>
        protected virtual void PrintPatientField(PrintPageEventArgs e, string title, string value, int row, int column, int maxColumns, int size)
        {
            int left = e.MarginBounds.Left + column * size;
            var titleSize = Size.Ceiling(e.Graphics.MeasureString(title + ":", fontLabel));
            // The measured width of the title is replaced by a fixed 570, so every value in a
            // column lines up at the same x. The right-hand column of a three-column layout uses
            // 400 instead. Only the measured height is kept.
            titleSize.Width = 570;
            if (maxColumns == 3 && column == 2)
            {
                titleSize.Width = 400;
            }

            // The value rectangle is sized to the measured text, so the value is trimmed only when
            // its measured size is larger than what is drawn.
            var valueSize = Size.Ceiling(e.Graphics.MeasureString(value, fontValue));

            var titleRect = new Rectangle(left, row, titleSize.Width, titleSize.Height);
            var valueRect = new Rectangle(left + titleSize.Width, row, valueSize.Width, valueSize.Height);
            var stringFormat = new System.Drawing.StringFormat();
            stringFormat.Trimming = StringTrimming.EllipsisCharacter;
            
            // An empty title draws no label or colon. The value still starts at the same offset,
            // so it lines up under the value on the row above.
            if (!string.IsNullOrEmpty(title))
                e.Graphics.DrawString(title + ":", fontLabel, Brushes.Black, titleRect, stringFormat);
            e.Graphics.DrawString(value, fontValue, Brushes.Black, valueRect, stringFormat);
        }

        /// <summary>
        /// The base items come first, then the items added here, in the order the report shows
        /// them. The two tables are built now with the dummy page event and passed to
        /// AddTablePrintItem. Their print methods rebuild them when they are drawn.
        /// </summary>
        protected override void BuildPrintItemsList(PrintPageEventArgs e, PrintPageEventArgs dummyPrintPageEventArgs)
        {
            base.BuildPrintItemsList(e, dummyPrintPageEventArgs);

                AddPrintItem(printList, PrintPatientDetails, e, dummyPrintPageEventArgs);

                // Build up customized summary table
                AddTablePrintItem(printList, PrintTestSummary, BuildTestSummaryTable(e, false), e, dummyPrintPageEventArgs);

                // Build up customized spiro indices table
                AddTablePrintItem(printList, PrintSpiroIndices, BuildSpiroIndices(e), e, dummyPrintPageEventArgs);

                AddPrintItem(printList, PrintInterpretation, e, dummyPrintPageEventArgs);

                AddPrintItem(printList, PrintPredictedSet, e, dummyPrintPageEventArgs);

                // The ReportOnlyBestGraphs setting chooses between the best-test graphs and the
                // graphs of all tests. Only one pair is ever added.
                if (Settings.Default.ReportOnlyBestGraphs)
                    AddPrintItem(printList, PrintBestForcedGraphs, e, dummyPrintPageEventArgs);
                else
                    AddPrintItem(printList, PrintAllForcedGraphs, e, dummyPrintPageEventArgs);

                AddPrintItem(printList, PrintSignatureStrip, e, dummyPrintPageEventArgs);
            
        }

        /// <summary>
        /// Draws a section header and then the name of the predicted-value set chosen in settings.
        /// It returns the height of those two lines.
        /// </summary>
        protected virtual Size PrintPredictedSet(PrintPageEventArgs e, int y, int rowOffset, int rowCount)
        {
            var output = new Size(e.MarginBounds.Width, 0);

            var pos = new Point(e.MarginBounds.Left, y);
            string str = string.Format("{0}", rp.GetString("PREDICTED_SET"));
          
            e.Graphics.DrawString(str, fontSectionHeader, Brushes.Black, pos);
            pos.Y += (int)fontSectionHeader.GetHeight(e.Graphics);

            var translator = new PredictedSetTypeTranslator(rp);
            string desc = translator.GetName(settings.PredictedSet);

            e.Graphics.DrawString(desc, fontNormal, Brushes.Black, pos);
            pos.Y += (int)fontNormal.GetHeight(e.Graphics);

            output.Height = pos.Y - y;

            return output;
        }

        /// <summary>
        /// Without a Patient, the section shows the "not available" message. With a Patient, it
        /// shows the interpretation source in the header and the interpretation text below it, so
        /// exam.Interpretation must be set whenever a Patient is present.
        /// </summary>
        protected virtual Size PrintInterpretation(PrintPageEventArgs e, int y, int rowOffset, int rowCount)
        {
            var output = new Size(e.MarginBounds.Width, 0);
            var pos = new Point(e.MarginBounds.Left, y);

            if (exam.Patient == null)
            {
                string str = rp.GetString("INTERPRETATION");

                e.Graphics.DrawString(str, fontSectionHeader, Brushes.Black, pos);
                pos.Y += (int)fontSectionHeader.GetHeight(e.Graphics);

                e.Graphics.DrawString(rp.GetString("QUICK_EXAM_NOT_AVAIL"), fontNormal, Brushes.Black, pos);
                pos.Y += (int)fontNormal.GetHeight(e.Graphics);

                output.Height = pos.Y - y;
            }
            else
            {
                var interpretationProvider = new InterpretationStringProvider(rp);

                string str = string.Format("{0} ({1})", rp.GetString("INTERPRETATION"), interpretationProvider.GetSource(exam.Interpretation.Source));
                e.Graphics.DrawString(str, fontSectionHeader, Brushes.Black, pos);
                pos.Y += (int)fontSectionHeader.GetHeight(e.Graphics);

                string str2 = interpretationProvider.GetInterpretation(exam.Interpretation.Value);

                e.Graphics.DrawString(str2, fontNormal, Brushes.Black, pos);
                pos.Y += (int)fontNormal.GetHeight(e.Graphics);

                output.Height = pos.Y - y;
            }
            return output;
        }

        /// <summary>
        /// Builds the table again on each call and draws only the rows from rowOffset for rowCount
        /// rows at y. It returns the size that CalculateSize gives for that table.
        /// </summary>
        protected virtual Size PrintSpiroIndices(PrintPageEventArgs e, int y, int rowOffset, int rowCount)
        {
            PrintTable table = BuildSpiroIndices(e);

            table.Draw(e, new Point(e.MarginBounds.Left, y), rowOffset, rowCount);

            return table.CalculateSize(e.Graphics);
        }

        /// <summary>
        /// Builds the summary results table. Its columns depend on the device-style setting, and it
        /// has one row for each display parameter that the best test has measured. The first column
        /// holds the parameter names.
        /// </summary>
        protected virtual PrintTable BuildSpiroIndices(PrintPageEventArgs e)
        {

            var table = new PrintTable();
            table.ColourHeaderBackground = GreyScaleConverter(table.ColourHeaderBackground);

            table.Columns.Add(new PrintTable.Column(Column_ResultIndice, rp.GetString("PARAM"), 300, StringAlignment.Near, StringAlignment.Near, true, fontTableTitle, Color.Transparent, Color.Transparent));

            string compStr1;

            table.Columns.Add(new PrintTable.Column(Column_ResultBase, rp.GetString("RPT_BASE"), 165, StringAlignment.Far, StringAlignment.Far));
            // When device-style summaries are off, every optional column is shown. When they are
            // on, only the column matching VariationDisplayType is kept. For example,
            // PercentPredicted keeps the two %Pred columns and drops both Z-score columns and the
            // SD column.
            if (!Settings.Default.ReportSumResultsLikeDevice || (settings.VariationDisplayType == VariationDisplayType.PercentPredicted))
            {
                table.Columns.Add(new PrintTable.Column(Column_ResultBaseRatio, rp.GetString("PERCENT_PRED"), 135, StringAlignment.Far, StringAlignment.Far));
            }
            if (!Settings.Default.ReportSumResultsLikeDevice || (settings.VariationDisplayType == VariationDisplayType.ZScore))
            {
                table.Columns.Add(new PrintTable.Column(Column_ResultBaseZscore, rp.GetString("Z_SCORE_SHORT"), 102, StringAlignment.Far, StringAlignment.Far));
            }

            compStr1 = string.Format(rp.GetString("RPT_POST_N"), 1);
            table.Columns.Add(new PrintTable.Column(Column_ResultPost1, compStr1, 162, StringAlignment.Far, StringAlignment.Far));

            if (!Settings.Default.ReportSumResultsLikeDevice || (settings.VariationDisplayType == VariationDisplayType.PercentPredicted))
            {
                table.Columns.Add(new PrintTable.Column(Column_ResultPost1Ratio, rp.GetString("PERCENT_PRED"), 135, StringAlignment.Far, StringAlignment.Far));
            }
            table.Columns.Add(new PrintTable.Column(Column_ResultPost1Chg, rp.GetString("PERCENT_CHANGE"), 135, StringAlignment.Far, StringAlignment.Far));
            if (!Settings.Default.ReportSumResultsLikeDevice || (settings.VariationDisplayType == VariationDisplayType.ZScore))
            {
                table.Columns.Add(new PrintTable.Column(Column_ResultPost1Zscore, rp.GetString("Z_SCORE_SHORT"), 102, StringAlignment.Far, StringAlignment.Far));
            }

            // The brackets in the Min and Max header texts put the Min, Pred and Max headers
            // inside one pair of brackets.
            table.Columns.Add(new PrintTable.Column(Column_ResultMin, "[" + rp.GetString("MIN"), 165, StringAlignment.Far, StringAlignment.Far));
            table.Columns.Add(new PrintTable.Column(Column_ResultPred, rp.GetString("PREDICTED_SHORT"), 165, StringAlignment.Far, StringAlignment.Far));
            table.Columns.Add(new PrintTable.Column(Column_ResultMax, rp.GetString("MAX") + "]", 165, StringAlignment.Far, StringAlignment.Far));
            if (!Settings.Default.ReportSumResultsLikeDevice || (settings.VariationDisplayType == VariationDisplayType.StandardDeviation))
            {
                table.Columns.Add(new PrintTable.Column(Column_ResultSd, rp.GetString("RPT_SD_SHORT"), 165, StringAlignment.Far, StringAlignment.Far));
            }

            // Passed by reference to every row builder and returned through that parameter.
            string summaryColSegInfo = "";

            if (exam != null)
            {
                // exam.BestTests[0] is read for each parameter, so at least one best test must
                // exist whenever the exam is non-null.
                foreach (var displayParameter in displayParameters)
                {
                    // In device mode a parameter is listed only when its display flag is set. The
                    // flag array is indexed by the enum's integer value. A parameter the best test
                    // does not hold gets no row.
                    if ((!Settings.Default.ReportSumResultsLikeDevice || settings.DisplayParamFlags[(int)displayParameter])
                        && exam.BestTests[0].Measurements.ContainsKey(displayParameter.ToString()))
                    {
                        var row = BuildSpiroIndiceRow(displayParameter, table, ref summaryColSegInfo);
                        table.Rows.Add(row);
                    }
                }
            }

            // The fonts are set after the rows are added, and apply to the whole table when it is
            // drawn.
            table.Title = rp.GetString("SUMMARY_RESULTS");

            table.FontTitle = fontSectionHeader;
            table.FontHeader = fontTableTitle;
            table.FontRow = fontTableRow;

            return table;
        }

        /// <summary>
        /// Builds one results row. It adds the parameter name first, then one cell for each table
        /// column, in column order, so the cells stay matched to their columns. A value that is
        /// zero or missing, or a predicted figure that is not positive, leaves the cell empty.
        /// </summary>
        protected virtual PrintTable.Row BuildSpiroIndiceRow(SpirometryParameter param, PrintTable table, ref string resultsInfo)
        {
            var paramFormatter = new ParameterFormatter(rp, settings.FlowUnits);

            if (settings.UseNlhepDisplayRules)
                paramFormatter.NlhepMode = true;

            string paramName = rp.GetString(param.ToString());
            PrintTable.Row row = null;

            bool displayPct = true;

            // Values have to exist for best forced test, but may not exist for other tests which we must account for.

            float dataPoint1 = (float)exam.BestTests[0].Measurements[param.ToString()].Value;
            // The post value defaults to 0 when there is no second best test. Every post cell
            // checks for a value above zero, so those cells stay blank.
            float dataPoint2 = 0f;
            if (exam.BestTests.Count > 1)
                dataPoint2 = (float)exam.BestTests[1].Measurements[param.ToString()].Value;

            // Starts from a default PredictedValue. When no predicted entry is found, its fields
            // are presumably not positive, so the %Pred, Z-score, Min, Pred, Max and SD cells are
            // left blank.
            PredictedValue pv = new PredictedValue();

            // Get predicted value for the parameter, if available.
            if (predList != null && predList.Count > 0)
            {
                var actualPred = predList.GetPredictedValue(param);
                if (actualPred != null)
                    pv = actualPred;
            }

            // Percent of predicted. For example, a measured 3.0 against a predicted 4.0 gives 3.0
            // / 4.0 × 100 = 75, which prints as "75%".
            float PctPred1 = (pv.Actual > 0 && displayPct != false) ? dataPoint1 / pv.Actual * 100 : 0;

            row = new PrintTable.Row(null);
            
            // This is the name cell for the first column. The parameter column's ID has no case in
            // the switch below, so the name is not added a second time.
            row.Cells.Add(new PrintTable.Cell(paramName));
            float tmpRatio;
            foreach (PrintTable.Column col in table.Columns)
            {
                switch (col.ID)
                {
                    // Base
                    case Column_ResultBase:
                        
                        row.Cells.Add(new PrintTable.Cell(dataPoint1 > 0 ? paramFormatter.GetFormattedValueWithUnits(param, dataPoint1) : ""));
                        break;
                    // Base Ratio
                    case Column_ResultBaseRatio:
                        row.Cells.Add(new PrintTable.Cell(PctPred1 > 0 ? PctPred1.ToString("0") + "%" : ""));
                        break;
                    // Base Z-Score
                    case Column_ResultBaseZscore:
                        row.Cells.Add(new PrintTable.Cell(pv.Actual > 0 && pv.Sd > 0 ? paramFormatter.GetFormattedZScore(ZScoreCalculate(dataPoint1, pv.Actual, pv.Sd)) : ""));
                        break;

                    // Post 1
                    case Column_ResultPost1:
                        row.Cells.Add(new PrintTable.Cell(dataPoint2 > 0 ? paramFormatter.GetFormattedValueWithUnits(param, dataPoint2) : ""));
                        break;
                    // Post Ratio
                    case Column_ResultPost1Ratio:
                        tmpRatio = (pv.Actual > 0 && displayPct != false) ? dataPoint2 / pv.Actual * 100 : 0;
                        row.Cells.Add(new PrintTable.Cell(tmpRatio > 0 ? tmpRatio.ToString("0") + "%" : ""));
                        break;
                    // Post Change
                    case Column_ResultPost1Chg:
                        // The change from base to post, as a percentage of base, rounded. For
                        // example, base 2.0 and post 2.3 give (2.3 − 2.0) / 2.0 × 100 = 15, which
                        // prints as "15%".
                        row.Cells.Add(new PrintTable.Cell(dataPoint1 > 0 && dataPoint2 > 0 ? Math.Round((dataPoint2 - dataPoint1) / dataPoint1 * 100).ToString("0")+"%" : ""));
                        break;
                    // Post Z-Score
                    case Column_ResultPost1Zscore:
                        row.Cells.Add(new PrintTable.Cell(dataPoint2 > 0 && pv.Actual > 0 && pv.Sd > 0 ? paramFormatter.GetFormattedZScore(ZScoreCalculate(dataPoint2, pv.Actual, pv.Sd)) : ""));
                        break;

                    // Min
                    case Column_ResultMin:
                        row.Cells.Add(new PrintTable.Cell(pv.Min > 0 ? paramFormatter.GetFormattedValueWithUnits(param, pv.Min) : ""));
                        break;
                    // Predicted
                    case Column_ResultPred:
                        row.Cells.Add(new PrintTable.Cell(pv.Actual > 0 ? paramFormatter.GetFormattedValueWithUnits(param, pv.Actual) : ""));
                        break;
                    // Max
                    case Column_ResultMax:
                        row.Cells.Add(new PrintTable.Cell(pv.Max > 0 ? paramFormatter.GetFormattedValueWithUnits(param, pv.Max) : ""));
                        break;
                    // Std Dev
                    case Column_ResultSd:
                        row.Cells.Add(new PrintTable.Cell(pv.Sd > 0 ? paramFormatter.GetFormattedValueWithUnits(param, pv.Sd) : ""));
                        break;
            }
            }

            return row;
        }

        /// <summary>
        /// The standard score: the distance from the mean in units of standard deviation. For
        /// example, a value of 3.2 with mean 4.0 and SD 0.5 gives (3.2 − 4.0) / 0.5 = −1.6. Callers
        /// pass an SD only when it is above zero.
        /// </summary>
        public static double ZScoreCalculate(double dataPoint, double mean, double standardDeviation)
        {
            double zScore = (dataPoint - mean) / standardDeviation;
            return zScore;
        }

        /// <summary>
        /// Rebuilds the test summary table on each call and draws the requested slice of rows at y.
        /// The height it returns is the table height plus one value-font line, which leaves a gap
        /// below the table.
        /// </summary>
        protected virtual Size PrintTestSummary(PrintPageEventArgs e, int y, int rowOffset, int rowCount)
        {
            PrintTable table = BuildTestSummaryTable(e, false);

            table.Draw(e, new Point(e.MarginBounds.Left, y), rowOffset, rowCount);

            // Extra line gap below the table
            var tableSize = table.CalculateSize(e.Graphics);

            return new Size(tableSize.Width, tableSize.Height + (int)fontValue.GetHeight(e.Graphics));
        }

        /// <summary>
        /// Builds the table of all tests, grouped by stage from 0 up to Post. Each group lists
        /// every test at that stage, then the stage's best test, then a warning row if the best
        /// test came only from poor blows. The bestOnly parameter is not read.
        /// </summary>
        protected virtual PrintTable BuildTestSummaryTable(PrintPageEventArgs e, bool bestOnly)
        {
            // The quality column gets whatever width is left after the seven fixed-width columns,
            // which total 180 + 4×225 + 150 + 300 = 1530. For example, a margin width of 2500
            // leaves 970 for it.
            int commentsWidth = e.MarginBounds.Width - 180 - 900 - 150 - 300;

            var table = new PrintTable();

            table.FontTitle = fontSectionHeader;
            table.FontHeader = fontNormal;
            table.FontRow = fontNormal;

            // The stage column is given the header colours, converted to greyscale when the report
            // is set to print in greyscale, so it looks like a row header.
            table.Columns.Add(new PrintTable.Column(Column_Stage, "", 180, StringAlignment.Near, StringAlignment.Near, false, fontLabel, GreyScaleConverter(table.ColourHeaderBackground), GreyScaleConverter(table.ColourHeaderText)));
            table.Columns.Add(new PrintTable.Column(Column_FEV1, rp.GetString("FEV1"), 225, StringAlignment.Near, StringAlignment.Near));
            table.Columns.Add(new PrintTable.Column(Column_FVC, rp.GetString("FVC"), 225, StringAlignment.Near, StringAlignment.Near));
            table.Columns.Add(new PrintTable.Column(Column_PEF, rp.GetString("PEF"), 225, StringAlignment.Near, StringAlignment.Near));
            table.Columns.Add(new PrintTable.Column(Column_FEV1FVC, rp.GetString("FEV1_FVC"), 225, StringAlignment.Near, StringAlignment.Near));
            table.Columns.Add(new PrintTable.Column(Column_Quality, rp.GetString("QUALITY"), commentsWidth, StringAlignment.Near, StringAlignment.Near));
            table.Columns.Add(new PrintTable.Column(Column_Time, rp.GetString("TIME"), 150, StringAlignment.Near, StringAlignment.Near));
            table.Columns.Add(new PrintTable.Column(Column_Date, rp.GetString("DATE"), 300, StringAlignment.Near, StringAlignment.Near));

            // Stage numbers are compared both against the count of best tests and against each
            // test's Stage. BestTests[stage] is treated as the best test for that stage.
            for (ushort stage = 0; stage <= (ushort)TestStageType.Post; stage++)
            {
                if (stage < exam.BestTests.Count)
                {
                    var bestForcedTest = (SpirometryTest)exam.BestTests[stage];

                    // Tests are added in the order they appear in exam.Tests. The row for the
                    // stage's best test is always added after them, even though that same test is
                    // also in the list.
                    foreach (SpirometryTest test in exam.Tests)
                    {
                        if (test.Stage == stage)
                        {
                            var rowForced = BuildForcedSummaryRow(test, bestForcedTest, table, ForcedBestTestType.BestExcellent);
                            table.Rows.Add(rowForced);
                        }
                    }

                    // The same test is passed as both the test and its own best. Whether this row
                    // counts as the best one is decided by the test's BestTest flag inside
                    // BuildForcedSummaryRow.
                    var rowBestForced = BuildForcedSummaryRow(bestForcedTest, bestForcedTest, table, ForcedBestTestType.BestExcellent);
                    table.Rows.Add(rowBestForced);
                }

                // This warning is checked for every stage, even one that has no best test and so
                // added no rows above.
                if (exam.HasWarning(stage, ExamWarningFlags.BestTestFromAllBadBlows))
                {
                    string warningText = rp.GetString("WARNING_NO_GOOD_TESTS");

                    // The warning sits in the second cell, next to an empty stage cell.
                    var row = new PrintTable.Row(new string[] { "", warningText });

                    var sfmt = new StringFormat();
                    sfmt.LineAlignment = StringAlignment.Center;
                    if (row.Cells[1].UseColAlignment)
                        sfmt.Alignment = table.Columns[1].AlignRow;
                    else
                        sfmt.Alignment = row.Cells[1].Align;

                    int linesFilled = 0;
                    int charsFitted = 0;
                    // The warning is measured against the table width minus the stage column, with
                    // no height limit. The number of wrapped lines sets the row height. For
                    // example, text that wraps to two lines gives HeightInLines = 2.
                    SizeF sizeF = new SizeF(table.CalculateSize(e.Graphics).Width - table.Columns[0].Width, 0);
                    sizeF = e.Graphics.MeasureString(warningText, fontValue, sizeF, sfmt, out charsFitted, out linesFilled);
                    row.HeightInLines = linesFilled;

                    row.Cells[1].Font = fontValue;
                    row.Cells[1].ColourText = GreyScaleConverter(Color.Red);
                    row.Cells[1].AutoExpand = true;

                    table.Rows.Add(row);
                }
            }

            table.Title = rp.GetString("SUMMARY_OF_ALL_TESTS");

            return table;
        }

        /// <summary>
        /// Builds one row of the summary table. It adds the stage label cell first, then one cell
        /// for each column in column order. A test flagged BestExcellent gets blank date and time
        /// and "-" for quality, while every other test shows its date, time and quality text.
        /// </summary>
        protected virtual PrintTable.Row BuildForcedSummaryRow(SpirometryTest forcedTest, SpirometryTest bestForcedTest, PrintTable table, ForcedBestTestType bestCriteria)
        {
            var formatter = new ParameterFormatter(rp, settings.FlowUnits);

            if (settings.UseNlhepDisplayRules)
                formatter.NlhepMode = true;

            var resultFormatter = new ResultFormatter(rp);

            // The second argument is true only for a test flagged BestExcellent. It passes that
            // flag to the row's constructor.
            var row = new PrintTable.Row(false, (forcedTest.BestTest == ForcedBestTestType.BestExcellent), null);

            row.Cells.Add(new PrintTable.Cell(resultFormatter.GetTestStageString(forcedTest.Stage, forcedTest.BestTest)));

            foreach (PrintTable.Column col in table.Columns)
            {
                switch (col.ID)
                {
                    case Column_Date:
                        // The date and time are left out of the best row, so that row shows only
                        // values and the stage label.
                        if (forcedTest.BestTest != ForcedBestTestType.BestExcellent)
                        {
                            DateTimeFormatter dateTimeFormatter = new DateTimeFormatter(settings.DateFormat, settings.DateSeperator);
                            row.Cells.Add(new PrintTable.Cell(dateTimeFormatter.GetShortDateString(forcedTest.DateTime)));
                        }
                        else
                            row.Cells.Add(new PrintTable.Cell(""));
                        break;
                    case Column_Time:
                        if (forcedTest.BestTest != ForcedBestTestType.BestExcellent)
                            row.Cells.Add(new PrintTable.Cell(forcedTest.DateTime.ToShortTimeString()));
                        else
                            row.Cells.Add(new PrintTable.Cell(""));
                        break;
                    case Column_FEV1:
                        // Each value is looked up by the parameter's name, so every column added
                        // must name a parameter this test has measured.
                        row.Cells.Add(new PrintTable.Cell(formatter.GetFormattedValueWithUnits(SpirometryParameter.FEV1, (float)forcedTest.Measurements[SpirometryParameter.FEV1.ToString()].Value)));
                        break;
                    case Column_FVC:
                        row.Cells.Add(new PrintTable.Cell(formatter.GetFormattedValueWithUnits(SpirometryParameter.FVC, (float)forcedTest.Measurements[SpirometryParameter.FVC.ToString()].Value)));
                        break;
                    case Column_FEV6:
                        row.Cells.Add(new PrintTable.Cell(formatter.GetFormattedValueWithUnits(SpirometryParameter.FEV6, (float)forcedTest.Measurements[SpirometryParameter.FEV6.ToString()].Value)));
                        break;
                    case Column_FEV1FVC:
                        row.Cells.Add(new PrintTable.Cell(formatter.GetFormattedValueWithUnits(SpirometryParameter.FEV1_FVC, (float)forcedTest.Measurements[SpirometryParameter.FEV1_FVC.ToString()].Value)));
                        break;
                    case Column_FEV1FEV6:
                        row.Cells.Add(new PrintTable.Cell(formatter.GetFormattedValueWithUnits(SpirometryParameter.FEV1_FEV6, (float)forcedTest.Measurements[SpirometryParameter.FEV1_FEV6.ToString()].Value)));
                        break;
                    case Column_FEF25:
                        row.Cells.Add(new PrintTable.Cell(formatter.GetFormattedValueWithUnits(SpirometryParameter.FEF25, (float)forcedTest.Measurements[SpirometryParameter.FEF25.ToString()].Value)));
                        break;
                    case Column_FEF75:
                        row.Cells.Add(new PrintTable.Cell(formatter.GetFormattedValueWithUnits(SpirometryParameter.FEF75, (float)forcedTest.Measurements[SpirometryParameter.FEF75.ToString()].Value)));
                        break;
                    case Column_FEF2575:
                        row.Cells.Add(new PrintTable.Cell(formatter.GetFormattedValueWithUnits(SpirometryParameter.FEF2575, (float)forcedTest.Measurements[SpirometryParameter.FEF2575.ToString()].Value)));
                        break;
                    case Column_PEF:
                        row.Cells.Add(new PrintTable.Cell(formatter.GetFormattedValueWithUnits(SpirometryParameter.PEF, (float)forcedTest.Measurements[SpirometryParameter.PEF.ToString()].Value)));
                        break;
                    case Column_EV:
                        if (forcedTest.BestTest != ForcedBestTestType.BestExcellent)
                            row.Cells.Add(new PrintTable.Cell(formatter.GetFormattedValueWithUnits(SpirometryParameter.EV, (float)forcedTest.Measurements[SpirometryParameter.EV.ToString()].Value)));
                        else
                            row.Cells.Add(new PrintTable.Cell("-"));
                        break;
                    // The quality text comes from the NLHEP or ATS provider, depending on
                    // settings, and each reads its own quality field from the test. The ATS
                    // provider can also hide the short-blow check when settings ask for that.
                    case Column_Quality:
                        if (forcedTest.BestTest != ForcedBestTestType.BestExcellent)
                        {
                            IQualityStringProvider qualityStringProvider;
                            short qualityReal;
                            if (settings.ShowNlhepQualityChecks)
                            {
                                qualityStringProvider = new NlhepQualityStringProvider(new NlhepQualityCheckDisplayPriority(), rp);
                                qualityReal = (short)forcedTest.NlhepQuality;
                            }
                            else
                            {
                                qualityStringProvider = new AtsQualityStringProvider(new AtsQualityCheckDisplayPriority(settings.HideShortBlowQcCheck), rp);
                                qualityReal = (short)forcedTest.AtsQuality;
                            }
                            row.Cells.Add(new PrintTable.Cell(qualityStringProvider.GetString(qualityReal)));
                        }
                        else
                        {
                            string grade;
                            if (settings.UseNlhepDisplayRules)
                                grade = "-";
                            else
                                grade = "-";
                            row.Cells.Add(new PrintTable.Cell(grade));
                        }
                        break;
                    // The variation column always shows a dash.
                    case Column_Var:
                        row.Cells.Add(new PrintTable.Cell("-"));
                        break;
                }
            }

            return row;
        }

        /// <summary>
        /// Draws the best flow-volume graph in a large square under y and returns that square's
        /// size.
        /// </summary>
        private Size PrintLargeBestFvl(PrintPageEventArgs e, int y, int rowOffset, int rowCount)
        {
            Rectangle rect = GetFvlGraphRect(e, y);
            PrintBestFvlGraph(e, rect);
            return rect.Size;
        }

        /// <summary>
        /// Makes a square with sides of the margin height minus 450, shrunk to the margin width if
        /// it is too wide. For example, a margin height of 3000 and width of 2000 give 2550, which
        /// is clamped to a 2000 × 2000 square.
        /// </summary>
        private Rectangle GetFvlGraphRect(PrintPageEventArgs e, int y)
        {
            int height = e.MarginBounds.Height - 450;
            int width = height;
            if (width > e.MarginBounds.Width)
            {
                width = e.MarginBounds.Width;
                height = width;
            }
            var rect = new Rectangle(e.MarginBounds.Left, y, width, height);
            return rect;
        }

        private Size PrintLargeBestVtl(PrintPageEventArgs e, int y, int rowOffset, int rowCount)
        {
            Rectangle rect = GetVtlGraphRect(e, y);
            PrintBestVtlGraph(e, rect);
            return rect.Size;
        }

        /// <summary>
        /// Unlike the flow-volume rectangle, this one fills the whole margin width, with a height
        /// of the margin height minus 450.
        /// </summary>
        private Rectangle GetVtlGraphRect(PrintPageEventArgs e, int y)
        {
            int height = e.MarginBounds.Height - 450;
            int width = e.MarginBounds.Width;
            var rect = new Rectangle(e.MarginBounds.Left, y, width, height);
            return rect;
        }

        /// <summary>
        /// Puts two graphs side by side, each half the margin width minus 30 and 900 tall, so there
        /// is a 60-wide gap between them. The height returned adds one label line below the graphs.
        /// </summary>
        private Size PrintBestForcedGraphs(PrintPageEventArgs e, int y, int rowOffset, int rowCount)
        {
            // Keep the aspect ratio...
            int size = 900;
            int border = 30;
            PrintBestFvlGraph(e, new Rectangle(e.MarginBounds.Left, y, (e.MarginBounds.Width / 2) - border, size));
            PrintBestVtlGraph(e, new Rectangle(e.MarginBounds.Left + e.MarginBounds.Width / 2 + border, y, (e.MarginBounds.Width / 2) - border, size));
            return new Size(e.MarginBounds.Width, size + (int)fontLabel.GetHeight(e.Graphics));
        }

        private Size PrintAllForcedGraphs(PrintPageEventArgs e, int y, int rowOffset, int rowCount)
        {
            // Keep the aspect ratio...
            int size = 900;
            int border = 30;

            PrintAllFvlGraph(e, new Rectangle(e.MarginBounds.Left, y, (e.MarginBounds.Width / 2) - border, size));
            PrintAllVtlGraph(e, new Rectangle(e.MarginBounds.Left + e.MarginBounds.Width / 2 + border, y, (e.MarginBounds.Width / 2) - border, size));
            return new Size(e.MarginBounds.Width, size + (int)fontLabel.GetHeight(e.Graphics));
        }

        /// <summary>
        /// Sets up a graph window, calls Initialise before Update(exam, null), and then prints its
        /// Graph. The title is drawn at the top of the rectangle, and the graph fills the space
        /// left below the title.
        /// </summary>
        private void PrintBestFvlGraph(PrintPageEventArgs e, Rectangle rect)
        {
            var wind = new BestFvlWindow(rp);
            wind.PredictedValues = predList;
            wind.ShowGrid = true;
            wind.TraceColors = new SpirometryColors();
            wind.RenderGreyScale = renderGreyScale;
            wind.ExpiratoryOnly = true;
            wind.predictedDisplay = Properties.Settings.Default.ReportPredictedDisplay;
            wind.Initialise();
            wind.Update(exam, null);

            int width = rect.Width;
            int left = rect.X;

            e.Graphics.DrawString(rp.GetString("RPT_BEST_FLOW_VOLUME_GRAPH"), fontLabel, Brushes.Black, new Point(left, rect.Top));
            Rectangle newRect = new Rectangle(left, rect.Y + (int)fontLabel.GetHeight(e.Graphics), width, rect.Height - (int)fontLabel.GetHeight(e.Graphics));

            PrintGraph(e, wind.Graph, newRect);
        }

        private void PrintAllFvlGraph(PrintPageEventArgs e, Rectangle rect)
        {
            e.Graphics.DrawString(rp.GetString("RPT_ALL_FLOW_VOLUME_GRAPH"), fontLabel, Brushes.Black, new Point(rect.Left, rect.Top));
            Rectangle newRect = new Rectangle(rect.X, rect.Y + (int)fontLabel.GetHeight(e.Graphics), rect.Width, rect.Height - (int)fontLabel.GetHeight(e.Graphics));

            var wind = new AllFvlWindow(rp);
            wind.PredictedValues = predList;
            wind.ShowGrid = true;
            wind.TraceColors = new SpirometryColors();
            wind.RenderGreyScale = renderGreyScale;
            wind.ExpiratoryOnly = true;
            wind.predictedDisplay = Properties.Settings.Default.ReportPredictedDisplay;
            wind.Initialise();
            wind.Update(exam, null);

            PrintGraph(e, wind.Graph, newRect);
        }        

        private void PrintBestVtlGraph(PrintPageEventArgs e, Rectangle rect)
        {
            e.Graphics.DrawString(rp.GetString("RPT_BEST_VOLUME_TIME_GRAPH"), fontLabel, Brushes.Black, new Point(rect.Left, rect.Top));
            Rectangle newRect = new Rectangle(rect.X, rect.Y + (int)fontLabel.GetHeight(e.Graphics), rect.Width, rect.Height - (int)fontLabel.GetHeight(e.Graphics));

            var wind = new BestVtlWindow(rp);
            // The dash pattern {50, 50} sets equal dash and gap lengths for this graph's dashed
            // lines. It is applied only to the best volume-time graph.
            wind.DashPattern = new float[] { 50f, 50f };
            wind.PredictedValues = predList;
            wind.ShowGrid = true;
            wind.TraceColors = new SpirometryColors();
            wind.RenderGreyScale = renderGreyScale;
            wind.ExpiratoryOnly = true;
            wind.predictedDisplay = Properties.Settings.Default.ReportPredictedDisplay;
            wind.vtTimeCompensationIncPoints = Properties.Settings.Default.ReportVtTimeCompensationIncPoints;

            wind.Initialise();
            wind.Update(exam, null);

            PrintGraph(e, wind.Graph, newRect);
        }

        private void PrintAllVtlGraph(PrintPageEventArgs e, Rectangle rect)
        {
            e.Graphics.DrawString(rp.GetString("RPT_ALL_VOLUME_TIME_GRAPH"), fontLabel, Brushes.Black, new Point(rect.Left, rect.Top));
            Rectangle newRect = new Rectangle(rect.X, rect.Y + (int)fontLabel.GetHeight(e.Graphics), rect.Width, rect.Height - (int)fontLabel.GetHeight(e.Graphics));

            var wind = new AllVtlWindow(rp);
            wind.PredictedValues = predList;
            wind.ShowGrid = true;
            wind.TraceColors = new SpirometryColors();
            wind.RenderGreyScale = renderGreyScale;
            wind.ExpiratoryOnly = true;
            wind.predictedDisplay = Properties.Settings.Default.ReportPredictedDisplay;
            wind.vtTimeCompensationIncPoints = Properties.Settings.Default.ReportVtTimeCompensationIncPoints;

            wind.Initialise();
            wind.Update(exam, null);

            PrintGraph(e, wind.Graph, newRect);
        }

        /// <summary>
        /// Draws the graph into rect. It maps a graph space of 0 to 10000 on each axis onto the
        /// rectangle, with y flipped so that values rise upward, and restores the page transform
        /// afterwards.
        /// </summary>
        protected virtual void PrintGraph(PrintPageEventArgs e, GraphControl graphControl, Rectangle rect)
        {
            // Both axes are resized with the shorter side of the rectangle as their second
            // argument. For example, an 880 × 870 rectangle passes 870 to both axes.
            if (rect.Width < rect.Height)
            {
                graphControl.AxisX.Resize(rect.Width, rect.Width);
                graphControl.AxisY.Resize(rect.Height, rect.Width);
            }
            else
            {
                graphControl.AxisX.Resize(rect.Width, rect.Height);
                graphControl.AxisY.Resize(rect.Height, rect.Height);
            }

            using (var pen = new Pen(Brushes.Black, 3))
            {
                e.Graphics.DrawRectangle(pen, rect.Left, rect.Top, rect.Width, rect.Height);
            }

            // Graphics.Transform returns a copy, so it is saved here and put back in finally. This
            // keeps later print items from drawing in graph coordinates, even if drawing throws.
            var prevTransform = e.Graphics.Transform;
            try
            {
                // x maps to x × width / 10000 + left, and y maps to bottom − y × height / 10000.
                // For example, with a 900-wide rectangle, graph x = 5000 lands 450 to the right of
                // left, and graph y = 10000 lands at the top edge.
                var transform = new Matrix(
                    rect.Width / 10000.0f,
                    0,
                    0,
                    -1.0f * rect.Height / 10000.0f,
                    rect.Left,
                    rect.Bottom
                );
            
                // Assigning the Transform copies the matrix into the Graphics object, so the local
                // matrix can be disposed straight away.
                e.Graphics.Transform = transform;
                transform.Dispose();
                // These widths are given in graph units and are scaled by the transform along with
                // everything else. That is why the gridline and waveform widths are much larger
                // than the 3 used for the frame pen, which is drawn before the transform is
                // applied.
                graphControl.PenWidth = 3;
                graphControl.GridlinePenWidth = 25;
                for (int n = 0; n < graphControl.Waveforms.Count; ++n)
                {
                    graphControl.Waveforms[n].Thickness = 30;
                }
                graphControl.DrawGraph(e.Graphics);
            }
            finally
            {
                // The transform is restored first, and the saved copy is disposed after that.
                e.Graphics.Transform = prevTransform;
                prevTransform.Dispose();
            }
        }
    }
}
