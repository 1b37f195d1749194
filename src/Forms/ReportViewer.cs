/*
 * Sets the window title from a transaction kind that the caller supplies, when the form loads.
 */
using System;
using System.Windows.Forms;

namespace BriraVex.Forms
{
    /// <summary>
    /// Preview dialog: shows the report set on ReportViewer_Dx.DocumentSource, titled by the kind of
    /// transaction shown.
    /// </summary>
    public partial class ReportViewer : Form
    {
        #region Declarations
        /// <summary>
        /// Must be set before Show, since Load reads it once; if left empty, the title is "
        /// Preview" with a leading space.
        /// </summary>
        public string mViewTransactionMdoe = string.Empty;
        #endregion
        #region Controls
        public DevExpress.XtraPrinting.Preview.DocumentViewer ReportViewer_Dx;
        #endregion

        public ReportViewer()
        {
            InitializeComponent();
        }

        private void ReportViewer_Load(object sender, EventArgs e)
        {
            Text = mViewTransactionMdoe + " Preview";
        }

        private void InitializeComponent()
        {
            this.ReportViewer_Dx = new DevExpress.XtraPrinting.Preview.DocumentViewer();
            this.SuspendLayout();
            // 
            // ReportViewer_Dx
            // 
            this.ReportViewer_Dx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ReportViewer_Dx.Name = "ReportViewer_Dx";
            this.ReportViewer_Dx.TabIndex = 0;
            // 
            // ReportViewer
            // 
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.ReportViewer_Dx);
            this.Name = "ReportViewer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Preview";
            this.Load += new System.EventHandler(this.ReportViewer_Load);
            this.ResumeLayout(false);
        }
    }
}
