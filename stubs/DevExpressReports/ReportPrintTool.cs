// Stand-in for DevExpress.XtraReports.UI.ReportPrintTool (DevExpress reporting, a commercial
// library that cannot be had here, and its report renderer cannot run here). A plain stand-in,
// not the real DevExpress code: it prints the report's text through
// System.Drawing.Printing.PrintDocument (there is no printing device on these machines).
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace DevExpress.XtraReports.UI
{
    public class ReportPrintTool
    {
        private readonly XtraReport mReport;

        public ReportPrintTool(XtraReport report)
        {
            mReport = report;
        }

        /// <summary>Prints the report's text to the named printer, on the report's paper kind and
        /// orientation, as many lines a page as fit between its margins.</summary>
        public void Print(string printerName)
        {
            string[] lLines = mReport.GetDocumentText().Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            int lNextLine = 0;
            using (PrintDocument ldDocument = new PrintDocument())
            using (Font ldFont = new Font(FontFamily.GenericMonospace, 10))
            {
                ldDocument.PrinterSettings.PrinterName = printerName;
                ldDocument.DefaultPageSettings.Landscape = mReport.Landscape;
                foreach (PaperSize lPaperSize in ldDocument.PrinterSettings.PaperSizes)
                {
                    if (lPaperSize.Kind == mReport.PaperKind)
                    {
                        ldDocument.DefaultPageSettings.PaperSize = lPaperSize;
                        break;
                    }
                }
                ldDocument.PrintPage += (sender, e) =>
                {
                    // The page's bounds are in hundredths of an inch; Mono's printing graphics draws
                    // in points whatever its PageUnit says, so there they are scaled to points.
                    float lUnitsPerInch = Type.GetType("Mono.Runtime") != null ? 72f : 100f;
                    float lScale = lUnitsPerInch / 100f;
                    RectangleF lBounds = new RectangleF(e.MarginBounds.Left * lScale, e.MarginBounds.Top * lScale, e.MarginBounds.Width * lScale, e.MarginBounds.Height * lScale);
                    float lLineHeight = ldFont.GetHeight(lUnitsPerInch);
                    float lTop = lBounds.Top;
                    do
                    {
                        e.Graphics.DrawString(lLines[lNextLine], ldFont, Brushes.Black, lBounds.Left, lTop);
                        lTop += lLineHeight;
                        lNextLine++;
                    }
                    while (lNextLine < lLines.Length && lTop + lLineHeight <= lBounds.Bottom);
                    e.HasMorePages = lNextLine < lLines.Length;
                };
                ldDocument.Print();
            }
        }
    }
}
