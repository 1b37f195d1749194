/*
 * Fills the sales invoice form from stored data and from application settings.
 * FillControlsFromQuotation copies one quotation into the form: its header fields, the discount
 * flags, each detail line into DgvItemDetails and each tax summary row into DgvCalculationDetail.
 * SetControls prepares the form itself: the heading, default dates, the lookup lists, the discount
 * flags and note texts from settings, the list of books and the print-after-save box. Both methods
 * write the same fields (isDiscountItemLevel and the other discount flags) and apply the same
 * layout rule, so whichever runs later decides the flags. Both methods only hide or disable
 * discount columns and never show them again, apart from the two before-tax text boxes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DortalixBillingDataModel;
using System.Data.Objects;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using System.Data.OleDb;
using DevExpress.XtraReports.UI;

namespace BriraVex
{
    public partial class SalesInvoice : Form
    {

        /// <summary>
        /// Loads quotation i_quotationid into the form as a credit invoice. Any exception, such as
        /// a missing quotation, item or tax row, is shown as a message box. Rows already added to
        /// the grids before the failure stay in place.
        /// </summary>
        public void FillControlsFromQuotation(int i_quotationid)
        {
            try
            {
                // An invoice built from a quotation is fixed to the Credit type, and the box is
                // locked so the user cannot change it.
                this.cmbInvoiceType.Text = "Credit";
                this.cmbInvoiceType.Enabled = false;
                IQueryable<tblQuotationMaster> items = from c in db.tblQuotationMasters
                                                       where c.QuotationId == i_quotationid
                                                       select c;
                // Single throws if no quotation has this id or if more than one does. The catch
                // below turns that into a message box.
                var row = items.Single();

                this.txtReferenceNo.Text = row.QuotationNo;
                // Convert.ToInt32 turns a null id into 0, so the lookup then selects no customer
                // or salesperson whose id isn't 0.
                this.sledCustomerName.EditValue = Convert.ToInt32(row.CustomerId);
                this.sledSalesPerson.EditValue = Convert.ToInt32(row.SalePersonId);
                this.txtCustomerNotes.Text = row.CustomerNote;
                this.txtTermsAndConditions.Text = row.TermsAndConditions;

                // The tags keep each flag as text. The checks below match only "True", which is
                // what Convert.ToString gives for a true Boolean.
                this.txtCustomerNotes.Tag = Convert.ToString(row.IsCustomerNote);
                this.txtTermsAndConditions.Tag = Convert.ToString(row.IsTermsAndConditions);

                // These flags replace the values SetControls read from the application settings,
                // so the quotation's discount mode governs the layout below.
                this.isDiscountItemLevel = row.isDiscountItemLevel;
                this.isDiscountTotalLevel = row.isDiscountTotalLevel;
                this.isDiscountAfterTax = row.isDiscountAfterTax;
                this.isDiscountBeforeTax = row.isDiscountBeforeTax;
                this.LblBillAmount.Text = Convert.ToString(row.BillAmount);

                if (this.txtCustomerNotes.Tag.ToString().Trim() == "True")
                {
                    this.txtCustomerNotes.Visible = true;
                    this.lblNotesRemark.Visible = true;
                }
                else
                {
                    this.txtCustomerNotes.Visible = false;
                    this.lblNotesRemark.Visible = false;
                }

                if (this.txtTermsAndConditions.Tag.ToString().Trim() == "True")
                {
                    this.txtTermsAndConditions.Visible = true;
                    this.LblTermsConditions.Visible = true;
                }
                else
                {
                    this.txtTermsAndConditions.Visible = false;
                    this.LblTermsConditions.Visible = false;
                }

                // Item-level discount: the before-tax boxes are shown, layout columns 7 and 8 are
                // collapsed, and the after-tax inputs and grid columns are disabled or hidden. For
                // any other value, both before-tax and after-tax discounts are hidden.
                if (this.isDiscountItemLevel == "1")
                {
                    this.txtDiscountPerBeforetax.Visible = true;
                    this.txtDiscountAmtBeforetax.Visible = true;
                    // Width is only read as pixels once SizeType is Absolute. A width of 0
                    // collapses the column but keeps its controls in place.
                    TabLayOut_ItemDetail.ColumnStyles[7].SizeType = SizeType.Absolute;
                    TabLayOut_ItemDetail.ColumnStyles[7].Width = 0;
                    TabLayOut_ItemDetail.ColumnStyles[8].SizeType = SizeType.Absolute;
                    TabLayOut_ItemDetail.ColumnStyles[8].Width = 0;
                    this.txtDiscountPerAfterTax.Enabled = false;
                    this.txtDiscountAmtAfterTax.Enabled = false;
                    DgvItemDetails.Columns["IDiscountAfterTaxPer"].Visible = false;
                    DgvItemDetails.Columns["IDiscountAfterTaxAmt"].Visible = false;

                }
                else
                { 
                    // Columns 4 and 5 are collapsed in addition to 7 and 8, so no discount inputs
                    // take up room in the item entry row.
                    TabLayOut_ItemDetail.ColumnStyles[4].SizeType = SizeType.Absolute;
                    TabLayOut_ItemDetail.ColumnStyles[4].Width = 0;
                    TabLayOut_ItemDetail.ColumnStyles[5].SizeType = SizeType.Absolute;
                    TabLayOut_ItemDetail.ColumnStyles[5].Width = 0;

                    TabLayOut_ItemDetail.ColumnStyles[7].SizeType = SizeType.Absolute;
                    TabLayOut_ItemDetail.ColumnStyles[7].Width = 0;
                    TabLayOut_ItemDetail.ColumnStyles[8].SizeType = SizeType.Absolute;
                    TabLayOut_ItemDetail.ColumnStyles[8].Width = 0;

                    this.txtDiscountPerAfterTax.Enabled = false;
                    this.txtDiscountAmtAfterTax.Enabled = false;
                    this.txtDiscountPerBeforetax.Enabled = false;
                    this.txtDiscountAmtBeforetax.Enabled = false;
                    DgvItemDetails.Columns["IDiscountBeforeTaxPer"].Visible = false;
                    DgvItemDetails.Columns["IDiscountBeforeTaxAmt"].Visible = false;
                    DgvItemDetails.Columns["IDiscountAfterTaxPer"].Visible = false;
                    DgvItemDetails.Columns["IDiscountAfterTaxAmt"].Visible = false;
                }


                // The item grid is not cleared first, so each call appends the quotation lines
                // after any rows already in it.
                var Quotitems = from c in db.tblQuotationDetails
                                where c.QuotationMasterId == i_quotationid
                                select c;
                foreach (tblQuotationDetail obvar in Quotitems.ToList())
                {
                    // Each line needs its item name and tax name. Single throws if the item or tax
                    // record is missing, which stops the loop with the earlier lines already
                    // added.
                    var itmst = (from i in db.ItemMsts
                                 where i.ItemId == obvar.ItemId
                                 select i).Single();
                    var txt = (from t in db.TaxesMsts
                               where t.TaxId == obvar.TaxId
                               select t).Single();
                    // Rows.Add returns the index of the new row, and the cells below are filled
                    // through it by column name.
                    int n = DgvItemDetails.Rows.Add();

                    DgvItemDetails.Rows[n].Cells["ISrNo"].Value = obvar.SrNo;
                    DgvItemDetails.Rows[n].Cells["IItemCode"].Value = obvar.ItemId;
                    DgvItemDetails.Rows[n].Cells["IItemName"].Value = itmst.ItemName;
                    DgvItemDetails.Rows[n].Cells["IItemDesc"].Value = obvar.Description;
                    DgvItemDetails.Rows[n].Cells["IQty"].Value = Convert.ToDecimal(obvar.Qty);
                    DgvItemDetails.Rows[n].Cells["IRate"].Value = Convert.ToDecimal(obvar.Rate);
                    DgvItemDetails.Rows[n].Cells["IUnit"].Value = obvar.Unit;
                    DgvItemDetails.Rows[n].Cells["IDiscountBeforeTaxPer"].Value = Convert.ToDecimal(obvar.BeforeTaxDiscountPer);
                    DgvItemDetails.Rows[n].Cells["IDiscountBeforeTaxAmt"].Value = Convert.ToDecimal(obvar.BeforeTaxDiscountAmount);
                    DgvItemDetails.Rows[n].Cells["ITaxName"].Value = txt.TaxName;
                    DgvItemDetails.Rows[n].Cells["ITaxCode"].Value = obvar.TaxId;
                    DgvItemDetails.Rows[n].Cells["IDiscountAfterTaxPer"].Value = Convert.ToDecimal(obvar.AfterTaxDiscountPer);
                    DgvItemDetails.Rows[n].Cells["IDiscountAfterTaxAmt"].Value = Convert.ToDecimal(obvar.AfterTaxDiscountAmount);
                    // The flag goes through Int16 to a Boolean, so any non-zero value ticks the
                    // checkbox. For example, 1 becomes true and 0 becomes false.
                    DgvItemDetails.Rows[n].Cells["IAmtIncludeTax"].Value = Convert.ToBoolean(Convert.ToInt16(obvar.IsAmountIncludeTax));
                    // Amount cells hold formatted strings, while Qty and Rate hold decimals. For
                    // example, 3.456 is stored as "3.46".
                    DgvItemDetails.Rows[n].Cells["IAmount"].Value = Convert.ToDecimal(obvar.ItemAmount).ToString("0.00");
                    DgvItemDetails.Rows[n].Cells["INetAmount"].Value = Convert.ToDecimal(obvar.TaxableAmount).ToString("0.00");
                    // Per-quantity values are taken from the quotation line, as FillControls takes
                    // them from the invoice line.
                    DgvItemDetails.Rows[n].Cells["IDiscountBeforeTaxAmtPerQty"].Value = Convert.ToDecimal(obvar.BeforeTaxDiscountAmountPerQty);
                    DgvItemDetails.Rows[n].Cells["IAmountPerQty"].Value = Convert.ToDecimal(obvar.ItemAmountPerQty).ToString("0.00");
                    DgvItemDetails.Rows[n].Cells["INetAmountPerQty"].Value = Convert.ToDecimal(obvar.TaxableAmountPerQty).ToString("0.00");
                }

                var taxitems = from c in db.tblQuotationTaxesSummaries
                               where c.QuotationMasterId == i_quotationid
                               select c;
                var taxlist = taxitems.ToList();
                // Unlike the item grid, the calculation grid is emptied first, so it shows only
                // this quotation's summary rows.
                DgvCalculationDetail.Rows.Clear();
                foreach (tblQuotationTaxesSummary taxrow in taxlist)
                {
                    int n = DgvCalculationDetail.Rows.Add();
                    DgvCalculationDetail.Rows[n].Cells["LblName"].Value = taxrow.FieldName;
                    DgvCalculationDetail.Rows[n].Cells["LblPer"].Value = taxrow.FieldPer;
                    DgvCalculationDetail.Rows[n].Cells["LblAmount"].Value = taxrow.FieldAmount;
                    // FieldCode is trimmed before it is stored and compared, so padded codes still
                    // match "-1".
                    DgvCalculationDetail.Rows[n].Cells["LblTaxCode"].Value = taxrow.FieldCode.Trim();
                    // Rows whose code is "-1" add to lOtherFieldCount. The counter is not reset
                    // here, so repeated calls keep adding to it.
                    if (taxrow.FieldCode.Trim() == "-1") lOtherFieldCount++;
                }
                // Runs after all summary rows are in the grid, so it sees the final row set.
                this.SeNewLocationOfAddExtraButton();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Sets up the form for a new invoice, or for an edit when PkVal is above 0. It also reads
        /// the discount and printing settings that drive which controls are shown.
        /// </summary>
        private void SetControls()
        {
            ControllerSet cs = new ControllerSet();
            cs.DoSetController(panel1);
            // A positive PkVal marks an existing invoice, and only then is the Clear button shown.
            if (PkVal > 0)
            {
                this.LblHead.Text = "Edit Invoice";
                this.BtnClear.Visible = true;
            }
            else
                this.LblHead.Text = "New Invoice";

            // Both dates start at the current time with 0 due days, so the due date starts equal
            // to the invoice date.
            dtpDate.EditValue = System.DateTime.Now;
            dtpDueDate.EditValue = System.DateTime.Now;
            txtDueDays.Text = "0";

            CmFun.FunFillSearchLookUpEditFromCustomerEntityObject(sledCustomerName);
            CmFun.FunFillSearchLookUpEditFromSalesPersonEntityObject(sledSalesPerson);
            CmFun.FunFillSearchLookUpEditFromItemMstEntityObject(sledItemName);
            CmFun.FunFillLookUpEditFromTaxMstEntityObject(ledTaxName);

            // The settings come back as strings, and only the text "1" counts as enabled in the
            // checks below.
            isDiscountItemLevel = CmFun.GetApplicationSettingsCodeValue(CommanSettings.ApplicationSettingsCode.ApplyDiscountPerItem.ToString());
            isDiscountTotalLevel = CmFun.GetApplicationSettingsCodeValue(CommanSettings.ApplicationSettingsCode.ApplyDiscountTotalAmount.ToString());
            isDiscountBeforeTax = CmFun.GetApplicationSettingsCodeValue(CommanSettings.ApplicationSettingsCode.ApplyDiscountBeforeTax.ToString());
            isDiscountAfterTax = CmFun.GetApplicationSettingsCodeValue(CommanSettings.ApplicationSettingsCode.ApplyDiscountAfterTax.ToString());

            // Unlike FillControlsFromQuotation, these comparisons do not trim the tag text, so
            // only an exact "True" shows the box.
            txtCustomerNotes.Tag = cmnstng.GetCheckBoxOrRaddioApplicationSettings(CommanSettings.ApplicationSettingsCode.InvoicePrinting_ShowNotesRemarks.ToString());
            txtTermsAndConditions.Tag = cmnstng.GetCheckBoxOrRaddioApplicationSettings(CommanSettings.ApplicationSettingsCode.InvoicePrinting_ShowTermsConditions.ToString());
            if (txtCustomerNotes.Tag.ToString() == "True")
            {
                this.txtCustomerNotes.Visible = true;
                this.lblNotesRemark.Visible = true;
                // The default note text is loaded only when the box is shown. When it is hidden,
                // its text is left as it was.
                this.txtCustomerNotes.Text = cmnstng.GetTextBoxApplicationSettings(CommanSettings.ApplicationSettingsCode.InvoicePrinting_NotesRemarks.ToString());
            }
            else
            {
                this.txtCustomerNotes.Visible = false;
                this.lblNotesRemark.Visible = false;
            }
            if (txtTermsAndConditions.Tag.ToString() == "True")
            {
                this.txtTermsAndConditions.Visible = true;
                this.LblTermsConditions.Visible = true;
                this.txtTermsAndConditions.Text = cmnstng.GetTextBoxApplicationSettings(CommanSettings.ApplicationSettingsCode.InvoicePrinting_TermsConditions.ToString());
            }
            else
            {
                this.txtTermsAndConditions.Visible = false;
                this.LblTermsConditions.Visible = false;
            }

            // Same layout rule as in FillControlsFromQuotation, driven here by the application
            // setting instead of the quotation.
            if (isDiscountItemLevel == "1")
            {
                this.txtDiscountPerBeforetax.Visible = true;
                this.txtDiscountAmtBeforetax.Visible = true;
                TabLayOut_ItemDetail.ColumnStyles[7].SizeType =SizeType.Absolute;
                TabLayOut_ItemDetail.ColumnStyles[7].Width = 0;
                TabLayOut_ItemDetail.ColumnStyles[8].SizeType = SizeType.Absolute;
                TabLayOut_ItemDetail.ColumnStyles[8].Width = 0;
                this.txtDiscountPerAfterTax.Enabled = false;
                this.txtDiscountAmtAfterTax.Enabled = false;
                DgvItemDetails.Columns["IDiscountAfterTaxPer"].Visible = false;
                DgvItemDetails.Columns["IDiscountAfterTaxAmt"].Visible = false;

            }
            else
            {
                TabLayOut_ItemDetail.ColumnStyles[4].SizeType = SizeType.Absolute;
                TabLayOut_ItemDetail.ColumnStyles[4].Width = 0;
                TabLayOut_ItemDetail.ColumnStyles[5].SizeType = SizeType.Absolute;
                TabLayOut_ItemDetail.ColumnStyles[5].Width = 0;

                TabLayOut_ItemDetail.ColumnStyles[7].SizeType = SizeType.Absolute;
                TabLayOut_ItemDetail.ColumnStyles[7].Width = 0;
                TabLayOut_ItemDetail.ColumnStyles[8].SizeType = SizeType.Absolute;
                TabLayOut_ItemDetail.ColumnStyles[8].Width = 0;

                this.txtDiscountPerAfterTax.Enabled = false;
                this.txtDiscountAmtAfterTax.Enabled = false;
                this.txtDiscountPerBeforetax.Enabled = false;
                this.txtDiscountAmtBeforetax.Enabled = false;
                DgvItemDetails.Columns["IDiscountBeforeTaxPer"].Visible = false;
                DgvItemDetails.Columns["IDiscountBeforeTaxAmt"].Visible = false;
                DgvItemDetails.Columns["IDiscountAfterTaxPer"].Visible = false;
                DgvItemDetails.Columns["IDiscountAfterTaxAmt"].Visible = false;
            }

            // HideTextEditor stops typing in these combo boxes, so the user can only pick one of
            // the listed items.
            CmbBook.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cmbInvoiceType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;

            // A separate context is used only for the book lookups and is disposed once they
            // finish.
            DortalixDbEntities dbTrnInt = new DortalixDbEntities();
            // Only active books for this form's transaction type are listed, in the order the
            // query returns them.
            var Books = (from c in dbTrnInt.SerialMsts where c.TransactionMode == this.mTransactionType && c.IsActive > 0 select c);
            CmbBook.Properties.Items.Clear();
            foreach (SerialMst row in Books)
            {
                CmbBook.Properties.Items.Add(row.TransactionName);
            }

            // The first default book for the transaction type is preselected. If there is none,
            // the book box keeps whatever text it already had.
            SerialMst serialrow = (from c in dbTrnInt.SerialMsts where c.IsDefault == 1 && c.TransactionMode == this.mTransactionType select c).FirstOrDefault();
            if(serialrow!=null){
                this.CmbBook.Text = serialrow.TransactionName;
            }
            dbTrnInt.Dispose();

            // The box is ticked only when the global setting is exactly "1". Any other value,
            // including an empty one, leaves it unticked.
            if (CommanSettings.gEnablePrintInvoiceAfterSave == "1")
            {
                this.ChkPrintAfterSave.Checked = true;
            }
            else { 
                this.ChkPrintAfterSave.Checked = false;
            }

        }

    }
}
