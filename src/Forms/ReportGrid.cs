using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace BriraVex.Forms
{
    /// <summary>
    /// A read-only grid showing a DataTable: a report's result, or one of the lists. The quotation
    /// and invoice lists also have the buttons that open the selected row (and, for a quotation,
    /// make an invoice of it) in a new window of the same MDI parent.
    /// </summary>
    public class ReportGrid : Form
    {
        #region Declaration
        public const string ListQuotation = "Quotation";
        public const string ListInvoice = "Invoice";

        public DataGridView DgvReport;
        public Button btnOpen;
        public Button btnMakeInvoice;
        private FlowLayoutPanel pnlButtons;

        /// <summary>ListQuotation, ListInvoice, or empty for a report.</summary>
        public string mListType = string.Empty;
        private Func<DataTable> mLoadList;
        #endregion

        #region Constructor
        /// <summary>Shows a report's result.</summary>
        public ReportGrid(string pStrTitle, DataTable pDataTable)
        {
            InitializeComponent();
            Text = pStrTitle;
            pnlButtons.Visible = false;
            DgvReport.DataSource = pDataTable;
        }

        /// <summary>
        /// Shows a list loaded by pLoadList; the list is loaded again when a window opened from it
        /// closes, so the rows show what was saved there.
        /// </summary>
        public ReportGrid(string pStrTitle, string pListType, Func<DataTable> pLoadList)
        {
            InitializeComponent();
            Text = pStrTitle;
            mListType = pListType;
            mLoadList = pLoadList;
            btnMakeInvoice.Visible = mListType == ListQuotation;
            DgvReport.DataSource = mLoadList();
        }

        private void InitializeComponent()
        {
            this.DgvReport = new DataGridView();
            this.pnlButtons = new FlowLayoutPanel();
            this.btnOpen = new Button();
            this.btnMakeInvoice = new Button();

            this.DgvReport.Dock = DockStyle.Fill;
            this.DgvReport.ReadOnly = true;
            this.DgvReport.AllowUserToAddRows = false;
            this.DgvReport.AllowUserToDeleteRows = false;
            this.DgvReport.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.DgvReport.MultiSelect = false;
            this.DgvReport.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.DgvReport.Name = "DgvReport";

            this.btnOpen.Text = "Open";
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new Size(100, 28);
            this.btnOpen.Click += new EventHandler(this.btnOpen_Click);

            this.btnMakeInvoice.Text = "Make Invoice";
            this.btnMakeInvoice.Name = "btnMakeInvoice";
            this.btnMakeInvoice.Size = new Size(100, 28);
            this.btnMakeInvoice.Click += new EventHandler(this.btnMakeInvoice_Click);

            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Height = 38;
            this.pnlButtons.Controls.Add(this.btnOpen);
            this.pnlButtons.Controls.Add(this.btnMakeInvoice);

            this.Controls.Add(this.DgvReport);
            this.Controls.Add(this.pnlButtons);
            this.ClientSize = new Size(900, 500);
            this.Name = "ReportGrid";
        }
        #endregion

        #region Events
        /// <summary>Opens the selected quotation or invoice for editing, with its saved status.</summary>
        public void btnOpen_Click(object sender, EventArgs e)
        {
            DataRowView ldrv = SelectedRow();
            if (ldrv == null) return;
            if (mListType == ListQuotation)
            {
                ShowChild(new SalesQuotation
                {
                    PkVal = Convert.ToInt32(ldrv["QuotationId"]),
                    mStatus = Convert.ToString(ldrv["Status"])
                });
            }
            else if (mListType == ListInvoice)
            {
                ShowChild(new SalesInvoice
                {
                    PkVal = Convert.ToInt32(ldrv["InvoiceId"]),
                    mStatus = Convert.ToString(ldrv["ReceiveStatus"])
                });
            }
        }

        /// <summary>Opens a new invoice filled from the selected quotation; an Invoiced one is refused.</summary>
        public void btnMakeInvoice_Click(object sender, EventArgs e)
        {
            DataRowView ldrv = SelectedRow();
            if (ldrv == null) return;
            if (Convert.ToString(ldrv["Status"]) == "Invoiced")
            { DevExpress.XtraEditors.XtraMessageBox.Show("Already made invoice of this quotation. So you can not make it again. !"); return; }
            ShowChild(new SalesInvoice { mQuotationId = Convert.ToInt32(ldrv["QuotationId"]) });
        }
        #endregion

        #region Function
        private DataRowView SelectedRow()
        {
            DataGridViewRow lRow = DgvReport.SelectedRows.Count > 0 ? DgvReport.SelectedRows[0] : DgvReport.CurrentRow;
            return lRow == null ? null : lRow.DataBoundItem as DataRowView;
        }

        private void ShowChild(Form pForm)
        {
            pForm.MdiParent = this.MdiParent;
            pForm.FormClosed += delegate
            {
                if (!IsDisposed) DgvReport.DataSource = mLoadList();
            };
            pForm.Show();
        }
        #endregion
    }
}
