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
        /// orientation, page after page.</summary>
        public void Print(string printerName)
        {
            string lStrRest = mReport.GetDocumentText();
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
                    int lCharsFitted;
                    int lLinesFilled;
                    e.Graphics.MeasureString(lStrRest, ldFont, e.MarginBounds.Size, StringFormat.GenericTypographic, out lCharsFitted, out lLinesFilled);
                    e.Graphics.DrawString(lStrRest.Substring(0, lCharsFitted), ldFont, Brushes.Black, e.MarginBounds, StringFormat.GenericTypographic);
                    lStrRest = lStrRest.Substring(lCharsFitted);
                    e.HasMorePages = lStrRest.Length > 0 && lCharsFitted > 0;
                };
                ldDocument.Print();
            }
        }
    }
}
