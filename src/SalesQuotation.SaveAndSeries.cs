/*
 * Saves the quotation on the form to the database and picks its next number. QuotationInsert and
 * QuotationUpdate each open their own context and one transaction. Each writes the master row,
 * then one detail row per item-grid row and one summary row per calculation-grid row, then
 * commits; on failure it rolls back and shows the error. GetBillSeries fills txtQuotationNo's Text
 * and Tag and sets pBtnNumberSettings.Tag to "A" or "M", and both save methods store these as
 * QuotationNumber and SeriesMode, so it has to run before a save. ClearControls returns the form
 * to a blank new entry with PkVal 0, and BtnClear_Click follows it with SetCalculationGrid and
 * GetBillSeries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DortalixBillingDataModel;
using DevExpress.XtraEditors;
using System.Data.OleDb;
using System.Data.Common;
using System.Data.Objects;

namespace BriraVex
{
    public partial class SalesQuotation : Form
    {
        /// <summary>
        /// Quotaion Information Methods
        /// </summary>
        

        /// <summary>
        /// Update Quotation
        /// </summary>
        /// <returns></returns>
        
        #region Quotation Information Methods


        #region Primary Save and Update Methods
        private string QuotationUpdate()
        {
            // A fresh context is made for each save and disposed when the using block ends, so no
            // entity stays tracked between saves.
            using (DortalixDbEntities dbContext = new DortalixDbEntities())
            {
                // The connection is opened by hand so the transaction begun on it spans every
                // SaveChanges call below, and the master, detail and summary writes commit or roll
                // back as one unit.
                dbContext.Connection.Open();
                using (DbTransaction dbTransaction = dbContext.Connection.BeginTransaction())
                {
                    try
                    {
                        // Single throws when PkVal matches no row or more than one; the catch then
                        // rolls back and returns an empty string.
                        IQueryable<tblQuotationMaster> itms = dbContext.tblQuotationMasters.Where(itm => itm.QuotationId == PkVal);
                        tblQuotationMaster editTblQuotationMaster = itms.Single();

                        editTblQuotationMaster.QuotationNo = txtQuotationNo.Text;
                        editTblQuotationMaster.Title = txtTitle.Text;
                        // The date is parsed back from the editor's display text under the current
                        // culture; text that does not parse throws and aborts the save.
                        editTblQuotationMaster.Date = Convert.ToDateTime(dtpDate.Text);
                        editTblQuotationMaster.Referance = txtReferenceNo.Text;

                        // Convert.ToInt32 turns a null EditValue into 0. ValidateEntry rejects an
                        // empty customer, but the sales person is not checked, so an unselected
                        // one is stored as 0.
                        editTblQuotationMaster.CustomerId = Convert.ToInt32(sledCustomerName.EditValue);
                        editTblQuotationMaster.SalePersonId = Convert.ToInt32(sledSalesPerson.EditValue);
                        editTblQuotationMaster.CustomerNote = txtCustomerNotes.Text;
                        editTblQuotationMaster.TermsAndConditions = txtTermsAndConditions.Text;

                        // Entry date and time record when the save ran, so every update overwrites
                        // them with the current moment.
                        editTblQuotationMaster.EntryDate = DateTime.Now.Date;
                        editTblQuotationMaster.EntryTime = DateTime.Now.ToShortTimeString();

                        editTblQuotationMaster.isDiscountItemLevel = isDiscountItemLevel;
                        editTblQuotationMaster.isDiscountTotalLevel = isDiscountTotalLevel;
                        editTblQuotationMaster.isDiscountBeforeTax = isDiscountBeforeTax;
                        editTblQuotationMaster.isDiscountAfterTax = isDiscountAfterTax;


                        editTblQuotationMaster.UserId = Convert.ToInt32(CommanSettings.gUserId);

                        // Both Tags must hold a value before saving, since ToString on a null Tag
                        // throws and rolls everything back.
                        editTblQuotationMaster.IsCustomerNote = txtCustomerNotes.Tag.ToString();
                        editTblQuotationMaster.IsTermsAndConditions = txtTermsAndConditions.Tag.ToString();

                        // The bill total is read back from the footer label's text, so that label
                        // must hold plain numeric text when Save runs.
                        editTblQuotationMaster.BillAmount = Convert.ToDecimal(LblBillAmount.Text);
                        // The Tag holds the numeric part of the number set by GetBillSeries: the
                        // series counter in auto mode, or 0 in manual mode.
                        editTblQuotationMaster.QuotationNumber = Convert.ToInt32(txtQuotationNo.Tag);
                        // "A" or "M", as set by GetBillSeries; GetBillSeries later finds the last
                        // auto-numbered quotation through this stored value.
                        editTblQuotationMaster.SeriesMode = pBtnNumberSettings.Tag.ToString();

                        // Every update resets the status to Open and clears the invoice link.
                        // ValidateEntry is what stops an invoiced quotation from reaching this
                        // point.
                        editTblQuotationMaster.Status = "Open";
                        editTblQuotationMaster.Ref_InvoiceId = 0;
                        // The master row is written first so the item and summary rows below refer
                        // to an existing quotation.
                        dbContext.SaveChanges();


                        #region WriteItemDetails
                        
                        if (editTblQuotationMaster.QuotationId > 0)
                        {
                            //delete old records
                            List<tblQuotationDetail> itmsDel = dbContext.tblQuotationDetails.Where(c => c.QuotationMasterId == PkVal).ToList();
                            // Old item rows are deleted one at a time inside the transaction, so a
                            // failure while rewriting them brings the old rows back on rollback.
                            foreach (var itm in itmsDel)
                            {
                                dbContext.tblQuotationDetails.DeleteObject(itm);
                                dbContext.SaveChanges();
                            }
                            
                            // The grid is the complete source of the item lines: each row becomes
                            // a new detail row in grid order, and removed lines disappear because
                            // everything old was deleted above.
                            for (int i = 0; i < DgvItemDetails.Rows.Count; i++)
                            {
                                tblQuotationDetail TblQuotationDetail = new tblQuotationDetail();
                                TblQuotationDetail.QuotationMasterId = PkVal;
                                TblQuotationDetail.Date = DateTime.Now.Date;
                                // Any null cell in a row, the tax code apart, makes ToString throw,
                                // which aborts the whole save; these columns must be filled for
                                // every row.
                                TblQuotationDetail.SrNo = Convert.ToInt16(DgvItemDetails.Rows[i].Cells["iSrNo"].Value.ToString());
                                TblQuotationDetail.ItemId = Convert.ToInt32(DgvItemDetails.Rows[i].Cells["IItemCode"].Value.ToString());
                                TblQuotationDetail.Qty = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["IQty"].Value.ToString());
                                TblQuotationDetail.Rate = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["IRate"].Value.ToString());
                                TblQuotationDetail.Unit = DgvItemDetails.Rows[i].Cells["IUnit"].Value.ToString();
                                TblQuotationDetail.BeforeTaxDiscountPer = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["IDiscountBeforeTaxPer"].Value.ToString());
                                TblQuotationDetail.BeforeTaxDiscountAmount = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["IDiscountBeforeTaxAmt"].Value.ToString());
                                TblQuotationDetail.AfterTaxDiscountPer = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["IDiscountAfterTaxPer"].Value.ToString());
                                TblQuotationDetail.AfterTaxDiscountAmount = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["IDiscountAfterTaxAmt"].Value.ToString());
                                // A line without a tax has no tax code and is saved with tax id 0.
                                TblQuotationDetail.TaxId = Convert.ToInt32(DgvItemDetails.Rows[i].Cells["ITaxCode"].Value);
                                TblQuotationDetail.ItemAmount = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["IAmount"].Value.ToString());

                                // Convert.ToBoolean treats a null cell as false, so an unset
                                // checkbox is stored as "0".
                                if (Convert.ToBoolean(DgvItemDetails.Rows[i].Cells["iAmtIncludeTax"].Value))
                                    TblQuotationDetail.IsAmountIncludeTax = "1";
                                else
                                    TblQuotationDetail.IsAmountIncludeTax = "0";


                                TblQuotationDetail.Description = DgvItemDetails.Rows[i].Cells["iItemDesc"].Value.ToString();
                                // The row's net amount is stored as the taxable amount.
                                TblQuotationDetail.TaxableAmount = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["INetAmount"].Value.ToString());

                                #region Amount Per Quantity
                                // Per-unit figures come from hidden grid columns and are stored
                                // next to the line totals.
                                TblQuotationDetail.BeforeTaxDiscountAmountPerQty = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["IDiscountBeforeTaxAmtPerQty"].Value.ToString());
                                TblQuotationDetail.ItemAmountPerQty = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["IAmountPerQty"].Value.ToString());
                                TblQuotationDetail.TaxableAmountPerQty = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["INetAmountPerQty"].Value.ToString());
                                #endregion

                                // Each detail row is saved as soon as it is added; all of them
                                // still commit or roll back together with the transaction.
                                dbContext.tblQuotationDetails.AddObject(TblQuotationDetail); dbContext.SaveChanges();

                            }
                        }
                        #endregion

                        #region Calculatio Grid
                        
                        if (editTblQuotationMaster.QuotationId > 0)
                        {
                            // Summary rows are replaced the same way as item rows: delete every
                            // existing row for PkVal, then rewrite them from DgvCalculationDetail.
                            List<tblQuotationTaxesSummary> itmsDel1 = dbContext.tblQuotationTaxesSummaries.Where(c => c.QuotationMasterId == PkVal).ToList();
                            foreach (var itm in itmsDel1)
                            {
                                dbContext.tblQuotationTaxesSummaries.DeleteObject(itm);
                                dbContext.SaveChanges();
                            }


                            for (int i = 0; i < DgvCalculationDetail.Rows.Count; i++)
                            {

                                tblQuotationTaxesSummary TblQuotationTaxesSummary = new tblQuotationTaxesSummary();

                                TblQuotationTaxesSummary.QuotationMasterId = PkVal;
                                // Summary numbers come from grid position, not from stored data,
                                // so rows renumber 1..n on each save; the third row gets 3 even if
                                // rows above it were removed.
                                TblQuotationTaxesSummary.TaxSummarySrNo = i + 1;
                                TblQuotationTaxesSummary.FieldName = DgvCalculationDetail.Rows[i].Cells["LblName"].Value.ToString();
                                // Percent and tax code may be empty (extra lines have neither),
                                // and a null cell is stored as an empty string.
                                TblQuotationTaxesSummary.FieldPer = DgvCalculationDetail.Rows[i].Cells["LblPer"].Value == null ? "" : DgvCalculationDetail.Rows[i].Cells["LblPer"].Value.ToString();
                                // The amount cell must hold a value: ToString on a null cell
                                // throws and the whole save rolls back.
                                TblQuotationTaxesSummary.FieldAmount = Convert.ToDecimal(DgvCalculationDetail.Rows[i].Cells["LblAmount"].Value.ToString());
                                TblQuotationTaxesSummary.FieldCode = DgvCalculationDetail.Rows[i].Cells["LblTaxCode"].Value == null ? "" : DgvCalculationDetail.Rows[i].Cells["LblTaxCode"].Value.ToString();


                                dbContext.tblQuotationTaxesSummaries.AddObject(TblQuotationTaxesSummary);
                                dbContext.SaveChanges();
                            }
                        }
                        #endregion



                        // The transaction is committed before AcceptAllChanges marks the tracked
                        // entities unchanged, so a failed commit leaves the context state
                        // untouched.
                        dbTransaction.Commit();
                        dbContext.AcceptAllChanges();

                        // Callers treat the returned id text as success and an empty string as
                        // failure; the exception itself is shown here.
                        return editTblQuotationMaster.QuotationId.ToString();

                    }
                    catch (Exception ex)
                    {
                        // Rollback undoes the master update and every detail and summary delete
                        // and insert made in this call.
                        dbTransaction.Rollback();
                        MessageBox.Show(ex.Message);
                        return "";
                    }
                }
            }
        }
        #endregion


        #region Save Quotation
        /// <summary>
        /// Same field mapping as QuotationUpdate, but it adds a new master row and links the child
        /// rows to the key the database generates for it instead of to PkVal.
        /// </summary>
        private string QuotationInsert()
        {
            using (DortalixDbEntities dbContext = new DortalixDbEntities())
            {
                dbContext.Connection.Open();
                using (DbTransaction dbTransaction = dbContext.Connection.BeginTransaction())
                {
                    try
                    {
                        tblQuotationMaster TblQuotationMaster = new tblQuotationMaster();

                        TblQuotationMaster.QuotationNo = txtQuotationNo.Text;
                        TblQuotationMaster.Title = txtTitle.Text;
                        TblQuotationMaster.Date = Convert.ToDateTime(dtpDate.Text);
                        TblQuotationMaster.Referance = txtReferenceNo.Text;

                        TblQuotationMaster.CustomerId = Convert.ToInt32(sledCustomerName.EditValue);
                        TblQuotationMaster.SalePersonId = Convert.ToInt32(sledSalesPerson.EditValue);
                        TblQuotationMaster.CustomerNote = txtCustomerNotes.Text;
                        TblQuotationMaster.TermsAndConditions = txtTermsAndConditions.Text;

                        TblQuotationMaster.EntryDate = DateTime.Now.Date;
                        TblQuotationMaster.EntryTime = DateTime.Now.ToShortTimeString();

                        TblQuotationMaster.isDiscountItemLevel = isDiscountItemLevel;
                        TblQuotationMaster.isDiscountTotalLevel = isDiscountTotalLevel;
                        TblQuotationMaster.isDiscountBeforeTax = isDiscountBeforeTax;
                        TblQuotationMaster.isDiscountAfterTax = isDiscountAfterTax;
                        TblQuotationMaster.UserId = Convert.ToInt32(CommanSettings.gUserId);

                        // Unlike QuotationUpdate, the flag values are trimmed here before storing.
                        TblQuotationMaster.IsCustomerNote = txtCustomerNotes.Tag.ToString().Trim();
                        TblQuotationMaster.IsTermsAndConditions = txtTermsAndConditions.Tag.ToString().Trim();

                        TblQuotationMaster.BillAmount = Convert.ToDecimal(LblBillAmount.Text);
                        TblQuotationMaster.QuotationNumber = Convert.ToInt32(txtQuotationNo.Tag);
                        TblQuotationMaster.SeriesMode = pBtnNumberSettings.Tag.ToString();

                        TblQuotationMaster.Status = "Open";
                        TblQuotationMaster.Ref_InvoiceId = 0;
                        dbContext.tblQuotationMasters.AddObject(TblQuotationMaster);
                        // After this SaveChanges the generated QuotationId is filled into the new
                        // master entity, and the loops below use it as the parent key.
                        dbContext.SaveChanges();


                        #region WriteItemDetails
                        if (TblQuotationMaster.QuotationId > 0)
                        {
                            for (int i = 0; i < DgvItemDetails.Rows.Count; i++)
                            {
                                tblQuotationDetail TblQuotationDetail = new tblQuotationDetail();
                                TblQuotationDetail.QuotationMasterId = TblQuotationMaster.QuotationId;
                                TblQuotationDetail.Date = DateTime.Now.Date;
                                TblQuotationDetail.SrNo = Convert.ToInt16(DgvItemDetails.Rows[i].Cells["iSrNo"].Value.ToString());
                                TblQuotationDetail.ItemId = Convert.ToInt32(DgvItemDetails.Rows[i].Cells["IItemCode"].Value.ToString());
                                TblQuotationDetail.Qty = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["IQty"].Value.ToString());
                                TblQuotationDetail.Rate = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["IRate"].Value.ToString());
                                TblQuotationDetail.Unit = DgvItemDetails.Rows[i].Cells["IUnit"].Value.ToString();
                                TblQuotationDetail.BeforeTaxDiscountPer = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["IDiscountBeforeTaxPer"].Value.ToString());
                                TblQuotationDetail.BeforeTaxDiscountAmount = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["IDiscountBeforeTaxAmt"].Value.ToString());
                                TblQuotationDetail.AfterTaxDiscountPer = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["IDiscountAfterTaxPer"].Value.ToString());
                                TblQuotationDetail.AfterTaxDiscountAmount = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["IDiscountAfterTaxAmt"].Value.ToString());
                                TblQuotationDetail.TaxId = Convert.ToInt32(DgvItemDetails.Rows[i].Cells["ITaxCode"].Value);
                                TblQuotationDetail.ItemAmount = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["IAmount"].Value.ToString());

                                if (Convert.ToBoolean(DgvItemDetails.Rows[i].Cells["iAmtIncludeTax"].Value))
                                    TblQuotationDetail.IsAmountIncludeTax = "1";
                                else
                                    TblQuotationDetail.IsAmountIncludeTax = "0";


                                TblQuotationDetail.Description = DgvItemDetails.Rows[i].Cells["iItemDesc"].Value.ToString();
                                TblQuotationDetail.TaxableAmount = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["INetAmount"].Value.ToString());


                                #region Amount Per Quantity
                                TblQuotationDetail.BeforeTaxDiscountAmountPerQty = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["IDiscountBeforeTaxAmtPerQty"].Value.ToString());
                                TblQuotationDetail.ItemAmountPerQty = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["IAmountPerQty"].Value.ToString());
                                TblQuotationDetail.TaxableAmountPerQty = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["INetAmountPerQty"].Value.ToString());
                                #endregion

                                dbContext.tblQuotationDetails.AddObject(TblQuotationDetail); dbContext.SaveChanges();
                            }
                        }
                        #endregion

                        #region Calculatio Grid
                        // No delete step is needed because a new quotation has no summary rows
                        // yet.
                        if (TblQuotationMaster.QuotationId > 0)
                        {

                            for (int i = 0; i < DgvCalculationDetail.Rows.Count; i++)
                            {

                                tblQuotationTaxesSummary TblQuotationTaxesSummary = new tblQuotationTaxesSummary();

                                TblQuotationTaxesSummary.QuotationMasterId = TblQuotationMaster.QuotationId;
                                TblQuotationTaxesSummary.TaxSummarySrNo = i + 1;
                                TblQuotationTaxesSummary.FieldName = DgvCalculationDetail.Rows[i].Cells["LblName"].Value.ToString();
                                TblQuotationTaxesSummary.FieldPer = DgvCalculationDetail.Rows[i].Cells["LblPer"].Value == null ? "" : DgvCalculationDetail.Rows[i].Cells["LblPer"].Value.ToString();
                                TblQuotationTaxesSummary.FieldAmount = Convert.ToDecimal(DgvCalculationDetail.Rows[i].Cells["LblAmount"].Value.ToString());
                                TblQuotationTaxesSummary.FieldCode = DgvCalculationDetail.Rows[i].Cells["LblTaxCode"].Value == null ? "" : DgvCalculationDetail.Rows[i].Cells["LblTaxCode"].Value.ToString();


                                dbContext.tblQuotationTaxesSummaries.AddObject(TblQuotationTaxesSummary);
                                dbContext.SaveChanges();
                            }
                        }
                        #endregion



                        dbTransaction.Commit();
                        dbContext.AcceptAllChanges();

                        // Returns the new key as text on success; the catch returns an empty
                        // string instead.
                        return TblQuotationMaster.QuotationId.ToString();

                    }
                    catch (Exception ex)
                    {
                        dbTransaction.Rollback();
                        MessageBox.Show(ex.Message);
                        return "";
                    }
                }
            }
        }
        #endregion

        #endregion



        /// <summary>
        /// Checks run in order and stop at the first failure, which shows its own message. A blank
        /// or all-space number fails, then a missing customer, then an empty item grid, then
        /// mStatus equal to "Invoiced" in any letter case.
        /// </summary>
        private bool ValidateEntry()
        {
            if (txtQuotationNo.Text.Trim() == "")
            { XtraMessageBox.Show("Kindly Enter a Quotation No.!"); return false; }
            else if (sledCustomerName.EditValue == null)
            { XtraMessageBox.Show("Kindly select a customer name!"); return false; }
            else if (DgvItemDetails.Rows.Count <= 0)
            { XtraMessageBox.Show("Kindly select an item.!"); return false; }
            else if (mStatus.ToLower() == "Invoiced".ToLower())
            { XtraMessageBox.Show("Already made invoice of this quotation. So you can not Edit it. !"); return false; }
                
            
            else
                return true;

        }
        /// <summary>
        /// Puts the form back in new-entry state: PkVal 0 is what txtQuotationNo_Leave treats as a
        /// new quotation, and lItmEditFlg is dropped.
        /// </summary>
        private void ClearControls()
        {
            txtQuotationNo.Text = "";
            txtReferenceNo.Text = "";
            sledCustomerName.EditValue = null;
            sledSalesPerson.EditValue = null;

            DgvItemDetails.Rows.Clear();
            DgvCalculationDetail.Rows.Clear();

            txtCustomerNotes.Text = "";
            txtTermsAndConditions.Text = "";

            LblBillAmount.Text = "0";
            LblHead.Text = "New Quotation Entry";
            BtnClear.Visible = false;
            PkVal = 0;
            lItmEditFlg = false;

            // The notes and terms boxes emptied above are refilled with the default texts from
            // application settings, so a new quotation starts with them.
            txtCustomerNotes.Text = cmnstng.GetTextBoxApplicationSettings(CommanSettings.ApplicationSettingsCode.QuotPrinting_NotesRemarks.ToString());
            txtTermsAndConditions.Text = cmnstng.GetTextBoxApplicationSettings(CommanSettings.ApplicationSettingsCode.QuotPrinting_TermsConditions.ToString());

        }
        /// <summary>
        /// Reads each series setting row for mTransactionType; if several rows match, the last one
        /// read decides the result.
        /// </summary>
        private void GetBillSeries()
        {
            try
            {
                DortalixDbEntities DbContext = new DortalixDbEntities();
                foreach (SerialMst itm in DbContext.SerialMsts.Where(c => c.TransactionMode == mTransactionType))
                {
                    if (itm.NumberMode.Trim().ToLower() == "A".ToLower())
                    {
                        pBtnNumberSettings.Tag = "A";
                        // The configured start number must be numeric text; anything else throws
                        // here and only the message below is shown.
                        int len = itm.Number.Length; long autNumber = Convert.ToInt64(itm.Number);
                        // The latest auto-numbered quotation is the one with the highest
                        // QuotationId, i.e. the most recently inserted, not necessarily the one
                        // with the highest number.
                        tblQuotationMaster itm1 = DbContext.tblQuotationMasters.Where(n => n.SeriesMode == "A").OrderByDescending(n => n.QuotationId).FirstOrDefault();
                        if (itm1 == null)
                        {
                            if (itm.Prefix.Length > 0)
                            {
                                txtQuotationNo.Text = itm.Prefix + "-" + autNumber;
                            }
                            else
                            {
                                txtQuotationNo.Text = autNumber.ToString();
                            }

                            // With no auto-numbered quotation yet, the configured start number is
                            // used as is; e.g. prefix "Q" and Number "100" give "Q-100" with Tag
                            // 100.
                            txtQuotationNo.Tag = autNumber;
                        }
                        else
                        {
                            // The next number is the larger of the start number and the last
                            // number plus one. Start 100 with last 57 gives 100; start 100 with
                            // last 100 gives 101; last 120 gives 121.
                            if (autNumber > itm1.QuotationNumber)
                            {
                                if (itm.Prefix.Length > 0)
                                    txtQuotationNo.Text = itm.Prefix + "-" + autNumber;
                                else
                                    txtQuotationNo.Text = autNumber.ToString();

                                txtQuotationNo.Tag = autNumber;
                            }
                            else
                            {
                                if (itm.Prefix.Length > 0)
                                    txtQuotationNo.Text = itm.Prefix + "-" + (itm1.QuotationNumber + 1);
                                else
                                    txtQuotationNo.Text = (itm1.QuotationNumber + 1).ToString();

                                txtQuotationNo.Tag = (itm1.QuotationNumber + 1);
                            }
                            
                        }
                    }
                    else
                    {
                        // Manual mode leaves the number blank for the user to type; Tag 0 is then
                        // saved as QuotationNumber.
                        txtQuotationNo.Text = "";
                        txtQuotationNo.Tag = 0;
                        pBtnNumberSettings.Tag = "M";
                    }

                }
                DbContext.Dispose();


            }
            catch (Exception ex)
            {
                // On error the number fields keep whatever values they held before.
                MessageBox.Show(ex.Message);
            }
        }
        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }
        private void TxtItemAmount_EditValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Adding runs when the button gets focus, for example by tabbing past the last item field,
        /// not on a click. With no item selected nothing happens; otherwise the line is added, the
        /// entry row is cleared and focus goes back to the item lookup for the next line.
        /// </summary>
        private void BtnAdd_Enter(object sender, EventArgs e)
        {

            if (sledItemName.EditValue != null)
            {
                AddItemInItemGrid();
                ClearItemDetailControls();
                sledItemName.Focus();
            }

        }

        /// <summary>
        /// Any edited cell in the calculation grid, such as an extra line's amount, triggers a
        /// recalculation of the bill total.
        /// </summary>
        private void DgvCalculationDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            CalculateFinalBillTotalAmount();
        }

        private void DgvCalculationDetail_CellEnter(object sender, DataGridViewCellEventArgs e)
        {

            // Read-only cells are skipped by sending a Tab keystroke, so keyboard entry moves
            // straight to the next editable cell.
            if (DgvCalculationDetail.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly)
            {
                SendKeys.Send("{TAB}");
            }

        }

        private void sledSalesPerson_KeyDown(object sender, KeyEventArgs e)
        {
            // F12 opens the same new-sales-person dialog as the "+" button next to the lookup.
            if (e.KeyCode == Keys.F12)
                pBtnNewSalesPerson_Click(sender, e);
        }

        private void sledItemName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F12)
                pBtnNewItemEntry_Click(sender, e);
        }

        private void ledTaxName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F12)
            {
                // The tax list is reloaded after the dialog closes so a tax added there can be
                // chosen at once.
                TaxEntry frm = new TaxEntry(); frm.ShowDialog();
                CmFun.FunFillLookUpEditFromTaxMstEntityObject(ledTaxName);

            }
        }

        private void BtnClear_Click(object sender, EventArgs e)
        {
            // Order matters: the grids are emptied first, then the calculation grid is rebuilt,
            // then the next series number is fetched.
            ClearControls();
            SetCalculationGrid();
            GetBillSeries();
            txtQuotationNo.Focus();
        }

        private void txtQuotationNo_EditValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The duplicate check runs only for a new entry (PkVal 0 or less) with a non-empty number.
        /// It compares the trimmed text exactly with stored numbers and returns focus to the box
        /// without clearing it.
        /// </summary>
        private void txtQuotationNo_Leave(object sender, EventArgs e)
        {
            if (txtQuotationNo.Text.Length != 0)
                if (PkVal <= 0)
                {
                    if (db.tblQuotationMasters.Any(c => c.QuotationNo == txtQuotationNo.Text.Trim()))
                    {
                        XtraMessageBox.Show("Duplicate Quotation Number.");
                        txtQuotationNo.Focus();
                    }
                }
        }
    }
}
