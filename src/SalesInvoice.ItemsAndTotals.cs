/*
 * Handles item entry, per-line amounts, the item grid and the bill calculation grid for the sales
 * invoice form. Edits to the item boxes fire handlers that call CalculateItemAmount, which fills
 * TxtItemAmount. AddItemInItemGrid then copies the boxes into a new or edited DgvItemDetails row
 * and asks CalculateBillAmount to refresh the bill. lItmEditFlg and the serial kept in
 * LblItemDetail.Tag tie together the double-click edit, the delete key and the add. The
 * calculation grid has Sub Total at row 0 and Round Off and Total Amount as its last two rows, and
 * every total method indexes rows by that layout.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DortalixBillingDataModel;
using DevExpress.XtraReports.UI;
using DevExpress.XtraEditors;

namespace BriraVex
{
    public partial class SalesInvoice : Form
    {
        /// <summary>
        /// Rebuilds the calculation grid with only its three fixed rows, in the order the total
        /// methods rely on: Sub Total at 0, Round Off at Count-2 and Total Amount at Count-1. With
        /// no extra rows the range 1..Count-3 is empty, so those methods add nothing between the
        /// fixed rows. lOtherFieldCount is reset to 1 for RefresTaxesCalculateGrid. Any exception
        /// is only shown in a message box, which can leave the grid partly built.
        /// </summary>
        private void SetCalculationGrid()
        {
            DgvCalculationDetail.Rows.Clear();
            lOtherFieldCount = 1;
            try
            {
                DgvCalculationDetail.Rows.Add();
                DgvCalculationDetail.Rows[0].Cells["LblName"].Value = "Sub Total";
                DgvCalculationDetail.Rows[0].Cells["LblName"].ReadOnly = true;
                DgvCalculationDetail.Rows[0].Cells["LblPer"].ReadOnly = true;
                DgvCalculationDetail.Rows[0].Cells["LblAmount"].Value = "0";
                DgvCalculationDetail.Rows[0].Cells["LblTaxCode"].Value = "0";
                DgvCalculationDetail.Rows[0].Cells["LblAmount"].ReadOnly = true;

                DgvCalculationDetail.Rows.Add();
                DgvCalculationDetail.Rows[1].Cells["LblName"].Value = "Round Off";
                DgvCalculationDetail.Rows[1].Cells["LblAmount"].Value = "0";
                DgvCalculationDetail.Rows[1].Cells["LblPer"].ReadOnly = true;
                DgvCalculationDetail.Rows[1].Cells["LblTaxCode"].Value = "0";

                DgvCalculationDetail.Rows.Add();
                DgvCalculationDetail.Rows[2].Cells["LblName"].Value = "Total Amount";
                DgvCalculationDetail.Rows[2].Cells["LblAmount"].Value = "0";
                DgvCalculationDetail.Rows[2].Cells["LblTaxCode"].Value = "0";
                DgvCalculationDetail.Rows[2].ReadOnly = true;

                SeNewLocationOfAddExtraButton();

                CalGridStyleApply();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Example: qty 2 and rate 50 give 100. A 10 percent before-tax discount gives 10. In the
        /// after-tax branch the chosen tax is added on the discounted 90, at 5 percent
        /// Math.Round(4.5) = 4 (104), and 5 percent of 104 is Math.Round(5.2) = 5. The item amount
        /// is 104 - (10 + 5) = 89.
        /// </summary>
        private void CalculateItemAmount()
        {
            double Amount = 0;
            // A box cleared to type a new value holds no number yet, so the amount waits for it.
            if (txtQty.Text.Length == 0 || txtRate.Text.Length == 0 || txtDiscountPerBeforetax.Text.Length == 0 || txtDiscountAmtBeforetax.Text.Length == 0) return;
            // Gross amount before any discount or tax, for example qty 3 and rate 40 give 120.
            Amount = Convert.ToDouble(txtQty.Text) * Convert.ToDouble(txtRate.Text);

            // The amount box is rewritten only for a positive percent, so a typed amount stands
            // when the percent is 0.
            if (Convert.ToDouble(txtDiscountPerBeforetax.Text) > 0)
            {
                // Math.Round on a double rounds halves to the even neighbour, so 12.5 becomes 12
                // and 13.5 becomes 14.
                double DisPer = Math.Round((Convert.ToDouble(this.txtDiscountPerBeforetax.Text) * Amount) / 100);
                this.txtDiscountAmtBeforetax.Text = DisPer.ToString();
            }

            // This branch runs only when both flags hold the string "1". Otherwise the after-tax
            // discount amount is left as the box already holds it.
            if (isDiscountItemLevel == "1" && isDiscountAfterTax == "1")
            {
                // The chosen tax is taken on the amount less the before-tax discount.
                int lTaxId = Convert.ToInt32(ledTaxName.EditValue);
                TaxesMst lTaxMst = db.TaxesMsts.Where(c => c.TaxId == lTaxId).FirstOrDefault();
                // A missing tax record counts as 0 percent, so the amount then passes through
                // unchanged.
                var TaxAmt = Math.Round((Amount - Convert.ToDouble(txtDiscountAmtBeforetax.Text)) * Convert.ToDouble(lTaxMst == null ? 0 : lTaxMst.TaxPer) / 100);
                Amount = Amount + TaxAmt;
                double Dis = Math.Round((Convert.ToDouble(this.txtDiscountPerAfterTax.Text) * Amount) / 100);
                this.txtDiscountAmtAfterTax.Text = Dis.ToString();
            }
            // The net is the running amount less both discount amounts, read back from their boxes
            // as strings.
            this.TxtItemAmount.Text = Convert.ToString(Amount - (Convert.ToDouble(txtDiscountAmtBeforetax.Text) + Convert.ToDouble(txtDiscountAmtAfterTax.Text)));
            // The Tag keeps the amount computed here. AddItemInItemGrid stores the Tag as IAmount
            // and the box's current text as INetAmount.
            this.TxtItemAmount.Tag = TxtItemAmount.Text;
            CalculateIncludeVatAmt();
        }

        #region ***************** ADD ITEMS LOCALLY IN ITEM GRID

        private void AddItemInItemGrid()
        {
            int itmindx;
            // In edit mode the boxes overwrite the row picked by double-click. Otherwise a new row
            // is appended.
            if (lItmEditFlg)
            {
                // The Tag holds the 1-based serial, so serial 3 maps to row index 2.
                itmindx = Convert.ToInt16(LblItemDetail.Tag) - 1;
                DgvItemDetails.Rows[itmindx].Cells["ISrNo"].Value = LblItemDetail.Tag;
                DgvItemDetails.Rows[itmindx].Cells["IItemCode"].Value = sledItemName.EditValue;
                DgvItemDetails.Rows[itmindx].Cells["IItemName"].Value = sledItemName.Text;
                DgvItemDetails.Rows[itmindx].Cells["IItemDesc"].Value = txtItemDescription.Text;
                DgvItemDetails.Rows[itmindx].Cells["IQty"].Value = Convert.ToDecimal(txtQty.Text);
                DgvItemDetails.Rows[itmindx].Cells["IRate"].Value = Convert.ToDecimal(txtRate.Text);
                DgvItemDetails.Rows[itmindx].Cells["IUnit"].Value = txtUnit.Text;
                DgvItemDetails.Rows[itmindx].Cells["IDiscountBeforeTaxPer"].Value = Convert.ToDecimal(txtDiscountPerBeforetax.Text);
                DgvItemDetails.Rows[itmindx].Cells["IDiscountBeforeTaxAmt"].Value = Convert.ToDecimal(txtDiscountAmtBeforetax.Text);
                DgvItemDetails.Rows[itmindx].Cells["ITaxName"].Value = ledTaxName.Text;
                DgvItemDetails.Rows[itmindx].Cells["ITaxCode"].Value = ledTaxName.EditValue;
                DgvItemDetails.Rows[itmindx].Cells["IDiscountAfterTaxPer"].Value = Convert.ToDecimal(txtDiscountPerAfterTax.Text);
                DgvItemDetails.Rows[itmindx].Cells["IDiscountAfterTaxAmt"].Value = Convert.ToDecimal(txtDiscountAmtAfterTax.Text);
                DgvItemDetails.Rows[itmindx].Cells["IAmtIncludeTax"].Value = ChkAmountIncludeTax.CheckState;
                // Amounts are stored as strings with two decimals, so later readers convert them
                // back with Convert.ToDecimal.
                DgvItemDetails.Rows[itmindx].Cells["IAmount"].Value = Convert.ToDecimal(TxtItemAmount.Tag).ToString("0.00");
                DgvItemDetails.Rows[itmindx].Cells["INetAmount"].Value = Convert.ToDecimal(TxtItemAmount.Text).ToString("0.00");
                // Per-unit values divide by the quantity. For example, a discount of 10 on qty 4
                // gives 2.50.
                DgvItemDetails.Rows[itmindx].Cells["IDiscountBeforeTaxAmtPerQty"].Value = (Convert.ToDecimal(txtDiscountAmtBeforetax.Text) / Convert.ToDecimal(txtQty.Text)).ToString("0.00");
                DgvItemDetails.Rows[itmindx].Cells["IAmountPerQty"].Value = (Convert.ToDecimal(TxtItemAmount.Tag) / Convert.ToDecimal(txtQty.Text)).ToString("0.00");
                DgvItemDetails.Rows[itmindx].Cells["INetAmountPerQty"].Value = (Convert.ToDecimal(TxtItemAmount.Text) / Convert.ToDecimal(txtQty.Text)).ToString("0.00");
                // Leaving edit mode here makes the next add append a row instead of overwriting
                // this one.
                lItmEditFlg = false;
                LblItemDetail.Tag = "";
            }
            else
            {

                itmindx = DgvItemDetails.Rows.Add();
                // The serial is the row count after the add. The edit path later turns a serial
                // back into a row index by subtracting 1.
                DgvItemDetails.Rows[itmindx].Cells["ISrNo"].Value = DgvItemDetails.Rows.Count;
                DgvItemDetails.Rows[itmindx].Cells["IItemCode"].Value = sledItemName.EditValue;
                DgvItemDetails.Rows[itmindx].Cells["IItemName"].Value = sledItemName.Text;
                DgvItemDetails.Rows[itmindx].Cells["IItemDesc"].Value = txtItemDescription.Text;
                DgvItemDetails.Rows[itmindx].Cells["IQty"].Value = Convert.ToDecimal(txtQty.Text);
                DgvItemDetails.Rows[itmindx].Cells["IRate"].Value = Convert.ToDecimal(txtRate.Text);
                DgvItemDetails.Rows[itmindx].Cells["IUnit"].Value = txtUnit.Text;
                DgvItemDetails.Rows[itmindx].Cells["IDiscountBeforeTaxPer"].Value = Convert.ToDecimal(txtDiscountPerBeforetax.Text);
                DgvItemDetails.Rows[itmindx].Cells["IDiscountBeforeTaxAmt"].Value = Convert.ToDecimal(txtDiscountAmtBeforetax.Text);
                DgvItemDetails.Rows[itmindx].Cells["ITaxName"].Value = ledTaxName.Text;
                DgvItemDetails.Rows[itmindx].Cells["ITaxCode"].Value = ledTaxName.EditValue;
                DgvItemDetails.Rows[itmindx].Cells["IDiscountAfterTaxPer"].Value = Convert.ToDecimal(txtDiscountPerAfterTax.Text);
                DgvItemDetails.Rows[itmindx].Cells["IDiscountAfterTaxAmt"].Value = Convert.ToDecimal(txtDiscountAmtAfterTax.Text);
                DgvItemDetails.Rows[itmindx].Cells["IAmtIncludeTax"].Value = ChkAmountIncludeTax.CheckState;
                DgvItemDetails.Rows[itmindx].Cells["IAmount"].Value = Convert.ToDecimal(TxtItemAmount.Tag).ToString("0.00");
                DgvItemDetails.Rows[itmindx].Cells["INetAmount"].Value = Convert.ToDecimal(TxtItemAmount.Text).ToString("0.00");


                DgvItemDetails.Rows[itmindx].Cells["IDiscountBeforeTaxAmtPerQty"].Value = (Convert.ToDecimal(txtDiscountAmtBeforetax.Text) / Convert.ToDecimal(txtQty.Text)).ToString("0.00");
                DgvItemDetails.Rows[itmindx].Cells["IAmountPerQty"].Value = (Convert.ToDecimal(TxtItemAmount.Tag) / Convert.ToDecimal(txtQty.Text)).ToString("0.00");
                DgvItemDetails.Rows[itmindx].Cells["INetAmountPerQty"].Value = (Convert.ToDecimal(TxtItemAmount.Text) / Convert.ToDecimal(txtQty.Text)).ToString("0.00");
            }

            // Both paths end by refreshing the bill totals from the item grid.
            CalculateBillAmount();
        }

        /// <summary>
        /// Resets the item boxes for the next entry. It also clears the edit serial in
        /// LblItemDetail.Tag.
        /// </summary>
        private void ClearItemDetailControls()
        {
            try
            {
                LblItemDetail.Tag = "";
                // Quantity 1 and zeros in the numeric boxes keep CalculateItemAmount's empty-box
                // check from returning early.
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
                // With no item selected, the lookup shows the NullText "Select Item" instead of a
                // value.
                sledItemName.Properties.NullValuePrompt = "";
                sledItemName.Properties.NullValuePromptShowForEmptyValue = true;
                sledItemName.EditValue = null;
                sledItemName.Properties.NullText = "Select Item";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region ***************** ALL CONCLUDING OPERATIONS


        void BtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        void pBtnNumberSettings_Click(object sender, EventArgs e)
        {
            if (CmbBook.Text.Length > 0)
            {
                // Opens the serial number dialog for the selected book and waits until it closes.
                SerialNumberUpdater sNumberupdate = new SerialNumberUpdater();
                sNumberupdate.mTransactionType = CmbBook.Text;
                sNumberupdate.ShowDialog();

                // The bill series is fetched again only when PkVal is 0 or less.
                if (PkVal <= 0) GetBillSeries();
            }
            else
            {
                XtraMessageBox.Show("Kindly select Book.!");
            }
        }

        void pBtnNewCustomer_Click(object sender, EventArgs e)
        {
            CustomerEntry custmr = new CustomerEntry();
            custmr.ShowDialog();
            // The customer lookup is refilled after the dialog closes, so a customer just added
            // becomes selectable.
            CmFun.FunFillSearchLookUpEditFromCustomerEntityObject(sledCustomerName);
            sledCustomerName.Focus();
        }

        void pBtnNewSalesPerson_Click(object sender, EventArgs e)
        {
            SalesPersonEntry salesPer = new SalesPersonEntry();
            // A null or empty selection converts to 0, so the entry form opens without a record. A
            // positive id opens that sales person.
            if (Convert.ToInt16(sledSalesPerson.EditValue) > 0)
            {
                salesPer.PkVal = Convert.ToInt16(sledSalesPerson.EditValue);
            }
            salesPer.ShowDialog();
            CmFun.FunFillSearchLookUpEditFromSalesPersonEntityObject(sledSalesPerson);
            sledSalesPerson.Focus();
        }

        void pBtnNewItemEntry_Click(object sender, EventArgs e)
        {
            ItemEntry itementry = new ItemEntry();
            itementry.ShowDialog();
            // Both the item and tax lookups are refilled, since a new item can refer to a tax the
            // tax lookup lacks.
            CmFun.FunFillSearchLookUpEditFromItemMstEntityObject(this.sledItemName);
            CmFun.FunFillLookUpEditFromTaxMstEntityObject(ledTaxName);
            sledItemName.Focus();
        }

        void sledItemName_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // A null selection converts to 0.
                int itm = Convert.ToInt32(sledItemName.EditValue);
                // Rate, unit and tax are cleared before the lookup, so an id with no item record
                // leaves them at these defaults.
                txtRate.Text = "0";
                txtUnit.Text = "";
                ledTaxName.EditValue = null;
                ItemMst ItemMstObj = db.ItemMsts.Where(itmmst => itmmst.ItemId == itm).FirstOrDefault();
                if (ItemMstObj != null)
                {
                    txtRate.Text = ItemMstObj.Price.ToString();
                    txtUnit.Text = ItemMstObj.Unit.ToString();
                    ledTaxName.EditValue = ItemMstObj.TaxId;
                    txtItemDescription.Text = ItemMstObj.ItemDescription;
                    // The item's price-includes-tax setting is stored as the string "1" and mapped
                    // onto the checkbox.
                    if (ItemMstObj.PriceIncludeTax == "1") ChkAmountIncludeTax.Checked = true;
                    else ChkAmountIncludeTax.Checked = false;

                    CalculateItemAmount();
                }
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        void txtQty_EditValueChanged(object sender, EventArgs e)
        {
            CalculateItemAmount();
        }

        void txtRate_EditValueChanged(object sender, EventArgs e)
        {
            CalculateItemAmount();
        }

        void txtDiscountPerBeforetax_EditValueChanged(object sender, EventArgs e)
        {
            // A percent typed as 0 also zeroes the amount. CalculateItemAmount rewrites that
            // amount only for a positive percent, so an old amount would otherwise remain.
            if (txtDiscountPerBeforetax.Text.Length > 0 && Convert.ToDouble(txtDiscountPerBeforetax.Text) == 0) { txtDiscountAmtBeforetax.Text = "0"; }
            CalculateItemAmount();
        }

        void txtDiscountAmtBeforetax_EditValueChanged(object sender, EventArgs e)
        {
            CalculateItemAmount();
        }

        void ledTaxName_EditValueChanged(object sender, EventArgs e)
        {
            CalculateItemAmount();
        }

        void txtDiscountPerAfterTax_EditValueChanged(object sender, EventArgs e)
        {
            CalculateItemAmount();
        }

        void txtDiscountAmtAfterTax_EditValueChanged(object sender, EventArgs e)
        {
            CalculateItemAmount();
        }

        void TxtItemAmount_Leave(object sender, EventArgs e)
        {
           
        }

        void dgvItemDetail_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            lItmEditFlg = true;
            // The serial stored here is what AddItemInItemGrid later turns back into the row index
            // to overwrite.
            LblItemDetail.Tag = DgvItemDetails.Rows[DgvItemDetails.CurrentCell.RowIndex].Cells["ISrNo"].Value;
            EditFillItemdetailControls(DgvItemDetails.CurrentCell.RowIndex);
        }

        private void EditFillItemdetailControls(int i_indx)
        {
            // The item is set first and every field after it is loaded from the row, so the row's
            // stored values replace whatever selecting the item loads.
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
            TxtItemAmount.Text = DgvItemDetails.Rows[i_indx].Cells["INetAmount"].Value.ToString();
            // IAmount goes back into the Tag and INetAmount into the text, the reverse of how
            // AddItemInItemGrid stored them.
            TxtItemAmount.Tag = DgvItemDetails.Rows[i_indx].Cells["IAmount"].Value.ToString();
            // The stored CheckState is converted back into the checkbox's true or false.
            ChkAmountIncludeTax.Checked = Convert.ToBoolean(DgvItemDetails.Rows[i_indx].Cells["IAmtIncludeTax"].Value);
            sledItemName.Focus();
            sledItemName.ClosePopup();
        }

        void SalesInvoice_KeyDown(object sender, KeyEventArgs e)
        {
            // Comparing ModifierKeys to exactly Keys.Control means Ctrl+S saves only when no other
            // modifier is held.
            if (e.KeyCode == Keys.S && Control.ModifierKeys == Keys.Control)
            {
                this.BtnSave_Click(sender, e);
            }
            if (e.KeyCode == Keys.F2)
                DgvCalculationDetail.Focus();
        }

        void sledItemName_Leave(object sender, EventArgs e)
        {
        }

        void sledItemName_Validating(object sender, CancelEventArgs e)
        {
        }

        private void dgvItemDetail_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void dgvItemDetail_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && DgvItemDetails.CurrentCell != null)
            {
                DialogResult dialogResult = XtraMessageBox.Show("Are You sure want to delete item ?", "Alert", MessageBoxButtons.YesNo);
                if (dialogResult == DialogResult.No)
                    return;
                // After the removal the serials are renumbered so that the edit path can still map
                // a serial to a row index. A row in edit mode keeps its place: the serial in the
                // Tag follows the renumbering, and deleting that row itself ends the edit.
                DataGridViewRow lEditRow = lItmEditFlg ? DgvItemDetails.Rows[Convert.ToInt32(LblItemDetail.Tag) - 1] : null;
                DgvItemDetails.Rows.RemoveAt(DgvItemDetails.CurrentCell.RowIndex);
                ReOrderItemDetailSrno();
                // A removed row's DataGridView becomes null. That is how deleting the edited row
                // itself turns edit mode off.
                lItmEditFlg = lEditRow != null && lEditRow.DataGridView != null;
                LblItemDetail.Tag = lItmEditFlg ? lEditRow.Cells["ISrNo"].Value : "";
                // Totals are refreshed after every confirmed delete, because the removed row's
                // amounts no longer count.
                CalculateBillAmount();
            }
        }


        private void ReOrderItemDetailSrno()
        {
            // Serials are rewritten as 1..Count in grid order. For example, deleting serial 2 of 3
            // leaves serials 1 and 2.
            for (int i = 1; i <= DgvItemDetails.Rows.Count; i++)
            {
                DgvItemDetails.Rows[i - 1].Cells["ISrno"].Value = i;
            }
        }

        #endregion

        #region ***************** CALCULATE ALL ITEM AMOUNTS

        /// <summary>
        /// Applies when Some Tax exits in Tax Grid
        /// calculate Tax amount on Base Amount
        /// </summary>
        private void RecalculateTaxesBeforeDiscountAmt(decimal d_BaseAmount)
        {
            // The loop walks down from Count-3 to index 1, the rows between Sub Total and Round
            // Off, and sets each amount to its percent of the base. Example: 5 percent on 200
            // gives 10.
            int iStart = 1; // Row is begining ROW in Calculate Grid.
            // With only the three fixed rows, Count-3 is 0, which is below iStart, so nothing is
            // changed.
            for (int i = DgvCalculationDetail.Rows.Count - 3; i >= iStart; i--)
            {
                DgvCalculationDetail.Rows[i].Cells["lblAmount"].Value = (Convert.ToDecimal(DgvCalculationDetail.Rows[i].Cells["lblper"].Value) * d_BaseAmount) / 100;
            }
        }

        /// <summary>
        /// Calculate Additional Taxex amount
        /// on Additional Discount Amounts
        /// </summary>
        private decimal RecalculateTaxesAfterDiscountAmt()
        {
            int iStart = 0; //  Begining.
            int iEnd = DgvCalculationDetail.Rows.Count - 3; // Before last 3 Row.
            decimal dSum = 0;
            // Sums rows 0 through Count-3, that is Sub Total plus every extra row. For example, a
            // Sub Total of 200 and one extra row of 10 in a four-row grid give 210.
            for (int i = iStart; i <= iEnd; i++)
            {
                dSum = dSum + Convert.ToDecimal(DgvCalculationDetail.Rows[i].Cells["lblAmount"].Value);
            }

            return dSum;
        }

        /// <summary>
        /// Calculate Final BILL AMOUNT which is SUM OF TOTAL AMOUNT 
        /// GRID + ADDITIONAL CHARGES(TAX/DISCOUNT)
        /// </summary>
        private void CalculateFinalBillTotalAmount()
        {
            decimal dGridSubTotAmt = Convert.ToDecimal(DgvCalculationDetail.Rows[0].Cells["lblAmount"].Value);
            int iStart = 1;   // Round Off Extra charge ignore for ROUND OFF quatation amount
            int iEnd = DgvCalculationDetail.Rows.Count - 3; // Before Last Three Row(Grid,Total & Round Off) 
            decimal dAdditionalAmt = 0;
            for (int i = iStart; i <= iEnd; i++)
            {
                // The running sum is rounded to two decimals at each step. decimal.Round rounds
                // halves to the even neighbour.
                dAdditionalAmt = decimal.Round(dAdditionalAmt + Convert.ToDecimal(DgvCalculationDetail.Rows[i].Cells["lblAmount"].Value), 2); 
            }
            // The total covers Sub Total plus the extra rows only. The Round Off row's amount is
            // left out of this sum.
            decimal dSum = dGridSubTotAmt + dAdditionalAmt;
            DgvCalculationDetail.Rows[DgvCalculationDetail.Rows.Count - 1].Cells["lblAmount"].Value = dSum;


            LblBillAmount.Text = dSum.ToString();
            // Round-off applies only when the setting holds the string "1". Otherwise the exact
            // sum stays as the total and the Round Off row is not touched.
            if (CommanSettings.gEnableRoundOff == "1")
            {
                DgvCalculationDetail.Rows[DgvCalculationDetail.Rows.Count - 2].Cells["lblAmount"].Value = 0;
                decimal dActAmt = Convert.ToDecimal(LblBillAmount.Text);
                // The total is rounded to a whole number with halves going to the even neighbour.
                // For example, 210.40 becomes 210 with a round off of -0.40, and 210.60 becomes
                // 211 with 0.40.
                decimal dRoundAmt = decimal.Round(Convert.ToDecimal(LblBillAmount.Text));
                decimal dRoundoff = dRoundAmt - dActAmt;
                DgvCalculationDetail.Rows[DgvCalculationDetail.Rows.Count - 2].Cells["lblAmount"].Value = dRoundoff.ToString("0.00");
                // The total row and the bill label both show the rounded amount, while the Round
                // Off row shows the difference.
                DgvCalculationDetail.Rows[DgvCalculationDetail.Rows.Count - 1].Cells["lblAmount"].Value = dRoundAmt.ToString("0.00");
                LblBillAmount.Text = dRoundAmt.ToString("0.00");
            }
        }

        /// <summary>
        /// This Method Generally when Tax count changed 
        /// i.e tax get change from Master config forms
        /// the we use this method to refresh our tax grid.
        /// </summary>
        private void RefresTaxesCalculateGrid()
        {
            int iStart = 1;
            // The start value is read once. Each pass removes the row at index 1 and the rows
            // below move up, so i only counts removals. With lOtherFieldCount at 1 and five rows,
            // i runs 3 and 2, two rows go, and the three fixed rows remain.
            for (int i = DgvCalculationDetail.Rows.Count - (1 + lOtherFieldCount); i > iStart; i--)
            {
                DgvCalculationDetail.Rows.RemoveAt(iStart);
            }
        }

        #endregion
    }
}
