using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

namespace FenvoRo.WindowsForms.Printing
{
    // Print Items Delegates - These are methods that will be called later to do the printing

    public delegate Size PrintItemDelegate(PrintPageEventArgs e, int y, int rowOffset, int rowCount);

    /// <summary>
    /// Base for paginated reports. Subclasses queue items in BuildPrintItemsList on the first page;
    /// each queued item is then drawn on the page it was assigned to, followed by the footer.
    /// </summary>
    public class CustomPrintDocument : PrintDocument
    {
        /// <summary>
        /// Gap added below every queued item and after each table, in the units used by
        /// MarginBounds.
        /// </summary>
        public const int VerticalPixelGap = 12;
        /// <summary>
        /// Height reserved above the bottom margin for the footer. FitsOnPage and SpaceOnPage stop
        /// content here, and the logo is scaled to this height.
        /// </summary>
        public const int footerHeight = 105;

        // Current State

        protected uint totalPages;
        /// <summary>
        /// Zero-based page being printed. The footer shows currPage + 1 of totalPages + 1.
        /// </summary>
        protected uint currPage;
        protected int cursorLocationY;
        protected int cursorLocationX;

        protected bool renderGreyScale;

        /// <summary>
        /// The list of print routines to perform at print time
        /// </summary>
        protected List<PrintItem> printList;

        protected string fontName;

        // Settings/Defaults
        protected Font fontPageTitle1;
        protected Font fontPageTitle2;
        protected Font fontSectionHeader;
        protected Font fontLabel;
        protected Font fontNormal;
        protected Font fontValue;
        protected Font fontTableTitle;
        protected Font fontTableRow;
        protected Font fontFooter;

        /// <summary>
        /// Must be set before printing. PrintFooter reads its size on every page with no null
        /// check.
        /// </summary>
        public Bitmap logo;

        /// <summary>
        /// The Page Title
        /// </summary>
        protected string title1;

        protected string title2;

        /// <summary>
        /// If a Template requires a title banner then set this to true
        /// </summary>
        protected bool printTitle = true;

        /// <summary>
        /// If a Template requires a signature banner then set this to true
        /// </summary>
        protected bool printSignature = true;

        protected DateTime printTime;

        protected string device_sno = "";
        protected string device_firmware = "";

        protected string textRptPage = "Page";

        protected string textRptTechnician = "Technician";

        protected string textRptPhysician = "Physician";

        public CustomPrintDocument()
            : base()
        {
            fontName = "Tahoma";
            fontPageTitle1 = new Font(fontName, 14, FontStyle.Bold);
            fontPageTitle2 = new Font(fontName, 10, FontStyle.Regular);
            fontSectionHeader = new Font(fontName, 10, FontStyle.Bold);
            fontLabel = new Font(fontName, 8.25f, FontStyle.Bold);
            fontNormal = new Font(fontName, 8.25f, FontStyle.Regular);
            fontValue = new Font(fontName, 8.25f, FontStyle.Regular);
            fontFooter = new Font(fontName, 8, FontStyle.Regular);
            fontTableTitle = new Font(fontName, 7, FontStyle.Bold);
            fontTableRow = new Font(fontName, 7.0f, FontStyle.Regular);

            printList = new List<PrintItem>(10);

            printTime = DateTime.Now;
        }

        /// <summary>
        /// Only drops references. The fonts are not disposed here.
        /// </summary>
        ~CustomPrintDocument()
        {
            fontPageTitle1 = null;
            fontPageTitle2 = null;
            fontSectionHeader = null;
        }

        // Override of the Print Document's OnBeginPrint Routine

        // Used to Reset Certain Values

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            // Pages are counted and items queued again on each print run, so previewing and then
            // printing the same document starts again from the first page.
            currPage = 0;
            totalPages = 0;
            printList.Clear();
            base.OnBeginPrint(e);
        }

        // Override of the Print Documents's OnPrintPage Routine

        // Called By the Print Engine when printing either on the prin preview screen or on the actual printer

        // Just calls our version of this routine and MUST return true if there are more pages to print

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            // Runs the PrintPage handlers before the queued items are drawn.
            base.OnPrintPage(e);

            // A value of false ends the job after this page.
            e.HasMorePages = PerformPrintPage(e);
        }

        // User Print Page Routine

        // Custom version of the OnPrintPage

        // Perform all of the calls that have been queued up during the pre-print phase

        public virtual bool PerformPrintPage(PrintPageEventArgs e)
        {
            // Document units are 1/300 inch. Margin values in 1/100 inch are scaled to match, e.g.
            // a left margin of 100 becomes x = 300.
            e.Graphics.PageUnit = GraphicsUnit.Document;

            // The top is doubled rather than tripled, which leaves the printable area starting
            // higher than the scaled margin.
            Point p = new Point(e.MarginBounds.Left * 3, e.MarginBounds.Top * 2);
            // Height gains the top margin and loses 1. For example, a height of 900 with a top of
            // 100 gives 2799.
            Size s = new Size(e.MarginBounds.Width * 3 - 1, e.MarginBounds.Height * 3 - 1 + e.MarginBounds.Top);

            Rectangle rt = new Rectangle(p, s);

            // Every print routine draws into this rectangle, so layout and drawing share the same
            // coordinates.
            PrintPageEventArgs e1 = new PrintPageEventArgs(e.Graphics, rt, e.PageBounds, e.PageSettings);

            // NB. Printing on rotated readings had a fuzzy mess at the text locations, 
            // this sets text rendering hit so that the printed page is much clearer.
            //
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            // Reset each page. Only the layout pass run on page 0 reads it.
            cursorLocationY = e.MarginBounds.Top * 2;

            // Do the Prep Work Only on the First Page

            if (currPage == 0)
            {
                // Create a "Dummy" PrintPageEventArgs object to match the signature of the routines that will handle printing

                PrintPageEventArgs dummyPrintPageEventArgs = CreateDummyPrintPageEventArgs(e);

                // Prepare the list of Print Items to Output

                BuildPrintItemsList(e1, dummyPrintPageEventArgs);

                // need to clear in case we are rotating readings
                e.Graphics.Clear(Color.White);
            }

            // Print the Appropriate Print Items for the Current Page

            foreach (PrintItem pi in printList)
            {
                // Items were tagged with their page during layout. Only items tagged with the
                // current page are drawn now.
                if (pi.Page == currPage)
                {
                    pi.DrawRoutine(e1, pi.YPos, pi.RowOffset, pi.RowCount);
                }
            }

            // Print the Footer (Page x/y, Unit Ser No. etc.)

            PrintFooter(e1);

            // Increment the Page

            currPage++;

            // totalPages is the last zero-based page index. More pages remain while currPage has
            // not passed it.
            return (currPage <= totalPages);
        }

        /// <summary>
        /// Drawn at the top of every page after the first. Subclasses override it; the default
        /// takes no space.
        /// </summary>
        protected virtual Size PrintPatientHeader(PrintPageEventArgs e, int y, int rowOffset, int rowCount)
        {
            return new Size(0, 0);
        }



        //
        // PrintTitleBanner
        //
        // Print an Organisation's Title Bitmap plus a Page Title (e.g. Detailed Reading)
        //

        protected virtual Size PrintTitleBanner(PrintPageEventArgs e, int y, int rowOffset, int rowCount)
        {
            if (printTitle == true)
            {
                // Only the width of this measurement is used. The height is replaced by one line
                // height, so a title that wraps is clipped to one line.
                SizeF s1 = e.Graphics.MeasureString(title1, fontPageTitle1, e.MarginBounds.Width);
                s1.Height = (int)(fontPageTitle1.GetHeight(e.Graphics));

                Rectangle r1 = new Rectangle(e.MarginBounds.Left, y, e.MarginBounds.Width, (int)s1.Height);
                e.Graphics.DrawString(title1, fontPageTitle1, Brushes.Black, r1);

                SizeF s2 = e.Graphics.MeasureString(title2, fontPageTitle2, e.MarginBounds.Width);
                s2.Height = (int)(fontPageTitle2.GetHeight(e.Graphics));

                // The second title line sits directly under the first.
                Rectangle r2 = new Rectangle(e.MarginBounds.Left, y + (int)s1.Height, e.MarginBounds.Width, (int)s2.Height);
                e.Graphics.DrawString(title2, fontPageTitle2, Brushes.Black, r2);

                Rectangle rLine = Rectangle.Union(r1, r2);
                // The rule under the titles runs the full margin width, whatever the text widths
                // are.
                rLine.Width = e.MarginBounds.Width;

                using (Pen pGray = new Pen(Brushes.Gray, 3))
                {
                    e.Graphics.DrawLine(pGray, rLine.Left, rLine.Bottom, rLine.Right, rLine.Bottom);
                }

                return new Size(e.MarginBounds.Width, rLine.Height);
            }
            else
            {
                return new Size(0, 0);
            }
        }

        //
        // PrintSignatureStrip
        //
        // Print the Technician and Physician Lines at the bottom of the page
        //

        protected virtual Size PrintSignatureStrip(PrintPageEventArgs e, int y, int rowOffset, int rowCount)
        {
            if (printSignature == true)
            {
                // The label widths set where each signature line starts, so the line begins just
                // after its label.
                SizeF stringSize = e.Graphics.MeasureString(textRptTechnician, fontLabel);
                int technicianWidth = (int)Math.Ceiling(stringSize.Width);

                stringSize = e.Graphics.MeasureString(textRptPhysician, fontLabel);
                int physicianWidth = (int)Math.Ceiling(stringSize.Width);

                // The labels are bottom-aligned to y + 90, so the lines sit on the text baseline
                // area.
                int sigLineY = y + 90;

                StringFormat format = new StringFormat();
                format.LineAlignment = StringAlignment.Far;

                e.Graphics.DrawString(textRptTechnician, fontLabel, Brushes.Black, new Point(e.MarginBounds.Left, y + 90), format);
                e.Graphics.DrawString(textRptPhysician, fontLabel, Brushes.Black, new Point(e.MarginBounds.Left + e.MarginBounds.Width / 2, y + 90), format);

                e.Graphics.DrawLine(Pens.Gray, e.MarginBounds.Left + technicianWidth, sigLineY, e.MarginBounds.Left + e.MarginBounds.Width / 2, sigLineY);
                e.Graphics.DrawLine(Pens.Gray, e.MarginBounds.Left + e.MarginBounds.Width / 2 + physicianWidth, sigLineY, e.MarginBounds.Right, sigLineY);

                // Fixed height of 90, matching the offset used above.
                return new Size(e.MarginBounds.Width, 90);
            }
            else
            {
                return new Size(0, 0);
            }
        }

        //
        // PrintFooter
        //
        // Print the page number, logo, device details and print time at the bottom of the page

        protected virtual void PrintFooter(PrintPageEventArgs e)
        {
            PrintPageNumber(e);

            using (Pen pGray = new Pen(Brushes.Gray, 3))
            {
                // Rule at the top of the footer area reserved by footerHeight.
                e.Graphics.DrawLine(pGray, e.MarginBounds.Left, e.MarginBounds.Bottom - footerHeight, e.MarginBounds.Right, e.MarginBounds.Bottom - footerHeight);
            }

            // place the logo to below the line

            int sz = footerHeight;

            // Maintain original logo aspect ratio
            float scale = ((float)sz / logo.Height);
            // Keeps the aspect ratio. For example, a 200x50 logo scaled to a height of 105 gives a
            // width of 420.
            int scaledWidth = (int)(logo.Width * scale);

            if (renderGreyScale)
            {
                // Builds a new bitmap on every page.
                using (Bitmap grayLogo = MakeGrayscale(logo))
                    e.Graphics.DrawImage(grayLogo, new Rectangle(e.MarginBounds.Left, e.MarginBounds.Bottom - sz + 2, scaledWidth, sz));
            }
            else
            {
                e.Graphics.DrawImage(logo, new Rectangle(e.MarginBounds.Left, e.MarginBounds.Bottom - sz + 2, scaledWidth, sz));
            }

            // The firmware is printed before the serial number.
            e.Graphics.DrawString(String.Format("{1}  S/N:{0}", device_sno, device_firmware), fontFooter, Brushes.DarkGray, new PointF(e.MarginBounds.Left + scaledWidth + 10, e.MarginBounds.Bottom - footerHeight));

            string str = printTime.ToString();
            // Measured so the print time can be right-aligned at the right margin.
            int footerWidth = (int)Math.Ceiling(e.Graphics.MeasureString(str, fontFooter).Width);
            e.Graphics.DrawString(str, fontFooter, Brushes.DarkGray, new PointF(e.MarginBounds.Right - footerWidth, e.MarginBounds.Bottom - footerHeight));
        }

        /// <summary>
        /// Returns a new bitmap of the same size, using luminance weights 0.3/0.59/0.11. Alpha is
        /// dropped, so transparent pixels become opaque.
        /// </summary>
        public static Bitmap MakeGrayscale(Bitmap original)
        {
            Bitmap newBitmap = new Bitmap(original.Width, original.Height);

            for (int x = 0; x < original.Width; x++)
            {
                for (int y = 0; y < original.Height; y++)
                {
                    Color originColor = original.GetPixel(x, y);

                    // The maximum is 255 × 1.0, so the value stays within 0..255.
                    int grayScale = (int)((originColor.R * 0.3) + (originColor.G * 0.59) + (originColor.B * 0.11));
                    Color convert = Color.FromArgb(grayScale, grayScale, grayScale);

                    newBitmap.SetPixel(x, y, convert);
                }
            }

            return newBitmap;
        }

        /// <summary>
        /// Page Number/Page Of
        /// </summary>

        protected virtual void PrintPageNumber(PrintPageEventArgs e)
        {
            // Both counts are zero-based, hence + 1. totalPages is final here because layout
            // finished on page 0.
            string footer = string.Format("{0} {1} / {2}", textRptPage, currPage + 1, totalPages + 1);

            int h = (int)fontFooter.GetHeight(e.Graphics);

            Rectangle rFooter = new Rectangle(e.MarginBounds.Left, e.MarginBounds.Bottom - h, e.MarginBounds.Width, h);
            using (StringFormat fmt = new StringFormat())
            {
                fmt.Alignment = StringAlignment.Center;
                fmt.LineAlignment = StringAlignment.Near;
                e.Graphics.DrawString(footer, fontFooter, Brushes.Black, rFooter, fmt);
            }
        }

        /// <summary>
        /// Override this to queue the report's content. Call it only once per print run, because it
        /// advances cursorLocationY and totalPages.
        /// </summary>
        protected virtual void BuildPrintItemsList(PrintPageEventArgs e, PrintPageEventArgs dummyPrintPageEventArgs)
        {
            AddPrintItem(printList, new PrintItemDelegate(this.PrintTitleBanner), e, dummyPrintPageEventArgs);
        }

        //
        // CreateDummyPrintPageEventArgs
        //
        // Takes the actual PrintPageEventArgs and creates a dummy PrintPageEventArgs object with just the margins for use in pre-printing calls
        // This is needed, because in the pre-printing stage Graphics may not be available and it has to match the delegate signature
        //

        protected virtual PrintPageEventArgs CreateDummyPrintPageEventArgs(PrintPageEventArgs e)
        {
            // Sets the same rendering hint as drawing, so the sizes measured during layout match
            // what is printed.
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // Note: Cannot use default(e.Graphics) because methods call Graphics features no matter what - cannot rewrite all these routines

            return new PrintPageEventArgs(e.Graphics, e.MarginBounds, e.PageBounds, e.PageSettings);
        }

        //
        // AddPrintItem
        //
        // Accepts a method that must return a Size and practically accept a PrintPageEventArgs
        // Performs the method to render to a dummy PrintPageEventArgs so as to calculate its size
        // Once the size is known its swizes to determine whether to put the item on the existing page or to skip to a new page
        // Creates a PrintItem with information on the page, position on page etc. and adds it to a list for use later at print time
        //

        protected virtual void AddPrintItem(List<PrintItem> printItemList, PrintItemDelegate printDelegate, PrintPageEventArgs e, PrintPageEventArgs dummy)
        {
            // Called with the page Graphics, so the delegate really draws at y = 0 during layout.
            // The first page is cleared after layout for this reason.
            Size s = printDelegate(dummy, 0, 0, 0);

            // Is this going beyond the bounds of the page?

            // If it is then add a new page

            if (FitsOnPage(e, cursorLocationY, s.Height) == false)
            {
                // A new page starts at the top margin with the patient header, and the item goes
                // below it.
                totalPages++;
                cursorLocationY = e.MarginBounds.Top;

                Size s2 = PrintPatientHeader(dummy, 0, 0, 0);

                printItemList.Add(new PrintItem(totalPages, cursorLocationY, new PrintItemDelegate(PrintPatientHeader), 0, 0));

                cursorLocationY += s2.Height;
            }

            // Save some information on this Print Item

            printItemList.Add(new PrintItem(totalPages, cursorLocationY, printDelegate, 0, 0));

            // Record where the item was placed on the page

            cursorLocationY += s.Height + VerticalPixelGap;
        }

        //
        // Add a PrintItemTable
        //
        // Add a printTable delegate for pre-processing and printing where the printTable has methods to print a fixed number of lines
        // So that the table can get printed over multiple pages without resorting to "bitmaps" - 
        //

        protected virtual void AddTablePrintItem(List<PrintItem> printItemList, PrintItemDelegate printDelegate, PrintTable table, PrintPageEventArgs e, PrintPageEventArgs dummy)
        {
            // Full table height. Each loop pass takes away the rows that were placed.
            int tableHeight = table.CalculateSize(e.Graphics).Height;

            int startRow = 0;

            while (!FitsOnPage(e, cursorLocationY, tableHeight))
            {
                int roomOnPage = SpaceOnPage(e, cursorLocationY);

                // Rows that fit after the title, the header (plus 30) and rows of the row font
                // height plus 12. For example, room 500, title 15, header 12, row 10 gives
                // (500-15-42)/22 = 20.
                int rowsThatFit = (roomOnPage - (int)table.FontTitle.GetHeight(e.Graphics) - (int)(table.FontHeader.GetHeight(e.Graphics) + PrintTable.vBorderHeader + PrintTable.vBorderHeader)) / (int)(table.FontRow.GetHeight(e.Graphics) + PrintTable.vBorderRow + PrintTable.vBorderRow);

                // Five rows or fewer are not split onto this page. The whole chunk moves on, and
                // tableHeight keeps those rows.
                if (rowsThatFit > 5)
                {
                    printItemList.Add(new PrintItem(totalPages, cursorLocationY, printDelegate, startRow, rowsThatFit));
                    startRow += rowsThatFit;
                    tableHeight -= (rowsThatFit * ((int)table.FontRow.GetHeight(e.Graphics) + PrintTable.vBorderRow + PrintTable.vBorderRow));
                }

                // A new page starts at the top margin with the patient header, as in AddPrintItem.
                totalPages++;
                cursorLocationY = e.MarginBounds.Top;
                printItemList.Add(new PrintItem(totalPages, cursorLocationY, new PrintItemDelegate(PrintPatientHeader), 0, 0));
                cursorLocationY += PrintPatientHeader(dummy, 0, 0, 0).Height;
            }

            // Add the last part to the page 

            printItemList.Add(new PrintItem(totalPages, cursorLocationY, printDelegate, startRow, 0));
            // A row count of 0 means the rest of the table from startRow.
            cursorLocationY += table.CalculateSize(table.HeightInLines - startRow, e.Graphics).Height + VerticalPixelGap;   // Leave a Gap after the table
        }

        //
        // Convert from Centremetres to Hundreths of Inches
        //

        protected int ConvertToHundrethsInches(float centimetreVal)
        {
            // 1 cm = 0.3937 inch. For example, 2.54 cm gives 100.
            return (int)(centimetreVal * 0.39370078f * 100f);
        }

        //
        // Utility Function to find out if a value going to be printed will actually fit on the page given its vertical location and height
        //

        protected virtual bool FitsOnPage(PrintPageEventArgs e, int y, int height)
        {
            // Strict: an item that ends exactly at the footer line does not fit.
            return (y + height < e.MarginBounds.Bottom - footerHeight) ? true : false;
        }

        //
        // Returns how much space is left on the page given the current Y position
        //

        protected virtual int SpaceOnPage(PrintPageEventArgs e, int y)
        {
            return (e.MarginBounds.Bottom - footerHeight) - y;
        }

        /// <summary>
        /// Use to convert a color to greyscale if required
        /// </summary>

        protected Color GreyScaleConverter(Color color)
        {
            if (renderGreyScale)
            {
                int mono = (int)((color.R * 0.3) + (color.G * 0.59) + (color.B * 0.11));
                return Color.FromArgb(mono, mono, mono);
            }
            else
            {
                return color;
            }
        }

        public void SetDeviceData(string device_sno, string device_firmware)
        {
            char[] charsToTrim = { '\x0' };
            
            this.device_sno = device_sno;
            // Trailing NUL characters are removed from the firmware string only. A null firmware
            // string throws here.
            this.device_firmware = device_firmware.TrimEnd(charsToTrim);
        }
    }
}
