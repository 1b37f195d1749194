/*
 * Builds the maximized MDI main window, whose menu strip has three drop-downs, and opens every
 * form, list or report from a menu click as a child window. List items pass ReportGrid a delegate
 * that runs a fixed query through LoadList. Report items build their DataTable first and pass the
 * finished table. All queries go through static fields on CommonReports, so each path sets them
 * just before its call.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BriraVex.Forms;

namespace BriraVex
{
    /// <summary>
    /// The main window: an MDI container whose menu opens the entry forms, the quotation and
    /// invoice lists and the reports, each as a child window.
    /// </summary>
    public class MDI : Form
    {
        #region Declaration
        /// <summary>
        /// The LEFT JOIN keeps a quotation whose CustomerId has no CustomerMst row; its
        /// CustomerName comes back null.
        /// </summary>
        private const string QuotationListQuery =
            "SELECT q.QuotationId AS QuotationId, q.QuotationNo AS QuotationNo, q.Date AS Date, c.CustomerName AS CustomerName, " +
            "q.BillAmount AS BillAmount, q.Status AS Status FROM tblQuotationMaster q " +
            "LEFT JOIN CustomerMst c ON c.CustomerId = q.CustomerId ORDER BY q.QuotationId";
        private const string InvoiceListQuery =
            "SELECT InvoiceId, InvoiceNo, InvoiceType, BookName, Date, DueDate, CustomerName, BillAmount, ReceivedAmount, " +
            "DueAmount, ReceiveStatus FROM tblInvoiceMaster ORDER BY InvoiceId";
        private const string CustomerOutstandingQuery =
            "SELECT CustomerName, SUM(BillAmount) AS BillAmount, SUM(ReceivedAmount) AS ReceivedAmount, " +
            "SUM(DueAmount) AS DueAmount FROM tblInvoiceMaster WHERE date(Date) <= @Date_ToDate GROUP BY CustomerName";

        private MenuStrip mnuMain;
        public ToolStripMenuItem mnuTransactions;
        public ToolStripMenuItem mnuSalesQuotation;
        public ToolStripMenuItem mnuSalesInvoice;
        public ToolStripMenuItem mnuLists;
        public ToolStripMenuItem mnuQuotationList;
        public ToolStripMenuItem mnuInvoiceList;
        public ToolStripMenuItem mnuReports;
        public ToolStripMenuItem mnuSaleRegister;
        public ToolStripMenuItem mnuLedgerStatement;
        public ToolStripMenuItem mnuCustomerOutstanding;
        #endregion

        #region Constructor
        public MDI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each leaf item gets its click handler through its constructor; the three top items have
        /// none and only open their drop-downs.
        /// </summary>
        private void InitializeComponent()
        {
            this.mnuMain = new MenuStrip();
            this.mnuTransactions = new ToolStripMenuItem("Transactions");
            this.mnuSalesQuotation = new ToolStripMenuItem("Sales Quotation", null, new EventHandler(this.mnuSalesQuotation_Click));
            this.mnuSalesInvoice = new ToolStripMenuItem("Sales Invoice", null, new EventHandler(this.mnuSalesInvoice_Click));
            this.mnuLists = new ToolStripMenuItem("Lists");
            this.mnuQuotationList = new ToolStripMenuItem("Quotations", null, new EventHandler(this.mnuQuotationList_Click));
            this.mnuInvoiceList = new ToolStripMenuItem("Invoices", null, new EventHandler(this.mnuInvoiceList_Click));
            this.mnuReports = new ToolStripMenuItem("Reports");
            this.mnuSaleRegister = new ToolStripMenuItem("Sale Register", null, new EventHandler(this.mnuSaleRegister_Click));
            this.mnuLedgerStatement = new ToolStripMenuItem("Ledger Statement", null, new EventHandler(this.mnuLedgerStatement_Click));
            this.mnuCustomerOutstanding = new ToolStripMenuItem("Customer Outstanding", null, new EventHandler(this.mnuCustomerOutstanding_Click));

            this.mnuTransactions.DropDownItems.AddRange(new ToolStripItem[] { this.mnuSalesQuotation, this.mnuSalesInvoice });
            this.mnuLists.DropDownItems.AddRange(new ToolStripItem[] { this.mnuQuotationList, this.mnuInvoiceList });
            this.mnuReports.DropDownItems.AddRange(new ToolStripItem[] { this.mnuSaleRegister, this.mnuLedgerStatement, this.mnuCustomerOutstanding });
            this.mnuMain.Items.AddRange(new ToolStripItem[] { this.mnuTransactions, this.mnuLists, this.mnuReports });

            this.Controls.Add(this.mnuMain);
            this.MainMenuStrip = this.mnuMain;
            this.IsMdiContainer = true;
            this.ClientSize = new Size(1100, 800);
            this.WindowState = FormWindowState.Maximized;
            this.Name = "MDI";
            this.Text = "BriraVex";
        }
        #endregion

        #region Events
        public void mnuSalesQuotation_Click(object sender, EventArgs e)
        {
            new SalesQuotation { MdiParent = this }.Show();
        }

        public void mnuSalesInvoice_Click(object sender, EventArgs e)
        {
            new SalesInvoice { MdiParent = this }.Show();
        }

        public void mnuQuotationList_Click(object sender, EventArgs e)
        {
            // The delegate captures the query text and runs LoadList only when ReportGrid invokes
            // it, so the shared CommonReports fields are set at that moment, not at the click.
            new ReportGrid("Quotations", ReportGrid.ListQuotation, delegate { return LoadList(QuotationListQuery); }) { MdiParent = this }.Show();
        }

        public void mnuInvoiceList_Click(object sender, EventArgs e)
        {
            new ReportGrid("Invoices", ReportGrid.ListInvoice, delegate { return LoadList(InvoiceListQuery); }) { MdiParent = this }.Show();
        }

        public void mnuSaleRegister_Click(object sender, EventArgs e)
        {
            DataTable ldtbl = CommonReports.SaleRegisterReport();
            new ReportGrid("Sale Register", ldtbl) { MdiParent = this }.Show();
        }

        public void mnuLedgerStatement_Click(object sender, EventArgs e)
        {
            DataTable ldtbl = CommonReports.LedgerStatementReport();
            new ReportGrid("Ledger Statement", ldtbl) { MdiParent = this }.Show();
        }

        public void mnuCustomerOutstanding_Click(object sender, EventArgs e)
        {
            // The parameter name must match the @Date_ToDate placeholder in
            // CustomerOutstandingQuery. Conditions are cleared so that a value left by an earlier
            // caller does not carry over.
            CommonReports.lStrParameters = "@Date_ToDate";
            CommonReports.lStrConditions = "";
            CommonReports.lStrQuery = CustomerOutstandingQuery;
            DataTable ldtbl = CommonReports.CustomerOutStandingReport();
            new ReportGrid("Customer Outstanding", ldtbl) { MdiParent = this }.Show();
        }
        #endregion

        #region Function
        /// <summary>Runs a list query through CommonReports.ShowReports, with no parameters dialog.</summary>
        private DataTable LoadList(string pStrQuery)
        {
            // These fields are static, so clearing them drops values a previous report left
            // behind, such as @Date_ToDate from Customer Outstanding.
            CommonReports.lStrParameters = "";
            CommonReports.lStrConditions = "";
            CommonReports.lStrQuery = pStrQuery;
            return CommonReports.ShowReports();
        }
        #endregion
    }
}
