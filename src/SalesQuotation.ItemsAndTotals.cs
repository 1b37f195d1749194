/*
 * Drives the item-entry area and the totals grid of the quotation form. SetControls reads
 * application settings to decide which discount boxes, layout columns and grid columns show, and
 * fills the customer, sales person, item and tax lookups. SetCalculationGrid lays out the totals
 * grid with Sub Total first and Round Off and Total Amount as its last two rows. Each change in an
 * entry box reruns CalculateItemAmount, and AddItemInItemGrid writes the entry into
 * DgvItemDetails, either over the row being edited or as a new row, before CalculateBillAmount
 * refreshes the totals. Edit mode is shared state: lItmEditFlg marks it and LblItemDetail.Tag
 * holds the row's serial number, which must equal the row's position plus one. The totals methods
 * find rows by offsets from the grid's end, so rows inserted into that grid belong between Sub
 * Total and Round Off.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using DortalixBillingDataModel;
using System.Data.SqlServerCe;
using System.Data.SqlClient;

namespace BriraVex
{
    public partial class SalesQuotation : Form
    {
        #region Function

        /// <summary>
        /// Prepares the form for a new or existing quotation: sets the heading, default date and
        /// lookups, loads the discount and printing settings into fields, and shows or collapses
        /// the discount inputs to match.
        /// </summary>
        private void SetControls()
        {

            ControllerSet clsctrlset = new ControllerSet();

            clsctrlset.DoSetController(panel1);


            // A positive PkVal marks an existing quotation being edited; zero or less gives the
            // new-entry heading and leaves BtnClear untouched.
            if ( PkVal > 0)
            {
                LblHead.Text = "Edit Quotation Entry";
                BtnClear.Visible = true;
            }
            else
                LblHead.Text = "New Quotation Entry";


            // The date defaults to now even when editing, so a saved date loaded before this call
            // would be overwritten.
            dtpDate.EditValue = System.DateTime.Now;

            // Bind Controller with Customer Name

            CmFun.FunFillSearchLookUpEditFromCustomerEntityObject(sledCustomerName);

            CmFun.FunFillSearchLookUpEditFromSalesPersonEntityObject(sledSalesPerson);

            CmFun.FunFillSearchLookUpEditFromItemMstEntityObject(sledItemName);

            CmFun.FunFillLookUpEditFromTaxMstEntityObject(ledTaxName);



            // These four values are kept as raw setting strings and are compared with "1" where
            // they are tested, so any other value counts as off.
            isDiscountItemLevel = CmFun.GetApplicationSettingsCodeValue(CommanSettings.ApplicationSettingsCode.ApplyDiscountPerItem.ToString());
            isDiscountTotalLevel = CmFun.GetApplicationSettingsCodeValue(CommanSettings.ApplicationSettingsCode.ApplyDiscountTotalAmount.ToString());
            isDiscountBeforeTax = CmFun.GetApplicationSettingsCodeValue(CommanSettings.ApplicationSettingsCode.ApplyDiscountBeforeTax.ToString());
            isDiscountAfterTax = CmFun.GetApplicationSettingsCodeValue(CommanSettings.ApplicationSettingsCode.ApplyDiscountAfterTax.ToString());


            // Check AppseSetting For Print Note Remark And Terms Condition

            txtTitle.Text = cmnstng.GetTextBoxApplicationSettings(CommanSettings.ApplicationSettingsCode.QuotPrinting_Title.ToString());
            // The show flags are parked in the Tag of the boxes they govern and read back just
            // below through ToString, so a Boolean true and the string "True" both pass the test.
            txtCustomerNotes.Tag = cmnstng.GetCheckBoxOrRaddioApplicationSettings(CommanSettings.ApplicationSettingsCode.QuotPrinting_ShowNotesRemarks.ToString());
            txtTermsAndConditions.Tag = cmnstng.GetCheckBoxOrRaddioApplicationSettings(CommanSettings.ApplicationSettingsCode.QuotPrinting_ShowTermsConditions.ToString());


            // When a flag is off, its box and label are hidden and the box's text is not filled
            // from settings.
            if (txtCustomerNotes.Tag.ToString() == "True")
            {
                txtCustomerNotes.Visible = true;
                lblNotesRemark.Visible = true;

                txtCustomerNotes.Text = cmnstng.GetTextBoxApplicationSettings(CommanSettings.ApplicationSettingsCode.QuotPrinting_NotesRemarks.ToString());
            }
            else
            {
                txtCustomerNotes.Visible = false;
                lblNotesRemark.Visible = false;

            }
            if (txtTermsAndConditions.Tag.ToString() == "True")
            {
                txtTermsAndConditions.Visible = true;
                LblTermsConditions.Visible = true;
                txtTermsAndConditions.Text = cmnstng.GetTextBoxApplicationSettings(CommanSettings.ApplicationSettingsCode.QuotPrinting_TermsConditions.ToString());

            }
            else
            {
                txtTermsAndConditions.Visible = false;
                LblTermsConditions.Visible = false;

            }




            ////////////      Check AppSetting For Item Level Discount      //////////////////////
            if (isDiscountItemLevel == "1")
            {

                // With item-level discount on, the before-tax pair is shown and the after-tax pair
                // is disabled, its layout columns 7 and 8 squeezed to zero width and its grid
                // columns hidden; the after-tax setting is not consulted here.
                txtDiscountPerBeforetax.Visible = true;
                txtDiscountAmtBeforetax.Visible = true;


                // An absolute width of 0 hides whatever the column holds while the controls stay
                // on the form, so their Text is still read by CalculateItemAmount.
                TabLayOut_ItemDetail.ColumnStyles[7].SizeType = SizeType.Absolute;
                TabLayOut_ItemDetail.ColumnStyles[7].Width = 0;

                TabLayOut_ItemDetail.ColumnStyles[8].SizeType = SizeType.Absolute;
                TabLayOut_ItemDetail.ColumnStyles[8].Width = 0;


                txtDiscountPerAfterTax.Enabled = false;
                txtDiscountAmtAfterTax.Enabled = false;


                DgvItemDetails.Columns["IDiscountAfterTaxPer"].Visible = false;
                DgvItemDetails.Columns["IDiscountAfterTaxAmt"].Visible = false;



            }
            else
            {
                // With item-level discount off, layout columns 4, 5, 7 and 8 are collapsed, all
                // four discount boxes disabled and all four discount grid columns hidden. The
                // boxes must still hold numbers, since CalculateItemAmount returns early when any
                // of them is empty.
                TabLayOut_ItemDetail.ColumnStyles[4].SizeType = SizeType.Absolute;
                TabLayOut_ItemDetail.ColumnStyles[4].Width = 0;

                TabLayOut_ItemDetail.ColumnStyles[5].SizeType = SizeType.Absolute;
                TabLayOut_ItemDetail.ColumnStyles[5].Width = 0;

                TabLayOut_ItemDetail.ColumnStyles[7].SizeType = SizeType.Absolute;
                TabLayOut_ItemDetail.ColumnStyles[7].Width = 0;

                TabLayOut_ItemDetail.ColumnStyles[8].SizeType = SizeType.Absolute;
                TabLayOut_ItemDetail.ColumnStyles[8].Width = 0;



                txtDiscountPerAfterTax.Enabled = false;
                txtDiscountAmtAfterTax.Enabled = false;


                txtDiscountPerBeforetax.Enabled = false;
                txtDiscountAmtBeforetax.Enabled = false;



                DgvItemDetails.Columns["IDiscountBeforeTaxPer"].Visible = false;
                DgvItemDetails.Columns["IDiscountBeforeTaxAmt"].Visible = false;


                DgvItemDetails.Columns["IDiscountAfterTaxPer"].Visible = false;
                DgvItemDetails.Columns["IDiscountAfterTaxAmt"].Visible = false;



            }





        }

        /// <summary>
        /// Rebuilds the totals grid from scratch with three fixed rows: Sub Total at index 0, Round
        /// Off at 1 and Total Amount at 2. Other methods reach the last two by Count - 2 and Count
        /// - 1, so later rows go between Sub Total and Round Off.
        /// </summary>
        private void SetCalculationGrid()
        {


            DgvCalculationDetail.Rows.Clear();
            // lOtherFieldCount sets how many rows above Total are skipped by
            // RecalculateTaxesBeforeDiscountAmt and kept by RefresTaxesCalculateGrid; at 1, only
            // Round Off and Total lie past the tax range.
            lOtherFieldCount = 1;

            try
            {
                DgvCalculationDetail.Rows.Add();
                // Sub Total's name, percentage and amount cells are read-only, so the user cannot
                // type into them.
                DgvCalculationDetail.Rows[0].Cells["LblName"].Value = "Sub Total";
                DgvCalculationDetail.Rows[0].Cells["LblName"].ReadOnly = true;
                DgvCalculationDetail.Rows[0].Cells["LblPer"].ReadOnly = true;
                DgvCalculationDetail.Rows[0].Cells["LblAmount"].Value = "0";
                DgvCalculationDetail.Rows[0].Cells["LblTaxCode"].Value = "0";
                DgvCalculationDetail.Rows[0].Cells["LblAmount"].ReadOnly = true;


                DgvCalculationDetail.Rows.Add();
                // Round Off keeps its amount cell editable while its percentage cell is locked;
                // CalculateFinalBillTotalAmount overwrites that amount when rounding is on.
                DgvCalculationDetail.Rows[1].Cells["LblName"].Value = "Round Off";
                DgvCalculationDetail.Rows[1].Cells["LblAmount"].Value = "0";
                DgvCalculationDetail.Rows[1].Cells["LblPer"].ReadOnly = true;
                DgvCalculationDetail.Rows[1].Cells["LblTaxCode"].Value = "0";


                /////////////  Total Amount Cell ///////////////
                DgvCalculationDetail.Rows.Add();
                DgvCalculationDetail.Rows[2].Cells["LblName"].Value = "Total Amount";
                DgvCalculationDetail.Rows[2].Cells["LblAmount"].Value = "0";
                DgvCalculationDetail.Rows[2].Cells["LblTaxCode"].Value = "0";
                // The whole Total Amount row is read-only; CalculateFinalBillTotalAmount fills it
                // as the grid's last row.
                DgvCalculationDetail.Rows[2].ReadOnly = true;


                SeNewLocationOfAddExtraButton();
                CalGridStyleApply();

                // Print-after-save follows the global setting and is checked only when it equals
                // "1".
                if (CommanSettings.gEnablePrintQuotatonAfterSave == "1")
                {
                    ChkPrintAfterSave.Checked = true;
                }
                else
                {
                    ChkPrintAfterSave.Checked = false;
                }


            }
            catch (Exception ex)
            {
                // A failure while building the grid is only shown to the user; rows added before
                // it stay in place.
                MessageBox.Show(ex.Message);
            }


        }

        /// <summary>
        /// Works out one line's amount from the entry boxes and pushes the result on through
        /// CalculateIncludeVatAmt. A box cleared while a new value is typed holds no number yet, so
        /// nothing is worked out until it does; a non-numeric box throws here. With qty 2 and rate
        /// 50 the base is 100, and a 10% before-tax discount gives 10, so the amount is 90.
        /// </summary>
        private void CalculateItemAmount()
        {
            double d_BAmue;

            if (txtQty.Text == "" || txtRate.Text == "" || txtDiscountPerBeforetax.Text == "" || txtDiscountAmtBeforetax.Text == "" || txtDiscountPerAfterTax.Text == "" || txtDiscountAmtAfterTax.Text == "")
                return;

            // The base is quantity times rate, both parsed as doubles, with no rounding.
            d_BAmue = Convert.ToDouble(txtQty.Text) * Convert.ToDouble(txtRate.Text);

            // Only a positive percentage recomputes the amount box, so at 0 percent the amount
            // already in the box is used as a flat discount.
            if (Convert.ToDouble(txtDiscountPerBeforetax.Text) > 0) // Qty * rate
            {
                // Math.Round with no digits gives a whole number and rounds halves to even: 12.5
                // becomes 12 and 13.5 becomes 14.
                double d_Disc = Math.Round((Convert.ToDouble(txtDiscountPerBeforetax.Text) * d_BAmue) / 100);
                txtDiscountAmtBeforetax.Text = d_Disc.ToString();
            }

            // The tax step runs only when item-level and after-tax discounts are both on;
            // otherwise no tax enters the line amount here, the after-tax percentage is ignored,
            // and whatever amount sits in txtDiscountAmtAfterTax is still subtracted below.
            if (isDiscountItemLevel == "1" && isDiscountAfterTax == "1")
            {

                // Adds the chosen tax on the base less the before-tax discount, rounded to a whole
                // number, before the after-tax discount is taken. A base of 100 with 4% becomes
                // 104, and a 5% after-tax discount then gives 5.
                int lTaxId = Convert.ToInt32(ledTaxName.EditValue);
                // A missing tax record counts as 0 percent, and a null EditValue converts to id 0.
                TaxesMst lTaxMst = db.TaxesMsts.Where(c => c.TaxId == lTaxId).FirstOrDefault();
                double d_BAmuegst = Math.Round((d_BAmue - Convert.ToDouble(txtDiscountAmtBeforetax.Text)) * Convert.ToDouble(lTaxMst == null ? 0 : lTaxMst.TaxPer) / 100);
                d_BAmue = d_BAmue + d_BAmuegst;


                double d_Disc = Math.Round((Convert.ToDouble(txtDiscountPerAfterTax.Text) * d_BAmue) / 100);   // Qty * rate + Disc
                txtDiscountAmtAfterTax.Text = d_Disc.ToString();
            }

            // Trace for qty 2, rate 50, 10% before tax, 4% tax and 5% after tax: base 100,
            // discount 10, tax on 90 is 3.6 rounded to 4, giving 104; the after-tax discount 5.2
            // rounds to 5; amount 104 - (10 + 5) = 89.
            TxtItemAmount.Text =  Convert.ToString(d_BAmue - (Convert.ToDouble(txtDiscountAmtBeforetax.Text) + Convert.ToDouble(txtDiscountAmtAfterTax.Text))); // Qty * rate + Disc - Disc2
            // Text and Tag leave here equal; AddItemInItemGrid stores the Tag as IAmount and the
            // Text as INetAmount, and CalculateIncludeVatAmt runs in between.
            TxtItemAmount.Tag = TxtItemAmount.Text;

            CalculateIncludeVatAmt();

        }








        /// <summary>
        /// Writes the entry boxes into DgvItemDetails, over the edited row when lItmEditFlg is set
        /// or else into a new row, then refreshes the bill. Quantity, rate and discount boxes must
        /// hold decimals, or Convert throws midway with earlier cells already written.
        /// </summary>
        private void AddItemInItemGrid()
        {
            int iRowNo;


            if (lItmEditFlg == true)
            {
                // The row index comes from the serial in LblItemDetail.Tag, so serial 3 edits row
                // 2; this holds only while ReOrderItemDetailSrno keeps serials equal to position
                // plus one.
                iRowNo = Convert.ToInt16(LblItemDetail.Tag)-1;

                DgvItemDetails.Rows[iRowNo].Cells["ISrNo"].Value = LblItemDetail.Tag;
                DgvItemDetails.Rows[iRowNo].Cells["IItemCode"].Value = sledItemName.EditValue;
                DgvItemDetails.Rows[iRowNo].Cells["IItemName"].Value = sledItemName.Text;
                DgvItemDetails.Rows[iRowNo].Cells["IItemDesc"].Value = txtItemDescription.Text;
                DgvItemDetails.Rows[iRowNo].Cells["IQty"].Value = Convert.ToDecimal(txtQty.Text);
                DgvItemDetails.Rows[iRowNo].Cells["IRate"].Value = Convert.ToDecimal(txtRate.Text);
                DgvItemDetails.Rows[iRowNo].Cells["IUnit"].Value = txtUnit.Text;
                DgvItemDetails.Rows[iRowNo].Cells["IDiscountBeforeTaxPer"].Value = Convert.ToDecimal(txtDiscountPerBeforetax.Text);
                DgvItemDetails.Rows[iRowNo].Cells["IDiscountBeforeTaxAmt"].Value = Convert.ToDecimal(txtDiscountAmtBeforetax.Text);
                DgvItemDetails.Rows[iRowNo].Cells["ITaxName"].Value = ledTaxName.Text;
                DgvItemDetails.Rows[iRowNo].Cells["ITaxCode"].Value = ledTaxName.EditValue;
                DgvItemDetails.Rows[iRowNo].Cells["IDiscountAfterTaxPer"].Value = Convert.ToDecimal(txtDiscountPerAfterTax.Text);
                DgvItemDetails.Rows[iRowNo].Cells["IDiscountAfterTaxAmt"].Value = Convert.ToDecimal(txtDiscountAmtAfterTax.Text);
                DgvItemDetails.Rows[iRowNo].Cells["IAmtIncludeTax"].Value = ChkAmountIncludeTax.CheckState;
                DgvItemDetails.Rows[iRowNo].Cells["IAmount"].Value = Convert.ToDecimal(TxtItemAmount.Tag).ToString("0.00");
                DgvItemDetails.Rows[iRowNo].Cells["INetAmount"].Value = Convert.ToDecimal(TxtItemAmount.Text).ToString("0.00");
                // Per-quantity values divide by txtQty, so a zero quantity throws
                // DivideByZeroException after the other cells of the row are set; a discount of 10
                // over qty 4 stores 2.50.
                DgvItemDetails.Rows[iRowNo].Cells["IDiscountBeforeTaxAmtPerQty"].Value = (Convert.ToDecimal(txtDiscountAmtBeforetax.Text) / Convert.ToDecimal(txtQty.Text)).ToString("0.00");
                DgvItemDetails.Rows[iRowNo].Cells["IAmountPerQty"].Value = (Convert.ToDecimal(TxtItemAmount.Tag) / Convert.ToDecimal(txtQty.Text)).ToString("0.00");
                DgvItemDetails.Rows[iRowNo].Cells["INetAmountPerQty"].Value = (Convert.ToDecimal(TxtItemAmount.Text) / Convert.ToDecimal(txtQty.Text)).ToString("0.00");






                // Leaving edit mode here makes the next add append instead of overwrite.
                lItmEditFlg = false;
                LblItemDetail.Tag = "";

            }
            else
            {
                // Rows.Add returns the new row's index, and ISrNo is taken from the row count
                // after the add.
                iRowNo = DgvItemDetails.Rows.Add();

                DgvItemDetails.Rows[iRowNo].Cells["ISrNo"].Value = DgvItemDetails.Rows.Count;
                DgvItemDetails.Rows[iRowNo].Cells["IItemCode"].Value = sledItemName.EditValue;
                DgvItemDetails.Rows[iRowNo].Cells["IItemName"].Value = sledItemName.Text;
                DgvItemDetails.Rows[iRowNo].Cells["IItemDesc"].Value = txtItemDescription.Text;
                DgvItemDetails.Rows[iRowNo].Cells["IQty"].Value = Convert.ToDecimal(txtQty.Text);
                DgvItemDetails.Rows[iRowNo].Cells["IRate"].Value = Convert.ToDecimal(txtRate.Text);
                DgvItemDetails.Rows[iRowNo].Cells["IUnit"].Value = txtUnit.Text;
                DgvItemDetails.Rows[iRowNo].Cells["IDiscountBeforeTaxPer"].Value = Convert.ToDecimal(txtDiscountPerBeforetax.Text);
                DgvItemDetails.Rows[iRowNo].Cells["IDiscountBeforeTaxAmt"].Value = Convert.ToDecimal(txtDiscountAmtBeforetax.Text);
                DgvItemDetails.Rows[iRowNo].Cells["ITaxName"].Value = ledTaxName.Text;
                DgvItemDetails.Rows[iRowNo].Cells["ITaxCode"].Value = ledTaxName.EditValue;
                DgvItemDetails.Rows[iRowNo].Cells["IDiscountAfterTaxPer"].Value = Convert.ToDecimal(txtDiscountPerAfterTax.Text);
                DgvItemDetails.Rows[iRowNo].Cells["IDiscountAfterTaxAmt"].Value = Convert.ToDecimal(txtDiscountAmtAfterTax.Text);
                DgvItemDetails.Rows[iRowNo].Cells["IAmtIncludeTax"].Value = ChkAmountIncludeTax.CheckState;
                DgvItemDetails.Rows[iRowNo].Cells["IAmount"].Value = Convert.ToDecimal(TxtItemAmount.Tag).ToString("0.00");
                DgvItemDetails.Rows[iRowNo].Cells["INetAmount"].Value = Convert.ToDecimal(TxtItemAmount.Text).ToString("0.00");
                DgvItemDetails.Rows[iRowNo].Cells["IDiscountBeforeTaxAmtPerQty"].Value = (Convert.ToDecimal(txtDiscountAmtBeforetax.Text) / Convert.ToDecimal(txtQty.Text)).ToString("0.00");

                DgvItemDetails.Rows[iRowNo].Cells["IAmountPerQty"].Value = (Convert.ToDecimal(TxtItemAmount.Tag) / Convert.ToDecimal(txtQty.Text)).ToString("0.00");
                DgvItemDetails.Rows[iRowNo].Cells["INetAmountPerQty"].Value = (Convert.ToDecimal(TxtItemAmount.Text) / Convert.ToDecimal(txtQty.Text)).ToString("0.00");

            }

            CalculateBillAmount();

        }


        /// <summary>
        /// Resets the entry boxes to defaults, quantity 1 and zeros for rate, discounts and amount,
        /// so CalculateItemAmount finds no empty box. Clearing the Tag drops the stored serial of
        /// an edited row.
        /// </summary>
        private void ClearItemDetailControls()
        {
            try
            {
                LblItemDetail.Tag = "";
                txtQty.Text = "1";
                txtRate.Text = "0";
                txtUnit.Text = "";
                txtDiscountPerBeforetax.Text = "0";
                txtDiscountAmtBeforetax.Text = "0";
                txtDiscountPerAfterTax.Text = "0";
                txtDiscountAmtAfterTax.Text = "0";
                ledTaxName.EditValue = null;
                TxtItemAmount.Text = "0";
                txtItemDescription.Text = "";
                ChkAmountIncludeTax.Checked = false;
                sledItemName.Properties.NullValuePrompt = "";
                sledItemName.Properties.NullValuePromptShowForEmptyValue=true;
                sledItemName.EditValue = null;
                sledItemName.Properties.NullText = "Select Item";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }



        #endregion

        
        #region Button Event

        private void BtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opens the serial-number dialog for this transaction type and, after it closes, rereads
        /// the series only for a new quotation; an edited one does not reread it.
        /// </summary>
        private void pBtnNumberSettings_Click(object sender, EventArgs e)
        {
            SerialNumberUpdater numsetings = new SerialNumberUpdater();
            numsetings.mTransactionType = mTransactionType;
            numsetings.ShowDialog();

            if (PkVal <= 0)
                GetBillSeries();
        }

        /// <summary>
        /// After the modal customer dialog closes, the lookup is refilled so a customer added there
        /// can be picked.
        /// </summary>
        private void pBtnNewCustomer_Click(object sender, EventArgs e)
        {
            CustomerEntry custentry = new CustomerEntry();
            custentry.ShowDialog();

            CmFun.FunFillSearchLookUpEditFromCustomerEntityObject(sledCustomerName);
            sledCustomerName.Focus();

        }

        private void pBtnNewSalesPerson_Click(object sender, EventArgs e)
        {
            SalesPersonEntry sperson = new SalesPersonEntry();

            // A selected sales person opens the dialog on that record; with none selected, null
            // converts to 0 and the dialog gets no PkVal.
            if (Convert.ToInt32(sledSalesPerson.EditValue) > 0) // Check PK value for update the record
            {
                sperson.PkVal = Convert.ToInt32(sledSalesPerson.EditValue);
            }

            sperson.ShowDialog();

            CmFun.FunFillSearchLookUpEditFromSalesPersonEntityObject(sledSalesPerson);
            sledSalesPerson.Focus();
        }

        /// <summary>
        /// The item lookup is refilled after the modal dialog closes, so a new item appears in it.
        /// </summary>
        private void pBtnNewItemEntry_Click(object sender, EventArgs e)
        {
            ItemEntry itmentry = new ItemEntry();
            itmentry.ShowDialog();

            CmFun.FunFillSearchLookUpEditFromItemMstEntityObject(sledItemName);
            sledItemName.Focus();
        }

        #endregion

        #region Control Events
        private void sledItemName_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // A null EditValue converts to 0, so no item is found and the fields stay cleared.
                int ItemIndex = Convert.ToInt32(sledItemName.EditValue);
                ItemMst itmst;

                // Rate, unit and tax are reset before the lookup so an unknown item leaves them
                // blank; the description is replaced only when the item is found.
                txtRate.Text = "0";
                txtUnit.Text = "";
                ledTaxName.EditValue = null;

                // A short-lived context serves this one query and is disposed right after it.
                DortalixDbEntities dbitm = new DortalixDbEntities();

                itmst = dbitm.ItemMsts.Where(itmmst => itmmst.ItemId == ItemIndex).FirstOrDefault();
                dbitm.Dispose();

                if (itmst != null)
                {
                    txtRate.Text = itmst.Price.ToString();
                    txtUnit.Text = itmst.Unit.ToString();
                    txtItemDescription.Text = itmst.ItemDescription;
                    ledTaxName.EditValue = itmst.TaxId;

                    // The include-tax box follows the item's PriceIncludeTax and is checked only
                    // for "1".
                    if (itmst.PriceIncludeTax == "1")
                        ChkAmountIncludeTax.Checked = true;
                    else
                        ChkAmountIncludeTax.Checked = false;


                    CalculateItemAmount();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }


        }

        private void txtQty_EditValueChanged(object sender, EventArgs e)
        {
            CalculateItemAmount();
        }

        private void txtRate_EditValueChanged(object sender, EventArgs e)
        {
            CalculateItemAmount();
        }


        private void txtDiscountPerBeforetax_EditValueChanged(object sender, EventArgs e)
        {


            if (txtDiscountPerBeforetax.Text != "" && Convert.ToDouble(txtDiscountPerBeforetax.Text) == 0)
            {
                txtDiscountAmtBeforetax.Text = "0";
            }

            CalculateItemAmount();

        }

        private void txtDiscountAmtBeforetax_EditValueChanged(object sender, EventArgs e)
        {
            CalculateItemAmount();
        }

        private void ledTaxName_EditValueChanged(object sender, EventArgs e)
        {
            CalculateItemAmount();
        }

        private void txtDiscountPerAfterTax_EditValueChanged(object sender, EventArgs e)
        {
            CalculateItemAmount();
        }

        private void txtDiscountAmtAfterTax_EditValueChanged(object sender, EventArgs e)
        {
            CalculateItemAmount();
        }

        private void TxtItemAmount_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Enters edit mode for the current row: the flag is set and the row's serial saved in
        /// LblItemDetail.Tag, which AddItemInItemGrid later turns back into a row index. The row
        /// comes from CurrentCell, not from the event arguments.
        /// </summary>
        private void dgvItemDetail_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            lItmEditFlg = true;
            LblItemDetail.Tag = DgvItemDetails.Rows[DgvItemDetails.CurrentCell.RowIndex].Cells["ISrNo"].Value;

            EditFillItemdetailControls(DgvItemDetails.CurrentCell.RowIndex);
        }

        /// <summary>
        /// Copies a grid row back into the entry boxes, reversing AddItemInItemGrid. The item is
        /// set first; if its change handler runs and reloads price and tax from the item master,
        /// the lines after it put back the row's stored values, so this order matters.
        /// </summary>
        private void EditFillItemdetailControls(int i_indx)
        {
            sledItemName.EditValue = Convert.ToInt32(DgvItemDetails.Rows[i_indx].Cells["IItemCode"].Value);
            sledItemName.Tag = Convert.ToInt32(DgvItemDetails.Rows[i_indx].Cells["IItemCode"].Value);
            txtItemDescription.Text = DgvItemDetails.Rows[i_indx].Cells["IItemDesc"].Value.ToString();

            txtQty.Text = DgvItemDetails.Rows[i_indx].Cells["IQty"].Value.ToString();
            txtRate.Text = DgvItemDetails.Rows[i_indx].Cells["IRate"].Value.ToString();
            txtUnit.Text = DgvItemDetails.Rows[i_indx].Cells["IUnit"].Value.ToString();
            txtDiscountPerBeforetax.Text = DgvItemDetails.Rows[i_indx].Cells["IDiscountBeforeTaxPer"].Value.ToString();
            txtDiscountAmtBeforetax.Text = DgvItemDetails.Rows[i_indx].Cells["IDiscountBeforeTaxAmt"].Value.ToString();
            ledTaxName.EditValue = Convert.ToInt32(DgvItemDetails.Rows[i_indx].Cells["ITaxCode"].Value);
            txtDiscountPerAfterTax.Text = DgvItemDetails.Rows[i_indx].Cells["IDiscountAfterTaxPer"].Value.ToString();
            txtDiscountAmtAfterTax.Text = DgvItemDetails.Rows[i_indx].Cells["IDiscountAfterTaxAmt"].Value.ToString();
            // Text and Tag get INetAmount and IAmount, the two values AddItemInItemGrid wrote from
            // them.
            TxtItemAmount.Text = DgvItemDetails.Rows[i_indx].Cells["INetAmount"].Value.ToString();
            TxtItemAmount.Tag = DgvItemDetails.Rows[i_indx].Cells["IAmount"].Value.ToString();
            // IAmtIncludeTax holds the CheckState written by AddItemInItemGrid and is turned back
            // into a Boolean here.
            ChkAmountIncludeTax.Checked = Convert.ToBoolean(DgvItemDetails.Rows[i_indx].Cells["IAmtIncludeTax"].Value);

            sledItemName.Focus();
            sledItemName.ClosePopup();
        }



        /// <summary>
        /// Form-level shortcuts: Ctrl+S runs the save handler and F2 moves focus to the totals
        /// grid. Control.ModifierKeys must equal Keys.Control exactly, so Ctrl+Shift+S does not
        /// save. Keys typed in child controls reach this handler only when the form's KeyPreview is
        /// on.
        /// </summary>
        private void SalesQuotation_KeyDown(object sender, KeyEventArgs e)
        {


            if (e.KeyCode == Keys.S & Control.ModifierKeys == Keys.Control)
            {
                BtnSave_Click(sender, e);
            }

            if (e.KeyCode == Keys.F2)
            {
                DgvCalculationDetail.Focus();
            }



        }

        private void sledItemName_Leave(object sender, EventArgs e)
        {
            
        }

        private void sledItemName_Validating(object sender, CancelEventArgs e)
        {
        }

        #endregion

        private void dgvItemDetail_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void dgvItemDetail_KeyDown(object sender, KeyEventArgs e)
        {


            if (e.KeyCode == Keys.Delete && DgvItemDetails.CurrentCell != null)
            {

                DialogResult delret;
                // Answering No returns before anything changes, so serials and edit state stay as
                // they were.
                delret = DevExpress.XtraEditors.XtraMessageBox.Show("Are You sure want to delete item ?", "Alert", MessageBoxButtons.YesNo);

                if (delret == DialogResult.No)
                    return;

                // Serial numbers must be renumbered before recalculating, because edit mode finds
                // a row by its serial number. A row in edit mode keeps its place: the serial in the
                // Tag follows the renumbering, and deleting that row itself ends the edit.
                DataGridViewRow lEditRow = lItmEditFlg ? DgvItemDetails.Rows[Convert.ToInt32(LblItemDetail.Tag) - 1] : null;
                DgvItemDetails.Rows.RemoveAt(DgvItemDetails.CurrentCell.RowIndex);
                ReOrderItemDetailSrno();
                // A removed row's DataGridView becomes null, which is how the case of deleting the
                // edited row itself is told apart.
                lItmEditFlg = lEditRow != null && lEditRow.DataGridView != null;
                LblItemDetail.Tag = lItmEditFlg ? lEditRow.Cells["ISrNo"].Value : "";
                CalculateBillAmount();

            }
        }

        /// <summary>
        /// Writes serials 1 to Count in row order, so each serial minus one is its row index again
        /// after a deletion.
        /// </summary>
        private void ReOrderItemDetailSrno()
        {
            for (int i = 1; i <= DgvItemDetails.Rows.Count; i++)
            {
                DgvItemDetails.Rows[i - 1].Cells["ISrno"].Value = i;
            }
        }



        /// <summary>
        /// Sets each tax row, from index 1 up to the row before the extra lines, Round Off and
        /// Total, to its lblper percentage of the given base. With lblper 5 and a base of 200, the
        /// row's amount is 10.
        /// </summary>
        private void RecalculateTaxesBeforeDiscountAmt(decimal d_BaseAmount)
        {
            int i = 1;

            // With five rows (Sub Total, two taxes, Round Off, Total) and lOtherFieldCount 1, k
            // runs from 2 down to 1, so only the two tax rows change. A null lblper cell converts
            // to 0.
            for (int k = DgvCalculationDetail.Rows.Count - 2 - lOtherFieldCount; k >= i; k--) // Last Netamount, & roundoff are not recalculated
            {

                DgvCalculationDetail.Rows[k].Cells["lblAmount"].Value = (Convert.ToDecimal(DgvCalculationDetail.Rows[k].Cells["lblper"].Value) * d_BaseAmount) / 100;

            }

        }

        /// <summary>
        /// Adds the amounts of every row from Sub Total up to the row before Round Off; with five
        /// rows it sums rows 0, 1 and 2. Unlike RecalculateTaxesBeforeDiscountAmt, it ignores
        /// lOtherFieldCount.
        /// </summary>
        private decimal RecalculateTaxesAfterDiscountAmt()
        {
            int i = 0;

            int j = DgvCalculationDetail.Rows.Count - 3;

            decimal d_TaxAmt = 0;

            for (int k = i; k <= j; k++) // Last Netamount, & roundoff are not recalculated
            {
                d_TaxAmt = d_TaxAmt + Convert.ToDecimal(DgvCalculationDetail.Rows[k].Cells["lblAmount"].Value);
            }

            return d_TaxAmt;
        }





        /// <summary>
        /// Rebuilds the bill total from Sub Total plus every row between it and Round Off, writes
        /// it to the Total row and LblBillAmount, then applies rounding when the round-off setting
        /// is "1". The old Round Off amount is left out of the sum, so rerunning never adds it
        /// twice.
        /// </summary>
        private void CalculateFinalBillTotalAmount()
        {

            decimal d_TAmt;

            d_TAmt = Convert.ToDecimal(DgvCalculationDetail.Rows[0].Cells["lblAmount"].Value);



            int i = 1;
            int j = DgvCalculationDetail.Rows.Count - 3;

            decimal k_TaxValPlus = 0;



            for (int k = i; k <= j; k++)
            {
                // The running sum is rounded to two decimals, halves to even, after each row, so
                // amounts 1.005 and 2.005 give 3.00 rather than 3.01.
                k_TaxValPlus = decimal.Round(k_TaxValPlus + Convert.ToDecimal(DgvCalculationDetail.Rows[k].Cells["lblAmount"].Value), 2);
            }


            decimal tamt = d_TAmt + k_TaxValPlus;

            DgvCalculationDetail.Rows[DgvCalculationDetail.Rows.Count - 1].Cells["lblAmount"].Value = tamt;



            LblBillAmount.Text = tamt.ToString();



            if (CommanSettings.gEnableRoundOff == "1")
            {
                DgvCalculationDetail.Rows[DgvCalculationDetail.Rows.Count - 2].Cells["lblAmount"].Value = 0;

                decimal tofaixamt;
                tofaixamt = Convert.ToDecimal(LblBillAmount.Text);

                decimal roundamt;
                // decimal.Round without digits rounds halves to even, so 104.50 becomes 104 with
                // round off -0.50, and 102.37 becomes 102 with round off -0.37. The total is read
                // back from LblBillAmount's text, so it passes through a string conversion in the
                // current culture.
                roundamt = decimal.Round(Convert.ToDecimal(LblBillAmount.Text));

                decimal roundoffTotalamt;
                roundoffTotalamt = roundamt - tofaixamt;

                DgvCalculationDetail.Rows[DgvCalculationDetail.Rows.Count - 2].Cells["lblAmount"].Value = roundoffTotalamt.ToString("0.00");
                // Round Off, Total and the label are then written as strings with two decimals.
                DgvCalculationDetail.Rows[DgvCalculationDetail.Rows.Count - 1].Cells["lblAmount"].Value = roundamt.ToString("0.00");

                LblBillAmount.Text = roundamt.ToString("0.00");
            }



        }

        /// <summary>
        /// Removes every tax row, keeping Sub Total and the last lOtherFieldCount + 1 rows. The
        /// bound j is taken before removing, and each pass removes index 1 as the rows shift up;
        /// with five rows and lOtherFieldCount 1, j is 3 and two rows go, leaving three.
        /// </summary>
        private void RefresTaxesCalculateGrid()
        {
            int i = 1;
            int j = DgvCalculationDetail.Rows.Count - (1 + lOtherFieldCount);

            for (int k = i; k < j; k++)
            {
                DgvCalculationDetail.Rows.RemoveAt(i);
            }
        }
    }

}
