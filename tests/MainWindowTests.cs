using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BriraVex.Forms;
using DevExpress.XtraEditors;
using Xunit;

namespace BriraVex.Tests
{
    public class MainWindowTests
    {
        static MDI Main()
        {
            return Ui.Show(new MDI());
        }

        /// <summary>Clicks the menu item with this text, as a user picks it from the main menu.</summary>
        static void Menu(MDI m, string text)
        {
            ToolStripMenuItem lItem = m.MainMenuStrip.Items.OfType<ToolStripMenuItem>()
                .SelectMany(t => t.DropDownItems.OfType<ToolStripMenuItem>()).Single(i => i.Text == text);
            lItem.PerformClick();
            Ui.Pump();
        }

        static T Child<T>(MDI m) where T : Form
        {
            return m.MdiChildren.OfType<T>().Last();
        }

        static DataTable Rows(ReportGrid g)
        {
            return (DataTable)g.DgvReport.DataSource;
        }

        static void Invoices()
        {
            Ui.Sql("INSERT INTO tblInvoiceMaster (InvoiceNo, InvoiceType, BookName, CustomerName, BillAmount, ReceivedAmount, DueAmount, ReceiveStatus) VALUES " +
                   "('INV-1', 'Cash', 'Invoice', 'Acme Traders', 100, 100, 0, 'Received'), ('INV-2', 'Credit', 'Invoice', 'Acme Traders', 200, 50, 150, 'Open'), " +
                   "('INV-3', 'Credit', 'Invoice', 'Beta''s Shop', 300, 0, 300, 'Open')");
        }

        [Fact]
        public void StartRefusesWithoutTheRegistrationComponent()
        {
            Ui.Run(() =>
            {
                MethodInfo lMain = typeof(MDI).Assembly.GetType("BriraVex.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
                Dialogs.Message("Registration failed", DialogResult.OK);
                lMain.Invoke(null, null);
                Ui.Pump(); // takes the quit that Application.Exit posted, or it ends the next dialog on this thread
                Dialogs.AllAnswered();
                Assert.Equal(new[] { "Registration failed" }, Dialogs.Messages);
                Assert.Empty(Application.OpenForms.OfType<MDI>());
            });
        }

        [Fact]
        public void MenuOpensTheEntryForms()
        {
            Ui.Run(() =>
            {
                MDI m = Main();
                Menu(m, "Sales Quotation");
                Menu(m, "Sales Invoice");
                Dialogs.AllAnswered();
                Assert.Equal(new[] { typeof(SalesQuotation), typeof(SalesInvoice) }, m.MdiChildren.Select(c => c.GetType()));
                Assert.All(m.MdiChildren, c => Assert.True(c.Visible));
            });
        }

        [Fact]
        public void ListsOpenSavedQuotationAndInvoiceAndMakeAnInvoice()
        {
            Ui.Run(() =>
            {
                QuotationTests.Masters();
                MDI m = Main();
                Menu(m, "Sales Quotation");
                SalesQuotation q = Child<SalesQuotation>(m);
                Ui.Ctl<SearchLookUpEdit>(q, "sledCustomerName").EditValue = 1;
                QuotationTests.AddItem(q, 1, "2");
                QuotationTests.AddItem(q, 2, "1");
                Ui.Ctl<CheckEdit>(q, "ChkPrintAfterSave").Checked = false;
                Ui.Ctl<SimpleButton>(q, "BtnSave").PerformClick();
                q.Close();

                Menu(m, "Quotations");
                ReportGrid ql = Child<ReportGrid>(m);
                Assert.Equal(1, ql.DgvReport.Rows.Count);
                ql.btnOpen.PerformClick();
                SalesQuotation e = Child<SalesQuotation>(m);
                Assert.Equal(1, e.PkVal);
                Assert.Equal("Edit Quotation Entry", Ui.Ctl<Label>(e, "LblHead").Text);
                Assert.Equal("QT-1", Ui.Ctl<TextEdit>(e, "txtQuotationNo").Text);
                Assert.Equal(2, Ui.Ctl<DataGridView>(e, "DgvItemDetails").Rows.Count);

                ql.btnMakeInvoice.PerformClick();
                SalesInvoice i = Child<SalesInvoice>(m);
                Assert.Equal(1, i.mQuotationId);
                Assert.Equal("QT-1", Ui.Ctl<TextEdit>(i, "txtReferenceNo").Text);
                Assert.Equal(2, Ui.Ctl<DataGridView>(i, "DgvItemDetails").Rows.Count);
                Ui.Ctl<CheckEdit>(i, "ChkPrintAfterSave").Checked = false;
                Ui.Ctl<SimpleButton>(i, "BtnSave").PerformClick();
                i.Close();
                Ui.Pump();
                Assert.Equal("Invoiced", Rows(ql).Rows[0]["Status"]);

                Menu(m, "Invoices");
                ReportGrid il = Child<ReportGrid>(m);
                Assert.Equal(1, il.DgvReport.Rows.Count);
                Assert.False(il.btnMakeInvoice.Visible);
                il.btnOpen.PerformClick();
                SalesInvoice ie = Child<SalesInvoice>(m);
                Dialogs.AllAnswered();
                Assert.Equal(1, ie.PkVal);
                Assert.Equal("Open", ie.mStatus);
                Assert.Equal("Edit Invoice", Ui.Ctl<Label>(ie, "LblHead").Text);
                Assert.Equal("INV-1", Ui.Ctl<TextEdit>(ie, "txtQuotationNo").Text);
                Assert.Equal(2, Ui.Ctl<DataGridView>(ie, "DgvItemDetails").Rows.Count);
            });
        }

        [Fact]
        public void ReportMenusFillTheirGrids()
        {
            Ui.Run(() =>
            {
                Invoices();
                MDI m = Main();
                Dialogs.Form<ReportsParametersForm>(d => Ui.Ctl<SimpleButton>(d, "BtnOk").PerformClick());
                Menu(m, "Sale Register");
                ReportGrid r = Child<ReportGrid>(m);
                Assert.Equal("Sale Register", r.Text);
                Assert.Equal(new[] { "INV-1", "INV-2", "INV-3" }, Rows(r).Rows.Cast<DataRow>().Select(x => (string)x["InvoiceNo"]));

                bool lLedgerShown = false;
                Dialogs.Form<ReportsParametersForm>(d => { lLedgerShown = d.Controls.OfType<DateEdit>().Count() == 2; d.Close(); });
                Menu(m, "Ledger Statement");
                Assert.True(lLedgerShown);

                Dialogs.Form<ReportsParametersForm>(d => Ui.Ctl<SimpleButton>(d, "BtnOk").PerformClick());
                Menu(m, "Customer Outstanding");
                Dialogs.AllAnswered();
                ReportGrid o = Child<ReportGrid>(m);
                Assert.Equal("Customer Outstanding", o.Text);
                Assert.Equal(new[] { "Acme Traders 300 150 150", "Beta's Shop 300 0 300" },
                    Rows(o).Rows.Cast<DataRow>().Select(x => x["CustomerName"] + " " + x["BillAmount"] + " " + x["ReceivedAmount"] + " " + x["DueAmount"]));
            });
        }

        [Fact]
        public void ShowReportsFiltersByTheChosenValueWithoutPuttingItInTheSql()
        {
            Ui.Run(() =>
            {
                Invoices();
                const string lQuery = "SELECT InvoiceNo FROM tblInvoiceMaster";
                CommonReports.lStrParameters = "@Lkp_CustomerName";
                CommonReports.lStrConditions = "WHERE CustomerName = @Lkp_CustomerName";
                CommonReports.lStrQuery = lQuery;
                Dialogs.Form<ReportsParametersForm>(d =>
                {
                    d.Controls.OfType<ComboBoxEdit>().Single().SelectedItem = "Beta's Shop";
                    Ui.Ctl<SimpleButton>(d, "BtnOk").PerformClick();
                });
                DataTable t = CommonReports.ShowReports();
                Assert.Equal(new[] { "INV-3" }, t.Rows.Cast<DataRow>().Select(x => (string)x["InvoiceNo"]));
                Assert.DoesNotContain("Beta", CommonReports.lStrQuery);

                CommonReports.lStrQuery = lQuery;
                Dialogs.Form<ReportsParametersForm>(d => Ui.Ctl<SimpleButton>(d, "BtnCancel").PerformClick());
                Assert.Equal(3, CommonReports.ShowReports().Rows.Count);
                Assert.Equal(lQuery, CommonReports.lStrQuery);
                Dialogs.AllAnswered();
            });
        }
    }
}
