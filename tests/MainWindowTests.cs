/*
 * Works the application through its main MDI window. It covers start-up through Program.Main, menu
 * items that open entry forms and report lists as child windows, and report grids filled from
 * seeded invoices and receipts once a parameters dialog is answered. Helpers find a menu item by
 * its text, take the newest child of a type, answer the next ReportsParametersForm with values in
 * input order and read a grid's bound DataTable. The last fact calls CommonReports directly and
 * sets its static query fields before each ShowReports call.
 */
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
            // Only drop-down items one level under the top menu are searched, and Single throws if
            // no item, or more than one, has this text.
            ToolStripMenuItem lItem = m.MainMenuStrip.Items.OfType<ToolStripMenuItem>()
                .SelectMany(t => t.DropDownItems.OfType<ToolStripMenuItem>()).Single(i => i.Text == text);
            lItem.PerformClick();
            // The pump lets the child window opened by the click finish showing.
            Ui.Pump();
        }

        static T Child<T>(MDI m) where T : Form
        {
            // Takes the last child of this type in MdiChildren, which the tests treat as the one
            // just opened.
            return m.MdiChildren.OfType<T>().Last();
        }

        static DataTable Rows(ReportGrid g)
        {
            // The grid's rows are read from the DataTable bound to it.
            return (DataTable)g.DgvReport.DataSource;
        }

        static void Invoices()
        {
            // Four invoices on three days across two books. Acme has INV-1, INV-2 and INV-4, and
            // Beta's Shop has INV-3; the doubled quote escapes the apostrophe in SQL.
            Ui.Sql("INSERT INTO tblInvoiceMaster (InvoiceNo, InvoiceType, BookName, Date, CustomerName, BillAmount, ReceivedAmount, DueAmount, ReceiveStatus) VALUES " +
                   "('INV-1', 'Cash', 'Invoice', '2026-03-10 09:00:00', 'Acme Traders', 100, 100, 0, 'Received'), ('INV-2', 'Credit', 'Invoice', '2026-03-12 15:30:00', 'Acme Traders', 200, 50, 150, 'Open'), " +
                   "('INV-3', 'Credit', 'Export', '2026-03-12 11:00:00', 'Beta''s Shop', 300, 30, 270, 'Open'), ('INV-4', 'Credit', 'Export', '2026-03-14 10:00:00', 'Acme Traders', 400, 0, 400, 'Open')");
        }

        /// <summary>Answers the next parameters dialog: its inputs in order (a date, or a lookup's value; null leaves it), then OK.</summary>
        static void Ask(params object[] values)
        {
            Dialogs.Form<ReportsParametersForm>(d =>
            {
                // The inputs are the controls tagged with a string, in their Controls order.
                // Values beyond the last input are ignored.
                Control[] lInputs = d.Controls.Cast<Control>().Where(c => c.Tag is string).ToArray();
                for (int i = 0; i < values.Length && i < lInputs.Length; i++)
                    if (values[i] is DateTime) ((DateEdit)lInputs[i]).DateTime = (DateTime)values[i];
                    else if (values[i] != null) ((ComboBoxEdit)lInputs[i]).SelectedItem = values[i];
                Ui.Ctl<SimpleButton>(d, "BtnOk").PerformClick();
            });
        }

        static string[] Cells(ReportGrid g, params string[] columns)
        {
            // Each row becomes its chosen columns joined by spaces, with null read as empty.
            return Rows(g).Rows.Cast<DataRow>().Select(x => string.Join(" ", columns.Select(c => Convert.ToString(x[c])))).ToArray();
        }

        [Fact]
        public void StartRefusesWithoutTheRegistrationComponent()
        {
            Ui.Run(() =>
            {
                // Program.Main is private and static, so it is found by reflection and invoked
                // with no arguments.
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
                // Each menu pick opens its form as a visible child, in menu order.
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
                // The quotation is saved without printing and then closed.
                Ui.Ctl<SimpleButton>(q, "BtnSave").PerformClick();
                q.Close();

                Menu(m, "Quotations");
                ReportGrid ql = Child<ReportGrid>(m);
                Assert.Equal(1, ql.DgvReport.Rows.Count);
                // Open on the list loads the selected quotation into the edit form.
                ql.btnOpen.PerformClick();
                SalesQuotation e = Child<SalesQuotation>(m);
                Assert.Equal(1, e.PkVal);
                Assert.Equal("Edit Quotation Entry", Ui.Ctl<Label>(e, "LblHead").Text);
                Assert.Equal("QT-1", Ui.Ctl<TextEdit>(e, "txtQuotationNo").Text);
                Assert.Equal(2, Ui.Ctl<DataGridView>(e, "DgvItemDetails").Rows.Count);

                // Make Invoice passes the quotation id to a new invoice form that carries the
                // quotation's lines.
                ql.btnMakeInvoice.PerformClick();
                SalesInvoice i = Child<SalesInvoice>(m);
                Assert.Equal(1, i.mQuotationId);
                Assert.Equal("QT-1", Ui.Ctl<TextEdit>(i, "txtReferenceNo").Text);
                Assert.Equal(2, Ui.Ctl<DataGridView>(i, "DgvItemDetails").Rows.Count);
                Ui.Ctl<CheckEdit>(i, "ChkPrintAfterSave").Checked = false;
                Ui.Ctl<SimpleButton>(i, "BtnSave").PerformClick();
                i.Close();
                // Once the invoice is closed, the pump lets the list refresh to Invoiced.
                Ui.Pump();
                Assert.Equal("Invoiced", Rows(ql).Rows[0]["Status"]);
                // A second attempt on the same quotation is refused and opens no invoice form.
                Dialogs.Message("Already made invoice of this quotation", DialogResult.OK);
                ql.btnMakeInvoice.PerformClick();
                Assert.Empty(m.MdiChildren.OfType<SalesInvoice>());

                Menu(m, "Invoices");
                ReportGrid il = Child<ReportGrid>(m);
                Assert.Equal(1, il.DgvReport.Rows.Count);
                // The invoice list hides Make Invoice.
                Assert.False(il.btnMakeInvoice.Visible);
                il.btnOpen.PerformClick();
                SalesInvoice ie = Child<SalesInvoice>(m);
                Dialogs.AllAnswered();
                Assert.Equal(1, ie.PkVal);
                // Open passes the stored status, Open, along with the id.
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
                Ui.Sql("INSERT INTO tblReceiptMaster (ReceiptNumber, ReceiveDate) VALUES (1, '2026-03-10 09:00:00'), (2, '2026-03-13 10:00:00'), (3, '2026-03-11 10:00:00');" +
                       "INSERT INTO tblReceiptDetail (ReceiptMasterId, InvoiceId, ReceiveAmount) VALUES (1, 1, 100), (2, 2, 50), (3, 3, 30)");
                MDI m = Main();
                // The range starts after INV-1's day and ends on INV-2's day, before INV-4.
                // Choosing Acme drops Beta's INV-3 and leaves INV-2, whose afternoon time still
                // falls inside the end day.
                Ask(new DateTime(2026, 3, 11), new DateTime(2026, 3, 12), "Acme Traders");
                Menu(m, "Sale Register");
                ReportGrid r = Child<ReportGrid>(m);
                Assert.Equal("Sale Register", r.Text);
                Assert.Equal(new[] { "INV-2" }, Cells(r, "InvoiceNo"));
                // Only the day of INV-2 and INV-3, any customer, book Invoice: INV-3 is in Export,
                // so INV-2 stands alone.
                Ask(new DateTime(2026, 3, 12), new DateTime(2026, 3, 12), null, "Invoice");
                Menu(m, "Sale Register");
                Assert.Equal(new[] { "INV-2" }, Cells(Child<ReportGrid>(m), "InvoiceNo"));
                // Cancelling the parameters dialog leaves the grid empty.
                Dialogs.Form<ReportsParametersForm>(d => Ui.Ctl<SimpleButton>(d, "BtnCancel").PerformClick());
                Menu(m, "Sale Register");
                Assert.Equal(0, Rows(Child<ReportGrid>(m)).Rows.Count);

                // Acme's ledger runs from INV-1's day to receipt 2's day. Invoices are debits and
                // receipts credits, in date order. Receipt 3 belongs to Beta's invoice and INV-4
                // falls after the range, so both are left out.
                Ask(new DateTime(2026, 3, 10), new DateTime(2026, 3, 13), "Acme Traders");
                Menu(m, "Ledger Statement");
                ReportGrid l = Child<ReportGrid>(m);
                Assert.Equal("Ledger Statement", l.Text);
                Assert.Equal(new[] { "10/03 Invoice INV-1 100 0", "10/03 Receipt 1 0 100", "12/03 Invoice INV-2 200 0", "13/03 Receipt 2 0 50" },
                    Rows(l).Rows.Cast<DataRow>().Select(x => Convert.ToDateTime(x["Date"]).ToString("dd/MM") + " " + x["Particulars"] + " " + x["No"] + " " + x["Debit"] + " " + x["Credit"]));

                // Outstanding up to INV-2's day: Acme's INV-1 and INV-2 give 300 billed, 150
                // received and 150 due, with INV-4 coming later. Beta's Shop has INV-3 alone.
                Ask(new DateTime(2026, 3, 12));
                Menu(m, "Customer Outstanding");
                Dialogs.AllAnswered();
                ReportGrid o = Child<ReportGrid>(m);
                Assert.Equal("Customer Outstanding", o.Text);
                Assert.Equal(new[] { "Acme Traders 300 150 150", "Beta's Shop 300 30 270" }, Cells(o, "CustomerName", "BillAmount", "ReceivedAmount", "DueAmount"));
            });
        }

        [Fact]
        public void ShowReportsFiltersByTheChosenValueWithoutPuttingItInTheSql()
        {
            Ui.Run(() =>
            {
                Invoices();
                const string lQuery = "SELECT InvoiceNo FROM tblInvoiceMaster";
                // These static fields carry the report between calls, so they must be set before
                // each ShowReports call.
                CommonReports.lStrParameters = "@Lkp_CustomerName";
                CommonReports.lStrConditions = "WHERE CustomerName = @Lkp_CustomerName";
                CommonReports.lStrQuery = lQuery;
                Dialogs.Form<ReportsParametersForm>(d =>
                {
                    // The apostrophe would break a quoted literal. Passed as a parameter, the name
                    // matches INV-3 alone.
                    d.Controls.OfType<ComboBoxEdit>().Single().SelectedItem = "Beta's Shop";
                    Ui.Ctl<SimpleButton>(d, "BtnOk").PerformClick();
                });
                DataTable t = CommonReports.ShowReports();
                Assert.Equal(new[] { "INV-3" }, t.Rows.Cast<DataRow>().Select(x => (string)x["InvoiceNo"]));
                // The chosen value never appears in the stored query text.
                Assert.DoesNotContain("Beta", CommonReports.lStrQuery);

                // The query is set again so the next call starts from the bare query.
                CommonReports.lStrQuery = lQuery;
                Dialogs.Form<ReportsParametersForm>(d => Ui.Ctl<SimpleButton>(d, "BtnCancel").PerformClick());
                // Cancel runs the query unfiltered, returning all four invoices, and leaves the
                // query text as it was.
                Assert.Equal(4, CommonReports.ShowReports().Rows.Count);
                Assert.Equal(lQuery, CommonReports.lStrQuery);

                CommonReports.lStrParameters = "";
                CommonReports.lStrQuery = "SELECT InvoiceNo FROM NoSuchTable";
                // A failing query shows the database error and returns an empty table.
                Dialogs.Message("no such table: NoSuchTable", DialogResult.OK);
                Assert.Equal(0, CommonReports.ShowReports().Rows.Count);
                Dialogs.AllAnswered();
            });
        }
    }
}
