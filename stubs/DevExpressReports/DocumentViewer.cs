// Stand-in for DevExpress.XtraPrinting.Preview.DocumentViewer (DevExpress printing, a commercial
// library that cannot be had here, and its report renderer cannot run here). A plain stand-in,
// not the real DevExpress code: a read-only multi-line text box showing the report's text.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraPrinting.Preview
{
    public class DocumentViewer : TextBox
    {
        private object mDocumentSource;

        public DocumentViewer()
        {
            Multiline = true;
            ReadOnly = true;
            ScrollBars = ScrollBars.Both;
            WordWrap = false;
            Font = new Font(FontFamily.GenericMonospace, 10);
        }

        /// <summary>The document shown; an XtraReport shows its text with its rows and parameter values put in.</summary>
        public object DocumentSource
        {
            get { return mDocumentSource; }
            set
            {
                mDocumentSource = value;
                XtraReport lReport = value as XtraReport;
                Text = lReport == null ? string.Empty : lReport.GetDocumentText();
            }
        }

        /// <summary>A document is read, not edited: focus leaves its text unselected.</summary>
        protected override void OnGotFocus(System.EventArgs e)
        {
            base.OnGotFocus(e);
            Select(0, 0);
        }
    }
}
