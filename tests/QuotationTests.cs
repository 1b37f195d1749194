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
            Ui.Sql("INSERT INTO TaxesMst (TaxId, TaxName, TaxPer, MainTaxId) VALUES (1, 'VAT 5', 5, 0), (2, 'CGST 9', 9, 0), (3, 'SGST 9', 9, 0), (4, 'GST 18', 18, 4)");
            Ui.Sql("INSERT INTO TaxesGroupDetail (MainTaxId, ReferenceTaxId, SrNo) VALUES (4, 2, 1), (4, 3, 2)");
            Ui.Sql("INSERT INTO ItemMst (ItemId, ItemName, Price, Unit, TaxId, ItemDescription, PriceIncludeTax) VALUES (1, 'Pen', 100, 'Nos', 1, 'Blue pen', '0'), (2, 'Desk', 1000, 'Nos', 4, 'Oak desk', '0')");
            Ui.Sql("INSERT INTO CustomerMst (CustomerId, CustomerName, Address, ContactNo) VALUES (1, 'Acme Traders', 'Main Road', '555')");
            Ui.Sql("INSERT INTO SalesPersonMst (SalesPersonId, SalesPersonName) VALUES (1, 'Ravi')");
        }

        internal static void AddItem(Form f, int itemId, string qty)
        {
            Ui.Ctl<SearchLookUpEdit>(f, "sledItemName").EditValue = itemId;
            Ui.Ctl<TextEdit>(f, "txtQty").Text = qty;
            f.ActiveControl = Ui.Ctl<Button>(f, "BtnAdd");
            Ui.Pump();
        }

        [Fact]
        public void NewQuotationIsSavedWithLinesAndTaxSummary()
        {
            Ui.Run(() =>
            {
                Masters();
                SalesQuotation f = Ui.Show(new SalesQuotation());
                Assert.Equal("QT-1", Ui.Ctl<TextEdit>(f, "txtQuotationNo").Text);
                Ui.Ctl<SearchLookUpEdit>(f, "sledCustomerName").EditValue = 1;
                Ui.Ctl<SearchLookUpEdit>(f, "sledSalesPerson").EditValue = 1;
                AddItem(f, 1, "2");
                AddItem(f, 2, "1");
                Ui.Ctl<CheckEdit>(f, "ChkPrintAfterSave").Checked = false;
                Ui.Ctl<SimpleButton>(f, "BtnSave").PerformClick();
                Dialogs.AllAnswered();

                DortalixDbEntities db = new DortalixDbEntities();
                tblQuotationMaster m = db.tblQuotationMasters.Single();
                Assert.Equal("QT-1", m.QuotationNo);
                Assert.Equal(1390m, m.BillAmount);
                Assert.Equal(2, db.tblQuotationDetails.Count(d => d.QuotationMasterId == m.QuotationId));
                var lSummary = db.tblQuotationTaxesSummaries.Where(s => s.QuotationMasterId == m.QuotationId).OrderBy(s => s.TaxSummarySrNo).Select(s => s.FieldName + "=" + s.FieldAmount).ToList();
                Assert.Equal(new[] { "Sub Total=1200", "CGST 9=90", "SGST 9=90", "VAT 5=10", "Round Off=0", "Total Amount=1390" }, lSummary);
            });
        }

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

        static decimal Total(Form f)
        {
            DataGridView g = Ui.Ctl<DataGridView>(f, "DgvCalculationDetail");
            return Convert.ToDecimal(g.Rows[g.Rows.Count - 1].Cells["lblAmount"].Value);
        }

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
                SalesQuotation f = new SalesQuotation { PkVal = 1, mStatus = "Open" };
                Ui.Show(f);
                Assert.Equal("QT-1", Ui.Ctl<TextEdit>(f, "txtQuotationNo").Text);
                Assert.Equal(2, Ui.Ctl<DataGridView>(f, "DgvItemDetails").Rows.Count);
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
                Dialogs.Message("Kindly select a customer name!", DialogResult.OK);
                Ui.Ctl<SimpleButton>(f, "BtnSave").PerformClick();
                Ui.Ctl<SearchLookUpEdit>(f, "sledCustomerName").EditValue = 1;
                Dialogs.Message("Kindly select an item.!", DialogResult.OK);
                Ui.Ctl<SimpleButton>(f, "BtnSave").PerformClick();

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
                SalesQuotation f = Ui.Show(new SalesQuotation());
                TextEdit lNo = Ui.Ctl<TextEdit>(f, "txtQuotationNo");
                Assert.Equal("QT-2", lNo.Text);

                Dialogs.Form<SerialNumberUpdater>(d =>
                {
                    Ui.Ctl<TextEdit>(d, "txtPrefix").Text = "QQ";
                    Ui.Ctl<TextEdit>(d, "txtNumber").Text = "250";
                    Ui.Ctl<SimpleButton>(d, "BtnSave").PerformClick();
                });
                Ui.Ctl<Button>(f, "pBtnNumberSettings").PerformClick();
                Assert.Equal("QQ-250", lNo.Text);

                Dialogs.Form<SerialNumberUpdater>(d =>
                {
                    Ui.Ctl<ComboBoxEdit>(d, "cmbNumberMode").Text = "M";
                    Ui.Ctl<SimpleButton>(d, "BtnSave").PerformClick();
                });
                Ui.Ctl<Button>(f, "pBtnNumberSettings").PerformClick();
                Assert.Equal("", lNo.Text);

                lNo.Text = "QT-1";
                Dialogs.Message("Duplicate Quotation Number.", DialogResult.OK);
                Ui.Leave(lNo, Ui.Ctl<TextEdit>(f, "txtReferenceNo"));
                Dialogs.AllAnswered();
            });
        }
    }
}
