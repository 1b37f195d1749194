/*
 * Drives the sales invoice form as a user would, by setting its controls by name, clicking Save
 * and answering its messages, then reads the saved rows through a fresh context. Private helpers
 * cover the common steps: a new invoice of a type, a chosen customer, a save with printing off,
 * and seeded quotations, a service item and advance receipts. Item lines, totals and shared master
 * data come from QuotationTests. Each message the form will show is registered with its answer
 * before the step that shows it. Stored values are compared as pipe-joined strings built by S.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BriraVex.Forms;
using DevExpress.XtraEditors;
using DortalixBillingDataModel;
using Xunit;

namespace BriraVex.Tests
{
    public class InvoiceTests
    {
        /// <summary>A new invoice of this type; leaving the type box brings its customer panel forward.</summary>
        static SalesInvoice NewInvoice(string type)
        {
            SalesInvoice f = Ui.Show(new SalesInvoice());
            ComboBoxEdit lType = Ui.Ctl<ComboBoxEdit>(f, "cmbInvoiceType");
            lType.Text = type;
            // Focus moves on to the book box, as a tab would, so the form runs its leave handling
            // for the chosen type before any customer is picked.
            Ui.Leave(lType, Ui.Ctl<ComboBoxEdit>(f, "CmbBook"));
            return f;
        }

        /// <summary>Picks a credit customer and leaves the lookup, as a user tabbing on.</summary>
        static void Customer(Form f, int id)
        {
            SearchLookUpEdit lCustomer = Ui.Ctl<SearchLookUpEdit>(f, "sledCustomerName");
            lCustomer.EditValue = id;
            Ui.Leave(lCustomer, Ui.Ctl<SearchLookUpEdit>(f, "sledSalesPerson"));
        }

        static void Save(Form f, bool print = false)
        {
            // Print after save is always set explicitly and defaults to off, so a save opens no
            // preview or printer unless the test asks for one.
            Ui.Ctl<CheckEdit>(f, "ChkPrintAfterSave").Checked = print;
            Ui.Ctl<SimpleButton>(f, "BtnSave").PerformClick();
        }

        static TextEdit No(Form f)
        {
            // Returns the number box txtQuotationNo, which on this form holds the invoice number,
            // such as INV-1.
            return Ui.Ctl<TextEdit>(f, "txtQuotationNo");
        }

        /// <summary>Values joined by "|", amounts without trailing zeros.</summary>
        static string S(params object[] values)
        {
            // Decimals use the 0.## format, so 1390.00 reads 1390 and 300.50 reads 300.5. Other
            // values go through Convert.ToString, which turns null into an empty string.
            return string.Join("|", values.Select(v => v is decimal ? ((decimal)v).ToString("0.##") : Convert.ToString(v)));
        }

        /// <summary>A credit invoice for Acme: 2 pens and a desk, 1390.</summary>
        static void SavedCreditInvoice()
        {
            SalesInvoice f = NewInvoice("Credit");
            Customer(f, 1);
            QuotationTests.AddItem(f, 1, "2");
            QuotationTests.AddItem(f, 2, "1");
            Save(f);
            f.Close();
        }

        /// <summary>Quotation 1 for Acme through its form: 2 pens and a desk, 1390; numbered by hand when a number is given.</summary>
        static void SavedQuotation(string handNumber = null)
        {
            SalesQuotation q = Ui.Show(new SalesQuotation());
            // The box is filled before the customer and items, so it already holds the number when
            // the save checks it. This only matters for a book switched to manual numbering, as
            // the caller does first.
            if (handNumber != null) Ui.Ctl<TextEdit>(q, "txtQuotationNo").Text = handNumber;
            Ui.Ctl<SearchLookUpEdit>(q, "sledCustomerName").EditValue = 1;
            QuotationTests.AddItem(q, 1, "2");
            QuotationTests.AddItem(q, 2, "1");
            Save(q);
            q.Close();
        }

        /// <summary>A 1000 service with a nil tax, and Acme's advance receipts.</summary>
        static void ServiceAndAdvances(string advances)
        {
            QuotationTests.Masters();
            // Tax 5 is at 0%, so the service bill is exactly 1000 and every advance taken from it
            // is a plain figure.
            Ui.Sql("INSERT INTO TaxesMst (TaxId, TaxName, TaxPer, MainTaxId) VALUES (5, 'Nil', 0, 0)");
            Ui.Sql("INSERT INTO ItemMst (ItemId, ItemName, Price, Unit, TaxId, ItemDescription, PriceIncludeTax) VALUES (3, 'Service', 1000, 'Nos', 5, 'Yearly service', '0')");
            // The caller supplies the VALUES tuples. Amount and ExcessAmount are given equal, so
            // each receipt starts wholly unused.
            Ui.Sql("INSERT INTO tblReceiptMaster (ReceiptNumber, CustomerId, Amount, ExcessAmount) VALUES " + advances);
        }

        [Fact]
        public void CreditInvoiceIsSavedWithBookNumberDueDateLinesAndTaxSummary()
        {
            Ui.Run(() =>
            {
                QuotationTests.Masters();
                SalesInvoice f = NewInvoice("Credit");
                // The default book numbers automatically, so INV-1 is shown before anything is
                // saved.
                Assert.Equal("INV-1", No(f).Text);
                Customer(f, 1);
                Ui.Ctl<TextEdit>(f, "txtDueDays").Text = "15";
                // The due date is the invoice date plus the typed due days, here 15.
                Assert.Equal(Ui.Ctl<DateEdit>(f, "dtpDate").DateTime.Date.AddDays(15), Ui.Ctl<DateEdit>(f, "dtpDueDate").DateTime.Date);
                QuotationTests.AddItem(f, 1, "2");
                QuotationTests.AddItem(f, 2, "1");
                Save(f);
                Dialogs.AllAnswered();
                // After the save the form is ready for the next entry, already numbered INV-2.
                Assert.Equal("INV-2", No(f).Text);

                DortalixDbEntities db = new DortalixDbEntities();
                tblInvoiceMaster m = db.tblInvoiceMasters.Single();
                // The bill is 1200 sub total plus 90 plus 90 plus 10, which makes 1390. A credit
                // bill starts Open with nothing received, so the whole bill is due. The last field
                // is the due date minus the invoice date, 15 days.
                Assert.Equal("INV-1|1|Invoice|Credit|1|Acme Traders|1390|Open|0|1390|15|15",
                    S(m.InvoiceNo, m.InvoiceNumber, m.BookName, m.InvoiceType, m.CustomerId, m.CustomerName, m.BillAmount, m.ReceiveStatus,
                      m.ReceivedAmount, m.DueAmount, m.DueDays, (m.DueDate.Value - m.Date.Value).TotalDays));
                Assert.Equal(new[] { "1|1|2|200", "2|2|1|1000" }, db.tblInvoiceDetails.Where(d => d.InvoiceMasterId == m.InvoiceId)
                    .OrderBy(d => d.SrNo).ToList().Select(d => S(d.SrNo, d.ItemId, d.Qty, d.ItemAmount)));
                // Each pen at 100 carries VAT 5, so 200 gives 10. The desk carries CGST 9 and SGST
                // 9, so 1000 gives 90 each. Rows come in TaxSummarySrNo order, with a round off of
                // 0.
                Assert.Equal(new[] { "Sub Total=1200", "CGST 9=90", "SGST 9=90", "VAT 5=10", "Round Off=0", "Total Amount=1390" },
                    db.tblInvoiceTaxesSummaries.Where(s => s.InvoiceMasterId == m.InvoiceId).OrderBy(s => s.TaxSummarySrNo).ToList()
                    .Select(s => s.FieldName + "=" + S(s.FieldAmount)));
            });
        }

        [Fact]
        public void CashInvoiceBooksAReceiptAndIsReceived()
        {
            Ui.Run(() =>
            {
                QuotationTests.Masters();
                SalesInvoice f = NewInvoice("Cash");
                // Choosing Cash enables only the walk-in name and contact panel.
                Assert.True(Ui.Ctl<Panel>(f, "PnlCashCustomer").Enabled);
                Assert.False(Ui.Ctl<Panel>(f, "PnlCreditCustomer").Enabled);
                Ui.Ctl<TextEdit>(f, "txtCustomerName").Text = "Walk-in";
                Ui.Ctl<TextEdit>(f, "txtCustomerContactNo").Text = "999";
                QuotationTests.AddItem(f, 1, "1");
                Save(f);
                Dialogs.AllAnswered();

                DortalixDbEntities db = new DortalixDbEntities();
                tblInvoiceMaster m = db.tblInvoiceMasters.Single();
                tblReceiptMaster r = db.tblReceiptMasters.Single();
                tblReceiptDetail d = db.tblReceiptDetails.Single();
                // A cash bill has customer id 0. One pen at 100 plus 5% is 105, fully received,
                // and the invoice points at the receipt made for it.
                Assert.Equal("0|Walk-in|999|105|Received|105|0|" + r.ReceiptId,
                    S(m.CustomerId, m.CustomerName, m.CustomerContactNo, m.BillAmount, m.ReceiveStatus, m.ReceivedAmount, m.DueAmount, m.ReceiptId));
                // The invoice module books that receipt in CashReceipt mode, under the first
                // receipt number.
                Assert.Equal("1|105|SalesInvoice|CashReceipt", S(r.ReceiptNumber, r.Amount, r.EntryModule, r.EntryModuleMode));
                // The receipt detail ties that receipt to this invoice and its number for the full
                // 105.
                Assert.Equal(S(r.ReceiptId, m.InvoiceId, "INV-1", 105m, "SalesInvoice"), S(d.ReceiptMasterId, d.InvoiceId, d.InvoiceNo, d.ReceiveAmount, d.EntryModule));
            });
        }

        [Fact]
        public void AdvanceBalanceIsShownAndAdjustedFullyThenPartially()
        {
            Ui.Run(() =>
            {
                // Three unused advances of 300, 300.5 and 500 give the 1100.5 shown on the balance
                // button.
                ServiceAndAdvances("(1, 1, 300, 300), (2, 1, 300.5, 300.5), (3, 1, 500, 500)");
                SalesInvoice f = NewInvoice("Credit");
                Customer(f, 1);
                Assert.True(Ui.Ctl<Panel>(f, "PnlAvailableBalance").Visible);
                Assert.Contains("1100.5", Ui.Ctl<SimpleButton>(f, "btnAvailablebalance").Text);
                QuotationTests.AddItem(f, 3, "1");
                // The auto-adjust question comes up during the save, and Yes lets the bill take
                // from the advances.
                Dialogs.Message("Do you want auto adjust", DialogResult.Yes);
                Save(f);
                // The 1000 bill draws on receipts in id order: all 300, then all 300.5, then 399.5
                // of the 500. That leaves 100.5 on receipt 3 alone.
                Assert.Equal("0|0|100.5", S(new DortalixDbEntities().tblReceiptMasters.OrderBy(r => r.ReceiptId).ToList().Select(r => (object)r.ExcessAmount).ToArray()));

                // The same form is reused, and picking the customer again refreshes the balance to
                // the 100.5 left.
                Customer(f, 1);
                Assert.Contains("100.5", Ui.Ctl<SimpleButton>(f, "btnAvailablebalance").Text);
                QuotationTests.AddItem(f, 3, "1");
                Dialogs.Message("Do you want auto adjust", DialogResult.Yes);
                Save(f);
                Dialogs.AllAnswered();

                DortalixDbEntities db = new DortalixDbEntities();
                // The second bill gets the remaining 100.5, so 899.5 stays due and the bill is
                // only partly received. Both invoices record receipt 3, the last one drawn on.
                Assert.Equal(new[] { "Received|1000|0|3", "Received Partially|100.5|899.5|3" }, db.tblInvoiceMasters.OrderBy(m => m.InvoiceId).ToList()
                    .Select(m => S(m.ReceiveStatus, m.ReceivedAmount, m.DueAmount, m.ReceiptId)));
                Assert.All(db.tblReceiptMasters.ToList(), r => Assert.Equal(0m, r.ExcessAmount));
                // Receipt, invoice, amount taken, bill balance after it (running: issue 11, fault 4a), to the paisa.
                Assert.Equal(new[] { "1|1|300|700", "2|1|300.5|399.5", "3|1|399.5|0", "3|2|100.5|899.5" }, db.tblReceiptDetails.OrderBy(d => d.ReceiptDetailId).ToList()
                    .Select(d => S(d.ReceiptMasterId, d.InvoiceId, d.ReceiveAmount, d.BalanceAmount)));
            });
        }

        [Fact]
        public void DecliningTheAdjustmentLeavesTheInvoiceOpenAndTheAdvanceForItsCustomer()
        {
            Ui.Run(() =>
            {
                ServiceAndAdvances("(1, 1, 600, 600)");
                SalesInvoice f = NewInvoice("Credit");
                Customer(f, 1);
                QuotationTests.AddItem(f, 3, "1");
                // Answering No leaves the advance unused and the invoice Open.
                Dialogs.Message("Do you want auto adjust", DialogResult.No);
                Save(f);
                Assert.Equal("Open", new DortalixDbEntities().tblInvoiceMasters.Single().ReceiveStatus);

                // The next bill on the form is a cash one: Acme's advance is none of its business.
                ComboBoxEdit lType = Ui.Ctl<ComboBoxEdit>(f, "cmbInvoiceType");
                // The type is switched on the same form and the box left, which brings up the
                // walk-in panel for a cash bill.
                lType.Text = "Cash";
                Ui.Leave(lType, Ui.Ctl<ComboBoxEdit>(f, "CmbBook"));
                Ui.Ctl<TextEdit>(f, "txtCustomerName").Text = "Walk-in";
                QuotationTests.AddItem(f, 1, "1");
                Save(f);
                Dialogs.AllAnswered();
                DortalixDbEntities db = new DortalixDbEntities();
                // The cash bill neither used Acme's 600 nor wrote an adjustment detail.
                Assert.Equal(600m, db.tblReceiptMasters.Single(r => r.ReceiptId == 1).ExcessAmount);
                Assert.Empty(db.tblReceiptDetails.Where(d => d.EntryModuleMode == "ExcessAmtAdjust"));
                // The cash receipt is numbered after the existing advance receipt 1, so it gets 2.
                Assert.Equal(2, db.tblReceiptMasters.Single(r => r.EntryModuleMode == "CashReceipt").ReceiptNumber);
            });
        }

        [Fact]
        public void QuotationBecomesAnInvoiceWithItsLines()
        {
            Ui.Run(() =>
            {
                QuotationTests.Masters();
                SavedQuotation();

                // Setting mQuotationId before the form is shown makes it load quotation 1. The
                // bill comes up as Credit, with the quotation number as its reference.
                SalesInvoice f = Ui.Show(new SalesInvoice { mQuotationId = 1 });
                Assert.Equal("Credit", Ui.Ctl<ComboBoxEdit>(f, "cmbInvoiceType").Text);
                Assert.Equal("QT-1", Ui.Ctl<TextEdit>(f, "txtReferenceNo").Text);
                // Per-quantity cells come from each quotation line (issue 11, fault 2).
                Assert.Equal(new[] { "100.00|100.00", "1000.00|1000.00" }, Ui.Ctl<DataGridView>(f, "DgvItemDetails").Rows.Cast<DataGridViewRow>()
                    .Select(r => S(r.Cells["IAmountPerQty"].Value, r.Cells["INetAmountPerQty"].Value)));
                // Saving needs no customer or item entry, because both come from the quotation.
                Save(f);
                Dialogs.AllAnswered();

                DortalixDbEntities db = new DortalixDbEntities();
                tblInvoiceMaster m = db.tblInvoiceMasters.Single();
                // The invoice links back through Ref_QuotationId, and the quotation is marked
                // Invoiced with the new invoice id.
                Assert.Equal("INV-1|1|1390|Acme Traders", S(m.InvoiceNo, m.Ref_QuotationId, m.BillAmount, m.CustomerName));
                Assert.Equal(new[] { "2|100", "1|1000" }, db.tblInvoiceDetails.OrderBy(d => d.SrNo).ToList().Select(d => S(d.Qty, d.ItemAmountPerQty)));
                tblQuotationMaster qm = db.tblQuotationMasters.Single();
                Assert.Equal("Invoiced|" + m.InvoiceId, S(qm.Status, qm.Ref_InvoiceId));
            });
        }

        [Fact]
        public void NextInvoiceOnTheFormIsNoLongerTiedToTheQuotation()
        {
            Ui.Run(() =>
            {
                QuotationTests.Masters();
                SavedQuotation();

                SalesInvoice f = Ui.Show(new SalesInvoice { mQuotationId = 1 });
                // This first save turns the quotation into invoice 1.
                Save(f);
                // The cleared form takes a fresh credit bill: one desk, 1000 plus 18%, which is
                // 1180.
                Customer(f, 1);
                QuotationTests.AddItem(f, 2, "1");
                Save(f);
                Dialogs.AllAnswered();
                DortalixDbEntities db = new DortalixDbEntities();
                // Only invoice 1 carries Ref_QuotationId 1. The second has 0, and the quotation
                // still points at invoice 1.
                Assert.Equal(new[] { "1|1390|1", "2|1180|0" }, db.tblInvoiceMasters.OrderBy(m => m.InvoiceId).ToList().Select(m => S(m.InvoiceId, m.BillAmount, m.Ref_QuotationId)));
                Assert.Equal(1, db.tblQuotationMasters.Single().Ref_InvoiceId);
                // The type box is enabled again for the next entry.
                Assert.True(Ui.Ctl<ComboBoxEdit>(f, "cmbInvoiceType").Enabled);
            });
        }

        [Fact]
        public void InvoiceFromAHandNumberedQuotationTakesTheInvoiceBooksNumber()
        {
            Ui.Run(() =>
            {
                QuotationTests.Masters();
                // Only the quotation book is switched to manual numbering; the invoice book stays
                // automatic.
                Ui.Sql("UPDATE SerialMst SET NumberMode = 'M' WHERE TransactionName = 'Quotation'");
                SavedQuotation("Q-77");

                SalesInvoice f = Ui.Show(new SalesInvoice { mQuotationId = 1 });
                Save(f);
                Dialogs.AllAnswered();
                tblInvoiceMaster m = new DortalixDbEntities().tblInvoiceMasters.Single();
                // The hand number Q-77 is not carried over. The invoice takes INV-1 from its own
                // book with series mode A, and the next number becomes INV-2.
                Assert.Equal("INV-1|1|A", S(m.InvoiceNo, m.InvoiceNumber, m.SeriesMode));
                Assert.Equal("INV-2", No(f).Text);
            });
        }

        [Fact]
        public void OpenInvoiceIsEditedButAReceivedOneIsRefused()
        {
            Ui.Run(() =>
            {
                QuotationTests.Masters();
                SavedCreditInvoice();
                // The invoice list passes the stored status (issue 11, fault 1).
                SalesInvoice f = Ui.Show(new SalesInvoice { PkVal = 1, mStatus = "Open" });
                Assert.Equal("INV-1", No(f).Text);
                Assert.Equal(2, Ui.Ctl<DataGridView>(f, "DgvItemDetails").Rows.Count);
                QuotationTests.AddItem(f, 1, "1");
                Save(f);
                Dialogs.AllAnswered();
                DortalixDbEntities db = new DortalixDbEntities();
                tblInvoiceMaster m = db.tblInvoiceMasters.Single();
                // With one more pen there are 3 pens, 300 plus 5%, which is 315. Adding the 1180
                // desk gives 1495, still Open and under the same number.
                Assert.Equal("INV-1|1495|Open", S(m.InvoiceNo, m.BillAmount, m.ReceiveStatus));
                Assert.Equal(3, db.tblInvoiceDetails.Count());

                // The invoice is marked received in the table and opened with that status, so the
                // form refuses the save with the registered message.
                Ui.Sql("UPDATE tblInvoiceMaster SET ReceiveStatus = 'Received'");
                SalesInvoice e = Ui.Show(new SalesInvoice { PkVal = 1, mStatus = "Received" });
                QuotationTests.AddItem(e, 1, "1");
                Dialogs.Message("Receipt made of this invoice", DialogResult.OK);
                Save(e);
                Dialogs.AllAnswered();
                // The refused save wrote nothing, so there are still three detail rows.
                Assert.Equal(3, new DortalixDbEntities().tblInvoiceDetails.Count());
                // What the customer owes follows the edited bill.
                Assert.Equal(1495m, m.DueAmount);
            });
        }

        [Fact]
        public void ManualNumberIsTypedCheckedAndSaved()
        {
            Ui.Run(() =>
            {
                QuotationTests.Masters();
                // Only the invoice book is manual, so the number box comes up empty.
                Ui.Sql("UPDATE SerialMst SET NumberMode = 'M' WHERE TransactionName = 'Invoice'");
                SalesInvoice f = NewInvoice("Credit");
                Assert.Equal("", No(f).Text);
                Customer(f, 1);
                QuotationTests.AddItem(f, 1, "1");
                Dialogs.Message("Kindly Enter a Quotation No.!", DialogResult.OK);
                Save(f);
                No(f).Text = "MAN-7";
                // Once a number is typed the save goes through and records series mode M.
                Save(f);
                tblInvoiceMaster m = new DortalixDbEntities().tblInvoiceMasters.Single();
                Assert.Equal("MAN-7|M", S(m.InvoiceNo, m.SeriesMode));

                // Typing the saved number again and leaving the box gives the duplicate warning
                // with no save at all.
                No(f).Text = "MAN-7";
                Dialogs.Message("Duplicate Invoice Number.", DialogResult.OK);
                Ui.Leave(No(f), Ui.Ctl<TextEdit>(f, "txtReferenceNo"));
                Dialogs.AllAnswered();
            });
        }

        [Fact]
        public void EntryIsRefusedWithoutTypeBookCustomerOrItems()
        {
            Ui.Run(() =>
            {
                QuotationTests.Masters();
                // With no default invoice book the form opens with neither type nor book, so each
                // check below can be reached in turn.
                Ui.Sql("UPDATE SerialMst SET IsDefault = 0 WHERE TransactionName = 'Invoice'");
                SalesInvoice f = Ui.Show(new SalesInvoice());
                // Each field is filled only after its check has refused a save, so the next check
                // is the one met.
                Dialogs.Message("Kindly Select a Invoice type.!", DialogResult.OK);
                Save(f);
                Ui.Ctl<ComboBoxEdit>(f, "cmbInvoiceType").Text = "Credit";
                Dialogs.Message("Kindly Select a Book.!", DialogResult.OK);
                Save(f);
                // Choosing a book numbers the entry INV-1.
                Ui.Ctl<ComboBoxEdit>(f, "CmbBook").SelectedIndex = 0;
                Assert.Equal("INV-1", No(f).Text);
                Dialogs.Message("Kindly select a customer name!", DialogResult.OK);
                Save(f);
                Customer(f, 1);
                Dialogs.Message("Kindly select an item.!", DialogResult.OK);
                Save(f);
                Dialogs.AllAnswered();
                // None of the refused saves wrote an invoice.
                Assert.Empty(new DortalixDbEntities().tblInvoiceMasters);
                // With no line added, clearing the amount and ticking the tax-inclusive box must
                // raise no error.
                Ui.Ctl<TextEdit>(f, "TxtItemAmount").Text = "";
                Ui.Ctl<CheckEdit>(f, "ChkAmountIncludeTax").Checked = true;
            });
        }

        [Fact]
        public void SavedInvoiceIsPreviewedWithAmountInWordsOrPrinted()
        {
            Ui.Run(() =>
            {
                QuotationTests.Masters();
                string lShown = null;
                // The viewer is caught when shown. Its title and report text are kept, and it is
                // closed so the test carries on.
                Dialogs.Form<ReportViewer>(v => { lShown = v.Text + "\n" + v.ReportViewer_Dx.Text; v.Close(); });
                SalesInvoice f = NewInvoice("Credit");
                Customer(f, 1);
                QuotationTests.AddItem(f, 1, "2");
                QuotationTests.AddItem(f, 2, "1");
                // With printing on, the save opens the preview as the settings stand.
                Save(f, true);
                Assert.Contains("Invoice Preview", lShown);
                Assert.Contains("Invoice No: INV-1", lShown);
                // This is 1390 in words.
                Assert.Contains("Rupees One Thousand Three Hundred Ninety Only", lShown);
                Assert.Matches(@"Desk .* 1000\.00", lShown);
                Assert.Matches(@"CGST 9 .* 90\.00", lShown);
                Assert.Matches(@"Total Amount .* 1390\.00", lShown);

                // With preview off, printing goes straight to a printer, and with none set the
                // form says so.
                Ui.SetSetting("EnablePrintPreViewInvoiceAfterSave", "0");
                SalesInvoice p = NewInvoice("Credit");
                Customer(p, 1);
                QuotationTests.AddItem(p, 1, "1");
                Dialogs.Message("Kindly check default printer not set.", DialogResult.OK);
                Save(p, true);

                // A template that is not there: the print says so.
                Ui.SetSetting("DefaultInvoiceTemplate", "Missing");
                SalesInvoice m = NewInvoice("Credit");
                Customer(m, 1);
                QuotationTests.AddItem(m, 1, "1");
                // The message names the missing template file.
                Dialogs.Message("Missing.frxr", DialogResult.OK);
                Save(m, true);
                Dialogs.AllAnswered();
            });
        }
        [Fact]
        public void ExtraLinesAreCountedOnceAfterDeleteSaveAndLoad()
        {
            Ui.Run(() =>
            {
                QuotationTests.Masters();
                SalesInvoice f = NewInvoice("Credit");
                Customer(f, 1);
                QuotationTests.AddItem(f, 1, "1");
                // One pen is 105, and the extra line adds 50 in the calculation grid.
                QuotationTests.AddExtraLine(f, 50);
                DataGridView g = Ui.Ctl<DataGridView>(f, "DgvCalculationDetail");
                // Row 2 of the calculation grid is the extra line, and Delete removes it after the
                // Yes answer.
                g.CurrentCell = g.Rows[2].Cells["LblName"];
                Dialogs.Message("Are You sure want to delete item ?", DialogResult.Yes);
                Ui.Raise(g, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                QuotationTests.AddItem(f, 1, "1");
                // The deleted 50 stays gone: two pens are 200 plus 10 VAT.
                Assert.Equal(210m, QuotationTests.Total(f));

                QuotationTests.AddExtraLine(f, 50);
                // Saved with two pens and the 50 line, the bill is 260.
                Save(f);
                Customer(f, 1);
                QuotationTests.AddItem(f, 1, "1");
                QuotationTests.AddItem(f, 1, "1");
                // The next entry starts without the saved extra line, so two pens again make 210.
                Assert.Equal(210m, QuotationTests.Total(f));

                SalesInvoice e = Ui.Show(new SalesInvoice { PkVal = 1, mStatus = "Open" });
                QuotationTests.AddItem(e, 1, "1");
                // Reopening loads the 50 once: three pens make 315, plus 50 gives 365.
                Assert.Equal(365m, QuotationTests.Total(e));
                Dialogs.AllAnswered();
            });
        }

        [Fact]
        public void ClearedBoxesWaitTheChosenTaxIsTakenAndAFailedSaveIsShown()
        {
            Ui.Run(() =>
            {
                QuotationTests.Masters();
                Ui.SetSetting("ApplyDiscountAfterTax", "1");
                SalesInvoice f = NewInvoice("Credit");
                Customer(f, 1);
                Ui.Ctl<SearchLookUpEdit>(f, "sledItemName").EditValue = 1;
                // Each box is cleared and then filled, so its handlers see an empty value before
                // the real one, and the amount must still work out.
                foreach (string[] b in new[] { new[] { "txtQty", "2" }, new[] { "txtRate", "100" }, new[] { "txtDiscountAmtBeforetax", "0" }, new[] { "txtDiscountPerBeforetax", "10" } })
                {
                    Ui.Ctl<TextEdit>(f, b[0]).Text = "";
                    Ui.Ctl<TextEdit>(f, b[0]).Text = b[1];
                }
                // 200 less 20, and the item's 5% on the 180.
                Assert.Equal("189", Ui.Ctl<TextEdit>(f, "TxtItemAmount").Text);
                // Moving focus to the Add button adds the line, and the pump lets the focus events
                // run.
                f.ActiveControl = Ui.Ctl<Button>(f, "BtnAdd");
                Ui.Pump();
                DataGridView g = Ui.Ctl<DataGridView>(f, "DgvCalculationDetail");
                // Taxes recalculated on a base: the tax rows, not Round Off.
                object lRoundOff = g.Rows[2].Cells["lblAmount"].Value;
                // With a base of 300 the 5% tax row becomes 15, while the round off keeps the
                // value read just before.
                Ui.Call(f, "RecalculateTaxesBeforeDiscountAmt", 300m);
                Assert.Equal(S(15m, lRoundOff), S(g.Rows[1].Cells["lblAmount"].Value, g.Rows[2].Cells["lblAmount"].Value));

                // A save that fails says why.
                Ui.Ctl<TextEdit>(f, "txtDueDays").Text = "";
                // An empty due days box cannot be parsed, so the save shows the format error text
                // and writes nothing.
                Dialogs.Message("Input string", DialogResult.OK);
                Save(f);
                Dialogs.AllAnswered();
                Assert.Empty(new DortalixDbEntities().tblInvoiceMasters);
                // As in the refusal test, these steps on an unsaved form must raise no error.
                Ui.Ctl<TextEdit>(f, "TxtItemAmount").Text = "";
                Ui.Ctl<CheckEdit>(f, "ChkAmountIncludeTax").Checked = true;
            });
        }

        [Fact]
        public void NumbersAndIdsPast32767AreAdjustedBookedAndOpened()
        {
            Ui.Run(() =>
            {
                // Acme gets two advances, 600 and 700.
                ServiceAndAdvances("(40000, 1, 600, 600), (40001, 1, 700, 700)");
                // This moves the receipt ids to 40001 and 40002, above Int16's 32767.
                Ui.Sql("UPDATE tblReceiptMaster SET ReceiptId = ReceiptId + 40000");
                // Invoice ids continue from 40001.
                Ui.Sql("INSERT INTO sqlite_sequence (name, seq) VALUES ('tblInvoiceMaster', 40000)");
                // The invoice book's counter is set to 40000, so the first number is INV-40000.
                Ui.Sql("UPDATE SerialMst SET Number = '40000' WHERE TransactionName = 'Invoice'");
                SalesInvoice f = NewInvoice("Credit");
                Customer(f, 1);
                QuotationTests.AddItem(f, 3, "1");
                Dialogs.Message("Do you want auto adjust", DialogResult.Yes);
                Save(f);
                ComboBoxEdit lType = Ui.Ctl<ComboBoxEdit>(f, "cmbInvoiceType");
                lType.Text = "Cash";
                Ui.Leave(lType, Ui.Ctl<ComboBoxEdit>(f, "CmbBook"));
                Ui.Ctl<TextEdit>(f, "txtCustomerName").Text = "Walk-in";
                QuotationTests.AddItem(f, 1, "1");
                Save(f);

                DortalixDbEntities db = new DortalixDbEntities();
                // The 1000 bill takes all 600 from receipt 40001, which leaves 400, and 400 of the
                // 700 from 40002, which leaves 0. The 105 cash bill gets its own receipt, 40003.
                Assert.Equal(new[] { "40001|40001|600|400", "40002|40001|400|0", "40003|40002|105|0" }, db.tblReceiptDetails.OrderBy(d => d.ReceiptDetailId).ToList()
                    .Select(d => S(d.ReceiptMasterId, d.InvoiceId, d.ReceiveAmount, d.BalanceAmount)));
                Assert.Equal(new[] { "INV-40000|Received|40002", "INV-40001|Received|40003" }, db.tblInvoiceMasters.OrderBy(m => m.InvoiceId).ToList()
                    .Select(m => S(m.InvoiceNo, m.ReceiveStatus, m.ReceiptId)));
                // The cash receipt is numbered after the highest existing number, 40001.
                Assert.Equal(40002, db.tblReceiptMasters.Single(r => r.ReceiptId == 40003).ReceiptNumber);

                // Opening by id 40001 loads INV-40000 with its one line.
                SalesInvoice e = Ui.Show(new SalesInvoice { PkVal = 40001 });
                Assert.Equal("INV-40000", No(e).Text);
                Assert.Equal(1, Ui.Ctl<DataGridView>(e, "DgvItemDetails").Rows.Count);
                Dialogs.AllAnswered();
            });
        }

        [Fact]
        public void LineInEditKeepsItsRowAfterADeleteAndEndsWithTheSave()
        {
            Ui.Run(() =>
            {
                QuotationTests.Masters();
                SalesInvoice f = NewInvoice("Credit");
                Customer(f, 1);
                QuotationTests.AddItem(f, 1, "1");
                QuotationTests.AddItem(f, 2, "1");
                DataGridView g = Ui.Ctl<DataGridView>(f, "DgvItemDetails");
                g.CurrentCell = g.Rows[1].Cells["IItemName"];
                // Double-clicking row 1 puts the desk line into edit.
                Ui.Raise(g, "OnCellDoubleClick", new DataGridViewCellEventArgs(1, 1));
                g.CurrentCell = g.Rows[0].Cells["IItemName"];
                Dialogs.Message("Are You sure want to delete item ?", DialogResult.Yes);
                // Deleting the pen in row 0 moves the desk up to row 0, and the edit must follow
                // it there.
                Ui.Raise(g, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                QuotationTests.AddItem(f, 2, "2");
                Assert.Equal(1, g.Rows.Count);
                // The add replaces the edited desk line with two desks, 2000 plus 18%, which is
                // 2360, in a single row.
                Assert.Equal(2360m, QuotationTests.Total(f));

                // Row 0 is put into edit again, and the save must end that edit.
                Ui.Raise(g, "OnCellDoubleClick", new DataGridViewCellEventArgs(1, 0));
                Save(f);
                QuotationTests.AddItem(f, 1, "1");
                // After the save a pen is a new line on a clean form, 105, not a change to the old
                // row.
                Assert.Equal(105m, QuotationTests.Total(f));
                Dialogs.AllAnswered();
            });
        }

        [Fact]
        public void CancellingTheFirstCustomerEntrySelectsNone()
        {
            Ui.Run(() =>
            {
                // No master data is seeded, so any typed name is a new customer.
                SalesInvoice f = NewInvoice("Credit");
                SearchLookUpEdit lCustomer = Ui.Ctl<SearchLookUpEdit>(f, "sledCustomerName");
                lCustomer.Focus();
                lCustomer.Text = "Zeta Ltd";
                // Typing an unknown name opens the customer entry form, which is closed without
                // saving.
                Dialogs.Form<CustomerEntry>(d => d.Close());
                Ui.Leave(lCustomer, Ui.Ctl<SearchLookUpEdit>(f, "sledSalesPerson"));
                // Since nothing was created, no customer is selected.
                Assert.Null(lCustomer.EditValue);
                Dialogs.AllAnswered();
            });
        }
    }
}
