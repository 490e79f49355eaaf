/*
 * Builds a PDF from a CustomPrintDocument by rasterising each printed page. The page size comes
 * from the default printer, in hundredths of an inch, and falls back to a fixed size if no printer
 * can be read. Each page is drawn into one reused bitmap whose pixel density follows the static
 * PdfQuality setting. The bitmap is written to a temporary JPEG, stretched over a PDF page of the
 * same physical size, and the temporary file is deleted. The document is saved once all pages are
 * done and can then be opened.
 */
using System;
using PdfSharp;
using System.Drawing;
using FenvoRo.WindowsForms.Printing;
using System.Drawing.Imaging;
using System.IO;

namespace MicroSpirometerApp.Printing
{
    public class PdfPrintDocumentCreator
    {
        public void Create(string fileName, CustomPrintDocument printDocument, bool showDocument)
        {
            PdfSharp.Pdf.PdfDocument document = new PdfSharp.Pdf.PdfDocument();
            document.Info.Title = "";
            document.Info.Author = "";
            document.Info.Subject = "";
            document.Info.Keywords = "";

            // Fallback size in hundredths of an inch, 8.27 by 11.69 inches. It applies when
            // reading the printer settings throws.
            const int defaultWidth = 827;
            const int defaultHeight = 1169;
            int width = defaultWidth;
            int heigth = defaultHeight;
            try
            {
                // if there is none, let it use the default size
                System.Drawing.Printing.PrinterSettings ps = new System.Drawing.Printing.PrinterSettings();
                // PaperSize reports hundredths of an inch. Every size calculation below depends on
                // that unit.
                width = ps.DefaultPageSettings.PaperSize.Width;
                heigth = ps.DefaultPageSettings.PaperSize.Height;
            }
            catch (Exception) { }

            Rectangle rect = new Rectangle(0, 0, width, heigth);
            // The page size comes from the printer, but the margins come from the document. For
            // example, a width of 850 with left and right margins of 100 gives a printable width
            // of 650.
            Rectangle marginRect = new Rectangle(printDocument.DefaultPageSettings.Margins.Left,
                printDocument.DefaultPageSettings.Margins.Top,
                width - printDocument.DefaultPageSettings.Margins.Left - printDocument.DefaultPageSettings.Margins.Right, heigth - printDocument.DefaultPageSettings.Margins.Top - printDocument.DefaultPageSettings.Margins.Bottom);

            float phScaleX;
            float phScaleY;
            // Pixels per inch for the bitmap. Any unlisted value falls back to 300, the same as
            // Medium.
            switch (PdfQuality)
            {
                case PdfQuality.Low:
                    phScaleX = 96;
                    phScaleY = 96;
                    break;
                case PdfQuality.Medium:
                    phScaleX = 300;
                    phScaleY = 300;
                    break;
                case PdfQuality.High:
                    phScaleX = 600;
                    phScaleY = 600;
                    break;
                default:
                    phScaleX = 300;
                    phScaleY = 300;
                    break;
            }

            // Converts hundredths of an inch to pixels. For example, 827 at 300 DPI gives 300 ×
            // 827 / 100 = 2481 pixels, and 1169 gives 3507.
            int pixelWidth = (int)(phScaleX * width / 100);
            int pixelHeight = (int)(phScaleY * heigth / 100);

            Bitmap currentPageBitMap = new Bitmap(pixelWidth, pixelHeight, PixelFormat.Format32bppRgb);
            // Recording the DPI with the image lets the page's graphics map inches to pixels. The
            // saved file may not carry it, so the image is drawn at the page's size below.
            currentPageBitMap.SetResolution(phScaleX, phScaleY);
            Graphics currentPageGraphics = Graphics.FromImage(currentPageBitMap);

            // A single event-args object is shared by every page. PerformPrintPage's return value
            // decides whether the loop continues, and the loop runs at least once.
            System.Drawing.Printing.PrintPageEventArgs printPageEventArgs = new System.Drawing.Printing.PrintPageEventArgs(currentPageGraphics, marginRect, rect, printDocument.DefaultPageSettings);
            bool morePages = true;
            while (morePages)
            {
                // The bitmap is reused, so it must be cleared for each page; otherwise the
                // previous page's drawing would show through.
                currentPageGraphics.Clear(System.Drawing.Color.White);
                morePages = printDocument.PerformPrintPage(printPageEventArgs);
                // Each page gets its own temporary file, which is overwritten with the JPEG image.
                string temp = Path.GetTempFileName();
                currentPageBitMap.Save(temp, ImageFormat.Jpeg);

                PdfSharp.Pdf.PdfPage page = new PdfSharp.Pdf.PdfPage(document);
                // Hundredths of an inch are converted to inches, so the PDF page matches the paper
                // size whatever DPI was used.
                page.Width = new PdfSharp.Drawing.XUnit(width / 100f, PdfSharp.Drawing.XGraphicsUnit.Inch);
                page.Height = new PdfSharp.Drawing.XUnit(heigth / 100f, PdfSharp.Drawing.XGraphicsUnit.Inch);

                PdfSharp.Drawing.XGraphics g = PdfSharp.Drawing.XGraphics.FromPdfPage(page);
                PdfSharp.Drawing.XImage img = PdfSharp.Drawing.XImage.FromFile(temp);
                g.DrawImage(img, 0, 0, page.Width.Point, page.Height.Point);
                // The image is disposed before the delete so that the temporary file is released
                // first.
                img.Dispose();
                img = null;
                File.Delete(temp);

                document.AddPage(page);
            }
            currentPageGraphics.Dispose();
            currentPageBitMap.Dispose();

            document.Save(fileName);
            if (showDocument)
            {
                try
                {
                    System.Diagnostics.Process.Start(fileName);
                }
                catch (Exception ex)
                {
                    // Any failure to open the saved file is wrapped under a message from the
                    // application's resources.
                    throw new Exception(Properties.Resources.PDF_VIEW_ERROR, ex);
                }
            }
        }

        /// <summary>
        /// Truncates rather than rounds; for example, 10 cm gives 393.70078, which becomes 393.
        /// </summary>
        protected int ConvertToHundrethsInches(float centimetreVal)
        {
            return (int)(centimetreVal * 0.39370078f * 100);
        }

        /// <summary>
        /// A static field shared by all instances. Create reads it at the start of each call.
        /// </summary>
        public static PdfQuality PdfQuality = PdfQuality.Medium;
    }
}
