/*
 * Tests the SalesQuotation form end to end, working it only through its named controls. Each test
 * seeds master rows with SQL, then reads back the calculation grid or the stored tables through
 * DortalixDbEntities. Every test body runs inside Ui.Run, and all but the cancelled-customer test
 * start from Masters. Expected message boxes and dialogs are registered on Dialogs before the
 * click, key press or focus change that should raise them, and most tests end with
 * Dialogs.AllAnswered. AddItem, AddExtraLine, Total and TaxRows reach the two grids the same way
 * in every test, so renaming a control or reordering the calculation rows affects them all at
 * once.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DortalixBillingDataModel;
using Xunit;

namespace BriraVex.Tests
{
    public class QuotationTests
    {
        /// <summary>Masters the quotation jobs use: a 5% tax, an 18% group of 9% + 9%, two items,
        /// a customer and a sales person.</summary>
        internal static void Masters()
        {
            // Tax 4 is the group: its MainTaxId is its own id, while the plain taxes carry 0, and
            // the next statement links it to members 2 and 3. This is why the 18% group appears as
            // separate CGST 9 and SGST 9 rows in every expected summary.
            Ui.Sql("INSERT INTO TaxesMst (TaxId, TaxName, TaxPer, MainTaxId) VALUES (1, 'VAT 5', 5, 0), (2, 'CGST 9', 9, 0), (3, 'SGST 9', 9, 0), (4, 'GST 18', 18, 4)");
            Ui.Sql("INSERT INTO TaxesGroupDetail (MainTaxId, ReferenceTaxId, SrNo) VALUES (4, 2, 1), (4, 3, 2)");
            // Both items have PriceIncludeTax '0', so 100 and 1000 are pre-tax prices. The Pen
            // takes the plain 5% tax and the Desk takes the 18% group.
            Ui.Sql("INSERT INTO ItemMst (ItemId, ItemName, Price, Unit, TaxId, ItemDescription, PriceIncludeTax) VALUES (1, 'Pen', 100, 'Nos', 1, 'Blue pen', '0'), (2, 'Desk', 1000, 'Nos', 4, 'Oak desk', '0')");
            Ui.Sql("INSERT INTO CustomerMst (CustomerId, CustomerName, Address, ContactNo) VALUES (1, 'Acme Traders', 'Main Road', '555')");
            Ui.Sql("INSERT INTO SalesPersonMst (SalesPersonId, SalesPersonName) VALUES (1, 'Ravi')");
        }

        /// <summary>
        /// Adds one item line. It sets the item and quantity, then moves focus from the quantity
        /// box onto BtnAdd instead of clicking it, and calls Ui.Pump before the caller reads the
        /// grids. The rate and tax are left as the form fills them from the item.
        /// </summary>
        internal static void AddItem(Form f, int itemId, string qty)
        {
            Ui.Ctl<SearchLookUpEdit>(f, "sledItemName").EditValue = itemId;
            Ui.Ctl<TextEdit>(f, "txtQty").Text = qty;
            // Focus goes to txtQty first so that the next move onto BtnAdd leaves the quantity
            // box, as a user tabbing out of it would.
            f.ActiveControl = Ui.Ctl<TextEdit>(f, "txtQty");
            f.ActiveControl = Ui.Ctl<Button>(f, "BtnAdd");
            Ui.Pump();
        }

        [Fact]
        public void NewQuotationIsSavedWithLinesAndTaxSummary()
        {
            Ui.Run(() =>
            {
                Masters();
                // A fresh form on an empty quotation table proposes QT-1.
                SalesQuotation f = Ui.Show(new SalesQuotation());
                Assert.Equal("QT-1", Ui.Ctl<TextEdit>(f, "txtQuotationNo").Text);
                Ui.Ctl<SearchLookUpEdit>(f, "sledCustomerName").EditValue = 1;
                Ui.Ctl<SearchLookUpEdit>(f, "sledSalesPerson").EditValue = 1;
                // The Pen line is 2 × 100 = 200 with VAT 5 = 10, and the Desk line is 1 × 1000
                // with the 18% group = 90 + 90. A sub total of 1200 plus 190 tax gives the 1390
                // bill.
                AddItem(f, 1, "2");
                AddItem(f, 2, "1");
                // Print after save is unchecked so the save opens no report viewer, since no
                // Dialogs handler here expects one.
                Ui.Ctl<CheckEdit>(f, "ChkPrintAfterSave").Checked = false;
                Ui.Ctl<SimpleButton>(f, "BtnSave").PerformClick();
                Dialogs.AllAnswered();

                DortalixDbEntities db = new DortalixDbEntities();
                tblQuotationMaster m = db.tblQuotationMasters.Single();
                Assert.Equal("QT-1", m.QuotationNo);
                Assert.Equal(1390m, m.BillAmount);
                Assert.Equal(2, db.tblQuotationDetails.Count(d => d.QuotationMasterId == m.QuotationId));
                // Rows are compared in TaxSummarySrNo order. The stored summary puts the group's
                // member taxes ahead of VAT 5 and ends with Round Off and Total Amount.
                var lSummary = db.tblQuotationTaxesSummaries.Where(s => s.QuotationMasterId == m.QuotationId).OrderBy(s => s.TaxSummarySrNo).Select(s => s.FieldName + "=" + s.FieldAmount).ToList();
                Assert.Equal(new[] { "Sub Total=1200", "CGST 9=90", "SGST 9=90", "VAT 5=10", "Round Off=0", "Total Amount=1390" }, lSummary);
            });
        }

        /// <summary>
        /// Creates and saves QT-1 with the same two lines as the first test (bill 1390) but with no
        /// sales person, then closes the form. Callers rely on it for a stored quotation with id 1
        /// and two detail rows.
        /// </summary>
        static SalesQuotation SavedQuotation()
        {
            SalesQuotation f = Ui.Show(new SalesQuotation());
            Ui.Ctl<SearchLookUpEdit>(f, "sledCustomerName").EditValue = 1;
            AddItem(f, 1, "2");
            AddItem(f, 2, "1");
            Ui.Ctl<CheckEdit>(f, "ChkPrintAfterSave").Checked = false;
            Ui.Ctl<SimpleButton>(f, "BtnSave").PerformClick();
            f.Close();
            return f;
        }

        /// <summary>
        /// Reads the amount in the last row of the calculation grid, which is Total Amount in every
        /// expected layout.
        /// </summary>
        internal static decimal Total(Form f)
        {
            DataGridView g = Ui.Ctl<DataGridView>(f, "DgvCalculationDetail");
            return Convert.ToDecimal(g.Rows[g.Rows.Count - 1].Cells["lblAmount"].Value);
        }

        /// <summary>
        /// Turns every calculation row into Name=amount with two decimals. Expected arrays
        /// therefore list Sub Total first and Round Off and Total Amount last.
        /// </summary>
        static string[] TaxRows(Form f)
        {
            DataGridView g = Ui.Ctl<DataGridView>(f, "DgvCalculationDetail");
            return g.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["LblName"].Value + "=" + Convert.ToDecimal(r.Cells["lblAmount"].Value).ToString("0.00")).ToArray();
        }

        [Fact]
        public void SavedQuotationOpensForEditingAndKeepsItsNumber()
        {
            Ui.Run(() =>
            {
                Masters();
                SavedQuotation();
                // PkVal and mStatus are set before Show, so the form loads quotation 1 for editing
                // instead of proposing a new number.
                SalesQuotation f = new SalesQuotation { PkVal = 1, mStatus = "Open" };
                Ui.Show(f);
                Assert.Equal("QT-1", Ui.Ctl<TextEdit>(f, "txtQuotationNo").Text);
                Assert.Equal(2, Ui.Ctl<DataGridView>(f, "DgvItemDetails").Rows.Count);
                // One more Pen adds 100 plus 5 VAT: 1300 + 15 + 180 = 1495. Saving keeps QT-1 and
                // leaves three detail rows.
                AddItem(f, 1, "1");
                Assert.Equal(1495m, Total(f));
                Ui.Ctl<CheckEdit>(f, "ChkPrintAfterSave").Checked = false;
                Ui.Ctl<SimpleButton>(f, "BtnSave").PerformClick();
                Dialogs.AllAnswered();
                DortalixDbEntities db = new DortalixDbEntities();
                Assert.Equal("QT-1", db.tblQuotationMasters.Single().QuotationNo);
                Assert.Equal(1495m, db.tblQuotationMasters.Single().BillAmount);
                Assert.Equal(3, db.tblQuotationDetails.Count());
            });
        }

        [Fact]
        public void EntryIsRefusedWithoutCustomerOrItemsOrOnceInvoiced()
        {
            Ui.Run(() =>
            {
                Masters();
                SavedQuotation();
                SalesQuotation f = Ui.Show(new SalesQuotation());
                // Each expected message is registered just before the save click that should show
                // it. The first is for a missing customer; the second, once a customer is set, is
                // for having no item lines.
                Dialogs.Message("Kindly select a customer name!", DialogResult.OK);
                Ui.Ctl<SimpleButton>(f, "BtnSave").PerformClick();
                Ui.Ctl<SearchLookUpEdit>(f, "sledCustomerName").EditValue = 1;
                Dialogs.Message("Kindly select an item.!", DialogResult.OK);
                Ui.Ctl<SimpleButton>(f, "BtnSave").PerformClick();

                // Opening the stored quotation with the Invoiced status must refuse the save. The
                // detail count stays at the 2 rows SavedQuotation wrote.
                Ui.Sql("UPDATE tblQuotationMaster SET Status = 'Invoiced'");
                SalesQuotation e = Ui.Show(new SalesQuotation { PkVal = 1, mStatus = "Invoiced" });
                Dialogs.Message("Already made invoice of this quotation", DialogResult.OK);
                Ui.Ctl<SimpleButton>(e, "BtnSave").PerformClick();
                Dialogs.AllAnswered();
                Assert.Equal(2, new DortalixDbEntities().tblQuotationDetails.Count());
            });
        }

        [Fact]
        public void NumbersFollowTheBookSeriesAndItsSettings()
        {
            Ui.Run(() =>
            {
                Masters();
                SavedQuotation();
                // One saved quotation moves the proposed number to QT-2.
                SalesQuotation f = Ui.Show(new SalesQuotation());
                TextEdit lNo = Ui.Ctl<TextEdit>(f, "txtQuotationNo");
                Assert.Equal("QT-2", lNo.Text);

                // The SerialNumberUpdater handler is registered before pBtnNumberSettings is
                // clicked. After the dialog saves, the open form shows the new prefix and number
                // at once.
                Dialogs.Form<SerialNumberUpdater>(d =>
                {
                    Ui.Ctl<TextEdit>(d, "txtPrefix").Text = "QQ";
                    Ui.Ctl<TextEdit>(d, "txtNumber").Text = "250";
                    Ui.Ctl<SimpleButton>(d, "BtnSave").PerformClick();
                });
                Ui.Ctl<Button>(f, "pBtnNumberSettings").PerformClick();
                Assert.Equal("QQ-250", lNo.Text);

                // Once number mode M is saved, the form leaves the number box empty for the user
                // to type.
                Dialogs.Form<SerialNumberUpdater>(d =>
                {
                    Ui.Ctl<ComboBoxEdit>(d, "cmbNumberMode").Text = "M";
                    Ui.Ctl<SimpleButton>(d, "BtnSave").PerformClick();
                });
                Ui.Ctl<Button>(f, "pBtnNumberSettings").PerformClick();
                Assert.Equal("", lNo.Text);

                // A typed number that already exists is caught when focus leaves the box for
                // txtReferenceNo.
                lNo.Text = "QT-1";
                Dialogs.Message("Duplicate Quotation Number.", DialogResult.OK);
                Ui.Leave(lNo, Ui.Ctl<TextEdit>(f, "txtReferenceNo"));
                Dialogs.AllAnswered();
            });
        }

        [Fact]
        public void MastersAreAddedFromTheEntryDialogsAndPickedAtOnce()
        {
            Ui.Run(() =>
            {
                Masters();
                SalesQuotation f = Ui.Show(new SalesQuotation());
                SearchLookUpEdit lCustomer = Ui.Ctl<SearchLookUpEdit>(f, "sledCustomerName");
                // Typing a name that matches no customer and leaving the lookup opens
                // CustomerEntry with that name filled in and locked.
                lCustomer.Focus();
                lCustomer.Text = "Zeta Ltd";
                Dialogs.Form<CustomerEntry>(d =>
                {
                    Assert.Equal("Zeta Ltd", d.txtCustomerName.Text);
                    Assert.True(d.txtCustomerName.ReadOnly);
                    Ui.Ctl<SimpleButton>(d, "BtnSave").PerformClick();
                });
                // Saving the dialog creates customer 2, and the lookup selects it with no further
                // input.
                Ui.Leave(lCustomer, Ui.Ctl<TextEdit>(f, "txtReferenceNo"));
                Assert.Equal(2, Convert.ToInt32(lCustomer.EditValue));
                Assert.Equal("Zeta Ltd", lCustomer.Text);

                // pBtnNewCustomer opens an empty CustomerEntry. Saving it blank shows the warning
                // and keeps the dialog visible, so it is closed by hand and no customer is added.
                Dialogs.Form<CustomerEntry>(d =>
                {
                    Dialogs.Message("Kindly enter customer name.!", DialogResult.OK);
                    Ui.Ctl<SimpleButton>(d, "BtnSave").PerformClick();
                    Assert.True(d.Visible);
                    d.Close();
                });
                Ui.Ctl<Button>(f, "pBtnNewCustomer").PerformClick();
                Assert.Equal(2, new DortalixDbEntities().CustomerMsts.Count());

                Dialogs.Form<SalesPersonEntry>(d =>
                {
                    Ui.Ctl<TextEdit>(d, "txtSalesPersonName").Text = "Meena";
                    Ui.Ctl<SimpleButton>(d, "BtnSave").PerformClick();
                });
                // The new sales person gets id 2. The assert on the lookup's text shows its list
                // already holds the new row.
                Ui.Ctl<Button>(f, "pBtnNewSalesPerson").PerformClick();
                Ui.Ctl<SearchLookUpEdit>(f, "sledSalesPerson").EditValue = 2;
                Assert.Equal("Meena", Ui.Ctl<SearchLookUpEdit>(f, "sledSalesPerson").Text);

                Dialogs.Form<ItemEntry>(d =>
                {
                    Ui.Ctl<TextEdit>(d, "txtItemName").Text = "Lamp";
                    Ui.Ctl<TextEdit>(d, "txtPrice").Text = "200";
                    Ui.Ctl<SimpleButton>(d, "BtnSave").PerformClick();
                });
                // F12 on the item lookup opens ItemEntry. The saved Lamp becomes item 3, and
                // selecting it fills the rate with its price of 200.
                Ui.Raise(Ui.Ctl<SearchLookUpEdit>(f, "sledItemName"), "OnKeyDown", new KeyEventArgs(Keys.F12));
                Ui.Ctl<SearchLookUpEdit>(f, "sledItemName").EditValue = 3;
                Assert.Equal("200", Ui.Ctl<TextEdit>(f, "txtRate").Text);

                // The new tax is a group of the first two entries in the list, which the expected
                // rows show are VAT 5 and CGST 9. It becomes tax 5.
                Dialogs.Form<TaxEntry>(d =>
                {
                    Ui.Ctl<TextEdit>(d, "txtTaxName").Text = "GST 10";
                    CheckedListBox lMembers = Ui.Ctl<CheckedListBox>(d, "chklstGroupTaxes");
                    lMembers.SetItemChecked(0, true);
                    lMembers.SetItemChecked(1, true);
                    Ui.Ctl<SimpleButton>(d, "BtnSave").PerformClick();
                });
                Ui.Raise(Ui.Ctl<LookUpEdit>(f, "ledTaxName"), "OnKeyDown", new KeyEventArgs(Keys.F12));
                Ui.Ctl<LookUpEdit>(f, "ledTaxName").EditValue = 5;
                // The Lamp's 200 under group 5 splits into VAT 5 = 10 and CGST 9 = 18, giving 228
                // with no round-off.
                f.ActiveControl = Ui.Ctl<Button>(f, "BtnAdd");
                Ui.Pump();
                Assert.Equal(new[] { "Sub Total=200.00", "VAT 5=10.00", "CGST 9=18.00", "Round Off=0.00", "Total Amount=228.00" }, TaxRows(f));
                Dialogs.AllAnswered();
            });
        }

        [Fact]
        public void SavedQuotationIsPreviewedOrPrinted()
        {
            Ui.Run(() =>
            {
                Masters();
                // The ReportViewer handler copies the viewer's text and closes it.
                // ChkPrintAfterSave keeps its default here, so the save opens the viewer.
                string lShown = null;
                Dialogs.Form<BriraVex.Forms.ReportViewer>(v => { lShown = v.ReportViewer_Dx.Text; v.Close(); });
                SalesQuotation f = Ui.Show(new SalesQuotation());
                Ui.Ctl<SearchLookUpEdit>(f, "sledCustomerName").EditValue = 1;
                AddItem(f, 1, "2");
                Ui.Ctl<SimpleButton>(f, "BtnSave").PerformClick();
                // Two Pens at 100 plus 10 VAT gives 210, which the report also shows in words.
                Assert.Contains("QT-1", lShown);
                Assert.Contains("Rupees Two Hundred Ten Only", lShown);
                Assert.Matches(@"Pen .* 200\.00", lShown);
                Assert.Matches(@"VAT 5 .* 10\.00", lShown);
                Assert.Matches(@"Total Amount .* 210\.00", lShown);

                // With this setting at 0, the next form's save goes to the printer instead of a
                // preview, and the expected message is the one about the default printer.
                Ui.SetSetting("EnablePrintPreViewQuotatonAfterSave", "0");
                SalesQuotation p = Ui.Show(new SalesQuotation());
                Ui.Ctl<SearchLookUpEdit>(p, "sledCustomerName").EditValue = 1;
                AddItem(p, 1, "1");
                Dialogs.Message("Kindly check default printer not set.", DialogResult.OK);
                Ui.Ctl<SimpleButton>(p, "BtnSave").PerformClick();
                Dialogs.AllAnswered();
            });
        }

        [Fact]
        public void SettingsDecideRoundOffAndItemDiscount()
        {
            Ui.Run(() =>
            {
                Masters();
                // 10.55 with 5% VAT is 0.5275, shown as 0.53. Then 10.55 + 0.53 = 11.08, and a
                // round-off of -0.08 brings the total to 11.00.
                Ui.Sql("UPDATE ItemMst SET Price = 10.55 WHERE ItemId = 1");
                SalesQuotation f = Ui.Show(new SalesQuotation());
                AddItem(f, 1, "1");
                Assert.Equal(new[] { "Sub Total=10.55", "VAT 5=0.53", "Round Off=-0.08", "Total Amount=11.00" }, TaxRows(f));
                Assert.True(Ui.Ctl<TextEdit>(f, "txtDiscountPerBeforetax").Enabled);

                // These settings change before a second form is shown, and that form g is the one
                // checked. With no round-off the total stays at 11.08. Discount on the total
                // amount disables the per-item discount box and hides its grid column.
                Ui.SetSetting("EnableRoundOff", "0");
                Ui.SetSetting("ApplyDiscountPerItem", "0");
                Ui.SetSetting("ApplyDiscountTotalAmount", "1");
                SalesQuotation g = Ui.Show(new SalesQuotation());
                AddItem(g, 1, "1");
                Assert.Equal(11.08m, Total(g));
                Assert.False(Ui.Ctl<TextEdit>(g, "txtDiscountPerBeforetax").Enabled);
                Assert.False(Ui.Ctl<DataGridView>(g, "DgvItemDetails").Columns["IDiscountBeforeTaxPer"].Visible);
            });
        }

        [Fact]
        public void ItemAmountTakesTheDiscountAndTaxIncludedPrice()
        {
            Ui.Run(() =>
            {
                Masters();
                // 2 × 50 = 100, less 10%, gives the 90 item amount before the line is added.
                Ui.Sql("UPDATE ItemMst SET Price = 50 WHERE ItemId = 1");
                SalesQuotation f = Ui.Show(new SalesQuotation());
                Ui.Ctl<SearchLookUpEdit>(f, "sledItemName").EditValue = 1;
                Ui.Ctl<TextEdit>(f, "txtQty").Text = "2";
                Ui.Ctl<TextEdit>(f, "txtDiscountPerBeforetax").Text = "10";
                Assert.Equal("90", Ui.Ctl<TextEdit>(f, "TxtItemAmount").Text);
                // VAT on 90 is 4.50, and 94.50 is rounded to 94.00 with a -0.50 round-off.
                f.ActiveControl = Ui.Ctl<Button>(f, "BtnAdd");
                Ui.Pump();
                Assert.Equal(new[] { "Sub Total=90.00", "VAT 5=4.50", "Round Off=-0.50", "Total Amount=94.00" }, TaxRows(f));

                // The Desk is changed after the form is open, so the asserts rely on the item
                // being read when it is selected. A tax-included 1180 under the 18% group leaves
                // 1180 / 1.18 = 1000, held in TxtItemAmount.Tag.
                Ui.Sql("UPDATE ItemMst SET Price = 1180, PriceIncludeTax = '1', TaxId = 4 WHERE ItemId = 2");
                Ui.Ctl<SearchLookUpEdit>(f, "sledItemName").EditValue = 2;
                Assert.True(Ui.Ctl<CheckEdit>(f, "ChkAmountIncludeTax").Checked);
                Assert.Equal(1000m, Convert.ToDecimal(Ui.Ctl<TextEdit>(f, "TxtItemAmount").Tag));
            });
        }

        /// <summary>
        /// Adds a calculation row named Freight by raising OnClick on the BtnAddExtraLine panel. It
        /// then fills the row and raises OnCellEndEdit as the grid would after a user edit.
        /// </summary>
        internal static void AddExtraLine(Form f, decimal amount)
        {
            Ui.Raise(Ui.Ctl<Panel>(f, "BtnAddExtraLine"), "OnClick", EventArgs.Empty);
            DataGridView g = Ui.Ctl<DataGridView>(f, "DgvCalculationDetail");
            // The new row sits third from the end, just above Round Off and Total Amount.
            int i = g.Rows.Count - 3;
            g.Rows[i].Cells["LblName"].Value = "Freight";
            g.Rows[i].Cells["lblAmount"].Value = amount;
            // Setting cell values in code raises no end-edit event. The event is therefore raised
            // by hand, for column 2 of row i, so the form reacts to the new amount.
            Ui.Raise(g, "OnCellEndEdit", new DataGridViewCellEventArgs(2, i));
        }

        [Fact]
        public void ExtraLinesAddToTheTotalAndTaxesAreNotCountedTwice()
        {
            Ui.Run(() =>
            {
                Masters();
                SalesQuotation f = Ui.Show(new SalesQuotation());
                Ui.Ctl<SearchLookUpEdit>(f, "sledCustomerName").EditValue = 1;
                // One Pen at 105 plus 50 Freight gives 155.
                AddItem(f, 1, "1");
                AddExtraLine(f, 50);
                Assert.Equal(155m, Total(f));
                // A second Pen recomputes VAT on the new 200 sub total as 10 instead of adding to
                // the old row, and Freight stays: 200 + 10 + 50 = 260.
                AddItem(f, 1, "1");
                Assert.Equal(new[] { "Sub Total=200.00", "VAT 5=10.00", "Freight=50.00", "Round Off=0.00", "Total Amount=260.00" }, TaxRows(f));

                DataGridView g = Ui.Ctl<DataGridView>(f, "DgvCalculationDetail");
                // Row 2 is Freight, after Sub Total and VAT 5. Delete, with the confirmation
                // answered Yes, removes it, so the next Pen brings 300 + 15 = 315.
                g.CurrentCell = g.Rows[2].Cells["LblName"];
                Dialogs.Message("Are You sure want to delete item ?", DialogResult.Yes);
                Ui.Raise(g, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                AddItem(f, 1, "1");
                Assert.Equal(315m, Total(f));

                // After the save, which includes the re-added Freight, the form starts a clean
                // entry. Two Pens then give 210 with no Freight carried over.
                AddExtraLine(f, 50);
                Ui.Ctl<CheckEdit>(f, "ChkPrintAfterSave").Checked = false;
                Ui.Ctl<SimpleButton>(f, "BtnSave").PerformClick();
                AddItem(f, 1, "1");
                AddItem(f, 1, "1");
                Assert.Equal(210m, Total(f));

                // Reopening quotation 1 restores the saved Freight row. Three saved Pens plus one
                // more give 400, VAT 20 and 470.
                SalesQuotation e = Ui.Show(new SalesQuotation { PkVal = 1, mStatus = "Open" });
                AddItem(e, 1, "1");
                Assert.Equal(new[] { "Sub Total=400.00", "VAT 5=20.00", "Freight=50.00", "Round Off=0.00", "Total Amount=470.00" }, TaxRows(e));
                Dialogs.AllAnswered();
            });
        }

        [Fact]
        public void TypedExtraAmountCountsAndATypedCustomerIsNotOfferedAgain()
        {
            Ui.Run(() =>
            {
                Masters();
                // Round-off is off so the typed amount reaches the total unrounded.
                Ui.SetSetting("EnableRoundOff", "0");
                SalesQuotation f = Ui.Show(new SalesQuotation());
                AddItem(f, 1, "1");
                Ui.Raise(Ui.Ctl<Panel>(f, "BtnAddExtraLine"), "OnClick", EventArgs.Empty);
                DataGridView g = Ui.Ctl<DataGridView>(f, "DgvCalculationDetail");
                // Here the amount is typed through the grid's editing control instead of being set
                // in code: 105 + 275.50 = 380.50.
                g.CurrentCell = g.Rows[g.Rows.Count - 3].Cells["lblAmount"];
                g.BeginEdit(true);
                g.EditingControl.Text = "275.50";
                g.EndEdit();
                Assert.Equal(380.50m, Total(f));

                SearchLookUpEdit lCustomer = Ui.Ctl<SearchLookUpEdit>(f, "sledCustomerName");
                TextEdit lReference = Ui.Ctl<TextEdit>(f, "txtReferenceNo");
                lCustomer.Focus();
                lCustomer.Text = "Zeta Ltd";
                // Only one CustomerEntry handler is registered, yet focus leaves the customer
                // lookup twice, once before and once after the save. The second leave, with Zeta
                // Ltd now a customer, must open no dialog.
                Dialogs.Form<CustomerEntry>(d => Ui.Ctl<SimpleButton>(d, "BtnSave").PerformClick());
                Ui.Leave(lCustomer, lReference);
                Ui.Ctl<CheckEdit>(f, "ChkPrintAfterSave").Checked = false;
                Ui.Ctl<SimpleButton>(f, "BtnSave").PerformClick();
                Ui.Leave(lCustomer, lReference);
                Dialogs.AllAnswered();

                lCustomer.Focus();
                // Closing the entry for an unknown name without saving leaves no customer
                // selected. The count stays at two: Acme Traders and Zeta Ltd.
                lCustomer.Text = "Nobody";
                Dialogs.Form<CustomerEntry>(d => d.Close());
                Ui.Leave(lCustomer, lReference);
                Assert.Null(lCustomer.EditValue);
                Assert.Equal(2, new DortalixDbEntities().CustomerMsts.Count());
                Dialogs.AllAnswered();
            });
        }

        [Fact]
        public void CancellingTheFirstCustomerEntrySelectsNone()
        {
            Ui.Run(() =>
            {
                // Masters is not called, so the typed name is offered when no customer rows were
                // seeded.
                SalesQuotation f = Ui.Show(new SalesQuotation());
                SearchLookUpEdit lCustomer = Ui.Ctl<SearchLookUpEdit>(f, "sledCustomerName");
                lCustomer.Focus();
                lCustomer.Text = "Zeta Ltd";
                Dialogs.Form<CustomerEntry>(d => d.Close());
                Ui.Leave(lCustomer, Ui.Ctl<SearchLookUpEdit>(f, "sledSalesPerson"));
                Assert.Null(lCustomer.EditValue);
                Dialogs.AllAnswered();
            });
        }

        [Fact]
        public void TaxRowsAreRecalculatedAndRoundOffKept()
        {
            Ui.Run(() =>
            {
                Masters();
                Ui.Sql("UPDATE ItemMst SET Price = 10.55 WHERE ItemId = 1");
                SalesQuotation f = Ui.Show(new SalesQuotation());
                AddItem(f, 1, "1");
                AddExtraLine(f, 50);
                // Ui.Call invokes RecalculateTaxesBeforeDiscountAmt with 200, and VAT 5 becomes 5%
                // of it, 10.00. Sub Total, Freight and the -0.08 round-off stay as they were.
                // Total Amount keeps 61.00, which is 10.55 + 0.53 + 50 - 0.08 from before the
                // call.
                Ui.Call(f, "RecalculateTaxesBeforeDiscountAmt", 200m);
                Assert.Equal(new[] { "Sub Total=10.55", "VAT 5=10.00", "Freight=50.00", "Round Off=-0.08", "Total Amount=61.00" }, TaxRows(f));
            });
        }

        [Fact]
        public void ClearedEntryBoxesWaitForANumber()
        {
            Ui.Run(() =>
            {
                Masters();
                // With discount after tax, the item amount includes the tax, so one Pen shows 100
                // + 5 = 105.
                Ui.SetSetting("ApplyDiscountAfterTax", "1");
                SalesQuotation f = Ui.Show(new SalesQuotation());
                Ui.Ctl<SearchLookUpEdit>(f, "sledItemName").EditValue = 1;
                // Each box is blanked and then refilled. The blank state must not stop the form,
                // and the restored values must bring back the same 105.
                foreach (string lName in new[] { "txtQty", "txtRate", "txtDiscountPerBeforetax", "txtDiscountAmtBeforetax" })
                {
                    TextEdit lBox = Ui.Ctl<TextEdit>(f, lName);
                    string lOld = lBox.Text;
                    lBox.Text = "";
                    lBox.Text = lOld;
                }
                Assert.Equal("105", Ui.Ctl<TextEdit>(f, "TxtItemAmount").Text);
                // 200 less 20, and the item's 5% on the 180.
                Ui.Ctl<TextEdit>(f, "txtQty").Text = "2";
                Ui.Ctl<TextEdit>(f, "txtDiscountPerBeforetax").Text = "10";
                Assert.Equal("189", Ui.Ctl<TextEdit>(f, "TxtItemAmount").Text);
                // These last steps have no assert; they only need to run with an empty item amount
                // and the include-tax box checked.
                Ui.Ctl<TextEdit>(f, "TxtItemAmount").Text = "";
                Ui.Ctl<CheckEdit>(f, "ChkAmountIncludeTax").Checked = true;
            });
        }

        [Fact]
        public void LineInEditKeepsItsRowAfterADeleteAndEndsWithTheSave()
        {
            Ui.Run(() =>
            {
                Masters();
                SalesQuotation f = Ui.Show(new SalesQuotation());
                Ui.Ctl<SearchLookUpEdit>(f, "sledCustomerName").EditValue = 1;
                AddItem(f, 1, "1");
                AddItem(f, 2, "1");
                DataGridView g = Ui.Ctl<DataGridView>(f, "DgvItemDetails");
                // Double-clicking row 1 loads the Desk line for editing. Deleting row 0, the Pen,
                // then moves the Desk up to index 0.
                g.CurrentCell = g.Rows[1].Cells["IItemName"];
                Ui.Raise(g, "OnCellDoubleClick", new DataGridViewCellEventArgs(1, 1));
                g.CurrentCell = g.Rows[0].Cells["IItemName"];
                Dialogs.Message("Are You sure want to delete item ?", DialogResult.Yes);
                Ui.Raise(g, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                // Desk × 2 replaces the edited line instead of adding one, leaving one row: 2000 +
                // 360 GST = 2360.
                AddItem(f, 2, "2");
                Assert.Equal(1, g.Rows.Count);
                Assert.Equal(2360m, Total(f));

                // The line put in edit here is ended by the save, so the next Pen is added as a
                // new entry worth 105.
                Ui.Raise(g, "OnCellDoubleClick", new DataGridViewCellEventArgs(1, 0));
                Ui.Ctl<CheckEdit>(f, "ChkPrintAfterSave").Checked = false;
                Ui.Ctl<SimpleButton>(f, "BtnSave").PerformClick();
                AddItem(f, 1, "1");
                Assert.Equal(105m, Total(f));
                Dialogs.AllAnswered();
            });
        }

        [Fact]
        public void FailedSaveIsShownAndKeepsTheEntry()
        {
            Ui.Run(() =>
            {
                Masters();
                SavedQuotation();
                // This SQLite trigger makes every insert into tblQuotationTaxesSummary fail with
                // the message disk full.
                Ui.Sql("CREATE TRIGGER lFail BEFORE INSERT ON tblQuotationTaxesSummary BEGIN SELECT RAISE(ABORT, 'disk full'); END");
                // Id 1 edits the stored quotation and 0 starts a new one. In both cases the error
                // is shown and the grid keeps its lines: two loaded plus one added, or the single
                // added line.
                foreach (int lPk in new[] { 1, 0 })
                {
                    SalesQuotation f = Ui.Show(new SalesQuotation { PkVal = lPk, mStatus = "Open" });
                    Ui.Ctl<SearchLookUpEdit>(f, "sledCustomerName").EditValue = 1;
                    AddItem(f, 1, "2");
                    Dialogs.Message("disk full", DialogResult.OK);
                    Ui.Ctl<SimpleButton>(f, "BtnSave").PerformClick();
                    Assert.Equal(lPk == 1 ? 3 : 1, Ui.Ctl<DataGridView>(f, "DgvItemDetails").Rows.Count);
                }
                Dialogs.AllAnswered();
                // Only SavedQuotation's two detail rows remain, so neither failed save left detail
                // rows behind. The COUNT comes back as a long.
                Assert.Equal(2L, Ui.Sql("SELECT COUNT(*) FROM tblQuotationDetail"));
            });
        }

        [Fact]
        public void UntaxedItemAndLargeIdsAreSavedAndReopened()
        {
            Ui.Run(() =>
            {
                Masters();
                // 40000 is above Int16.MaxValue (32767). The customer, sales person, tax and one
                // item all get that id.
                Ui.Sql("INSERT INTO CustomerMst (CustomerId, CustomerName) VALUES (40000, 'Big Co')");
                Ui.Sql("INSERT INTO SalesPersonMst (SalesPersonId, SalesPersonName) VALUES (40000, 'Asha')");
                Ui.Sql("INSERT INTO TaxesMst (TaxId, TaxName, TaxPer, MainTaxId) VALUES (40000, 'VAT 5', 5, 0)");
                Ui.Sql("UPDATE ItemMst SET TaxId = 40000 WHERE ItemId = 1");
                // Chalk has no tax (TaxId NULL), while the Pen now uses tax 40000.
                Ui.Sql("INSERT INTO ItemMst (ItemId, ItemName, Price, Unit, TaxId, ItemDescription, PriceIncludeTax) VALUES (40000, 'Chalk', 10, 'Box', NULL, 'White', '0')");
                SalesQuotation f = Ui.Show(new SalesQuotation());
                Ui.Ctl<SearchLookUpEdit>(f, "sledCustomerName").EditValue = 40000;
                Ui.Ctl<SearchLookUpEdit>(f, "sledSalesPerson").EditValue = 40000;
                // With sales person 40000 selected, pBtnNewSalesPerson opens SalesPersonEntry on
                // that record rather than a blank one.
                Dialogs.Form<SalesPersonEntry>(d => { Assert.Equal(40000, d.PkVal); d.Close(); });
                Ui.Ctl<Button>(f, "pBtnNewSalesPerson").PerformClick();
                // Untaxed Chalk at 3 × 10 gives 30, and the Pen's 100, marked as tax-included,
                // adds 100, for 130.
                AddItem(f, 40000, "3");
                Ui.Ctl<SearchLookUpEdit>(f, "sledItemName").EditValue = 1;
                Ui.Ctl<CheckEdit>(f, "ChkAmountIncludeTax").Checked = true;
                f.ActiveControl = Ui.Ctl<Button>(f, "BtnAdd");
                Ui.Pump();
                Assert.Equal(130m, Total(f));
                Ui.Ctl<CheckEdit>(f, "ChkPrintAfterSave").Checked = false;
                Ui.Ctl<SimpleButton>(f, "BtnSave").PerformClick();

                // Reopening and saving again must keep both lines and the 130 total.
                SalesQuotation e = Ui.Show(new SalesQuotation { PkVal = 1, mStatus = "Open" });
                Assert.Equal(2, Ui.Ctl<DataGridView>(e, "DgvItemDetails").Rows.Count);
                Assert.Equal(130m, Total(e));
                Ui.Ctl<CheckEdit>(e, "ChkPrintAfterSave").Checked = false;
                Ui.Ctl<SimpleButton>(e, "BtnSave").PerformClick();
                Dialogs.AllAnswered();
                DortalixDbEntities db = new DortalixDbEntities();
                tblQuotationMaster m = db.tblQuotationMasters.Single();
                // Both large ids are stored unchanged, and the untaxed Chalk line is saved with
                // tax id 0.
                Assert.Equal("40000/40000", m.CustomerId + "/" + m.SalePersonId);
                Assert.Equal(new[] { "40000:0", "1:40000" }, db.tblQuotationDetails.OrderBy(d => d.SrNo).Select(d => d.ItemId + ":" + d.TaxId).ToArray());
            });
        }
    }
}
