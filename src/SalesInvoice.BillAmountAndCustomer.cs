/*
 * Totals the sales invoice's item rows into a tax calculation grid, manages extra charge lines in
 * that grid, loads the chosen customer's address and unused receipt balances, and saves and prints
 * the invoice. CalculateBillAmount walks the item grid, puts the plain item total in the first
 * calculation row, and hands each computed tax to CalculateBillAmountExtend, which adds it to a
 * matching row or inserts a new row at index 1. Extra lines carry tax code "-1" and are counted in
 * lOtherFieldCount; the add button increments it, the Delete key decrements it, and the
 * total-level discount mode uses it to keep those lines out of its tax search. After each change
 * to the calculation grid's rows, SeNewLocationOfAddExtraButton resizes the grid and moves the add
 * button under it. The db context is shared across these handlers and is replaced when a customer
 * is loaded.
 */
using DevExpress.XtraReports.UI;
using DortalixBillingDataModel;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraReports.Parameters;

namespace BriraVex
{
    public partial class SalesInvoice : Form
    {

        /// <summary>
        /// Taxes are worked out per item row on the full item amount. A single tax of 5% on 250
        /// gives 12.50. For a tax group, each member tax is applied to the same base, not
        /// compounded: 1000 under two 9% members gives 90 and 90. Taxes are kept out of
        /// lBillAmount, which holds only item amounts.
        /// </summary>
        private void CalculateBillAmount()
        {

            // Runs before the loop, which only adds to or inserts calculation rows.
            RefresTaxesCalculateGrid();
            decimal lBillAmount = 0; 

            for (int i = 0; i < DgvItemDetails.Rows.Count; i++)
            {
                // Tax codes must fit in Int16, because Convert.ToInt16 throws OverflowException
                // for larger values. A null cell converts to 0.
                int ltaxcode = Convert.ToInt16(DgvItemDetails.Rows[i].Cells["iTaxCode"].Value);
                // Calling ToString on a null cell value throws, so every item row needs a tax
                // name.
                string lstritemname = DgvItemDetails.Rows[i].Cells["iTaxName"].Value.ToString();
                decimal ldItemAmount = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["iAmount"].Value);

                bool IsTax = false;
                decimal ldTaxper = 0, ldTaxAmount = 0;
                lBillAmount += ldItemAmount;

                var Obj = db.TaxesMsts.Where(c => c.TaxId == ltaxcode).FirstOrDefault();

                if (Obj != null)
                {
                    // A null or zero MainTaxId marks a standalone tax, which is posted under the
                    // item row's own code and name.
                    if (Obj.MainTaxId == null || Obj.MainTaxId == 0)//if itemwise tax then calculate its tax immediately
                    {
                        IsTax = true;
                        ldTaxper = Convert.ToDecimal(Obj.TaxPer);
                        ldTaxAmount = decimal.Round(((ldItemAmount * ldTaxper) / 100), 2);

                        CalculateBillAmountExtend(ltaxcode, ldTaxAmount, lstritemname, ldTaxper);

                    }
                    else //its maintax that means this is tax+vat combined
                    {
                        IsTax = true;

                        // Members are read by SrNo in descending order. Each new tax code is
                        // inserted at index 1 and pushes earlier ones down, so a group posted for
                        // the first time ends with its lowest SrNo at the top.
                        var Objvar = db.TaxesGroupDetails.OrderByDescending(c => c.SrNo).Where(c => c.MainTaxId == ltaxcode).ToList();

                        foreach (var objvar in Objvar)
                        {
                            var Objvar1 = db.TaxesMsts.Where(c => c.TaxId == objvar.ReferenceTaxId).FirstOrDefault();
                            ldTaxper = Convert.ToDecimal(Objvar1.TaxPer);
                            ldTaxAmount = decimal.Round(((ldItemAmount * ldTaxper) / 100), 2);
                            CalculateBillAmountExtend(Objvar1.TaxId, ldTaxAmount, Objvar1.TaxName, ldTaxper);
                        }

                    }
                }

            }

            // Row 0 is the item total row; the tax rows sit below it.
            DgvCalculationDetail.Rows[0].Cells["LblAmount"].Value = lBillAmount;// Calculate Amount total
            CalculateFinalBillTotalAmount();// Calculate the Final Bill Amount

            SeNewLocationOfAddExtraButton();
            CalGridStyleApply();

        }

        /// <summary>
        /// Posts one tax amount into the calculation grid, summed per tax code. With two items each
        /// taxed 12.50 under code 3, the first call inserts a 12.50 row and the second raises it to
        /// 25.00. The codes are compared as strings. If neither discount flag is "1", nothing is
        /// posted.
        /// </summary>
        private void CalculateBillAmountExtend(int ltaxcode,decimal ldTaxAmount, string ltaxname,decimal ldtaxper)
        {
            if (isDiscountItemLevel == "1")
            {

                bool lIsTaxCodeFound = false;
                int lLatestCalculationRowIndex = 1;// 1st record in grid is 'total amount' text

                // The scan starts below the total row and stops before the last row, so that row
                // is never matched.
                for (int j = 1; j < DgvCalculationDetail.Rows.Count - 1; j++)
                {
                    
                    if (ltaxcode.ToString() == DgvCalculationDetail.Rows[j].Cells["LblTaxCode"].Value.ToString())
                    {
                        ldTaxAmount = ldTaxAmount + Convert.ToDecimal(DgvCalculationDetail.Rows[j].Cells["lblAmount"].Value);
                        DgvCalculationDetail.Rows[j].Cells["lblAmount"].Value = ldTaxAmount;
                        DgvCalculationDetail.Rows[j].ReadOnly = true;
                        lIsTaxCodeFound = true;
                        break;
                    }
                    

                }
                if (!lIsTaxCodeFound)
                {

                    // The values go in column order: name, percentage, amount, tax code.
                    DgvCalculationDetail.Rows.Insert(lLatestCalculationRowIndex, new Object[] { ltaxname, ldtaxper, ldTaxAmount, ltaxcode });
                    DgvCalculationDetail.Rows[lLatestCalculationRowIndex].ReadOnly = true;
                }


            }
            else if (isDiscountTotalLevel == "1")
            {
                int lLatestCalculationRowIndex = 1;// 1st record in grid is 'total amount' text
                // Extra lines and the final row are left out of the scan. With 8 rows and 2 extra
                // lines, lcnt is 5, so rows 1 to 4 are searched.
                int lcnt = DgvCalculationDetail.Rows.Count - (1 + lOtherFieldCount);

                bool lIsTaxCodeFound = false;
                for (int i = lLatestCalculationRowIndex; i < lcnt; i++)
                {

                    if (ltaxcode.ToString() == DgvCalculationDetail.Rows[i].Cells["LblTaxCode"].Value.ToString())
                    {
                        ldTaxAmount = ldTaxAmount + Convert.ToDecimal(DgvCalculationDetail.Rows[i].Cells["lblAmount"].Value);
                        DgvCalculationDetail.Rows[i].Cells["lblAmount"].Value = ldTaxAmount;
                        DgvCalculationDetail.Rows[i].ReadOnly = true;
                        lIsTaxCodeFound = true;
                        break;
                    }
                }
                if (!lIsTaxCodeFound)
                {
                    DgvCalculationDetail.Rows.Insert(lLatestCalculationRowIndex, new Object[] { ltaxname, ldtaxper, ldTaxAmount, ltaxcode });
                    DgvCalculationDetail.Rows[lLatestCalculationRowIndex].ReadOnly = true;
                   
                }
            }
        }

        /// <summary>
        /// Sizes the grid so it shows every row without scrolling. With a 23-pixel header, 22-pixel
        /// rows and 5 rows, the height is 23 + 110 + 3 = 136. The add button is then placed at the
        /// grid's lower left edge.
        /// </summary>
        private void SeNewLocationOfAddExtraButton()
        {
            DgvCalculationDetail.Height = DgvCalculationDetail.ColumnHeadersHeight +  DgvCalculationDetail.RowTemplate.Height * DgvCalculationDetail.Rows.Count + 3;
            BtnAddExtraLine.Location = new Point(DgvCalculationDetail.Location.X, DgvCalculationDetail.Location.Y + DgvCalculationDetail.Height);

            // The add button is hidden only when the grid has exactly 10 rows.
            if (DgvCalculationDetail.Rows.Count == 10)
                BtnAddExtraLine.Visible = false;
            else
                BtnAddExtraLine.Visible = true;
        }

        /// <summary>
        /// Only extra lines, marked by tax code "-1", can be deleted, and only after the user
        /// confirms. The layout and final total are recalculated even when the row isn't deleted,
        /// but answering No returns before either.
        /// </summary>
        private void DgvCalculationDetail_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                int lRowIndex = DgvCalculationDetail.CurrentCell.RowIndex;
                if (DgvCalculationDetail.Rows[lRowIndex].Cells["LblTaxCode"].Value.ToString() == "-1")// -1 is use for temp
                {
                    DialogResult lDr = XtraMessageBox.Show("Are You sure want to delete item ?", "Alert", MessageBoxButtons.YesNo);

                    if (lDr == DialogResult.No) return;
                    DgvCalculationDetail.Rows.RemoveAt(lRowIndex);
                    // Keeps the extra-line count in step with the grid, because the total-level
                    // tax scan relies on it.
                    lOtherFieldCount--;

                }

                SeNewLocationOfAddExtraButton();
                CalculateFinalBillTotalAmount();// Calculate the Final Bill Amount
            }


        }

        private void BtnAddExtraLine_Click(object sender, EventArgs e)
        {
            // The new line goes above the last two rows. With 6 rows it is inserted at index 4,
            // and with 7 rows afterwards its index is Count - 3.
            DgvCalculationDetail.Rows.Insert(DgvCalculationDetail.Rows.Count - 2, new object[] { "", "", 0, "-1" });// -1 is use for temp
            DgvCalculationDetail.Rows[DgvCalculationDetail.Rows.Count - 3].Cells["LblPer"].ReadOnly = true;
            lOtherFieldCount++;

            SeNewLocationOfAddExtraButton();
            CalGridStyleApply();


        }
        /// <summary>
        /// Does the same as the add button.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            BtnAddExtraLine_Click(sender, e);
        }

        private void label6_Click(object sender, EventArgs e)
        {
            BtnAddExtraLine_Click(sender, e);
        }

        private void DgvCalculationDetail_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// When no customer is chosen and focus has left the popup's grid view, the text typed into
        /// its search box becomes the prompt. That keeps the typed name as the editor's text, which
        /// the Leave handler then checks against "Select Customer".
        /// </summary>
        private void sledCustomerName_Properties_QueryCloseUp(object sender, CancelEventArgs e)
        {
            if (sledCustomerName.Text == "Select Customer" || sledCustomerName.Text == "")
            {
                if (sledCustomerName.Properties.View.IsFocusedView)
                {
                }
                else
                {
                    sledCustomerName.Properties.NullText = sledCustomerName.Properties.View.FindFilterText;
                }
            }
        }

        private void sledCustomerName_KeyUp(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// F12 opens the new-customer form from the customer picker.
        /// </summary>
        private void sledCustomerName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F12)
                pBtnNewCustomer_Click(sender, e);
        }

        private void sledCustomerName_EditValueChanged(object sender, EventArgs e)
        {

        }

        private void sledCustomerName_Leave(object sender, EventArgs e)
        {
            // Typed text that matches no customer opens the customer entry form prefilled with
            // that name. The highest CustomerId is the customer just created there, and is selected
            // when it was saved; the typed name, kept as the prompt, gives way to the prompt again.
            if (sledCustomerName.EditValue == null && sledCustomerName.Text.ToLower() != "Select Customer".ToLower())
            {
                CustomerEntry objFrm = new CustomerEntry();
                objFrm.txtCustomerName.Text = sledCustomerName.Text;
                objFrm.txtCustomerName.ReadOnly = true;
                objFrm.ShowDialog();
                CmFun.FunFillSearchLookUpEditFromCustomerEntityObject(sledCustomerName);
                sledCustomerName.Properties.NullText = "Select Customer";

                // Casting to int? makes Max return null on an empty table instead of throwing. The
                // value is read whatever the dialog result was, but it is applied only on OK.
                var lPkVal = db.CustomerMsts.Max(p => (int?)p.CustomerId);
                if (objFrm.DialogResult == DialogResult.OK)
                    sledCustomerName.EditValue = lPkVal;

                sledCustomerName.Focus();
                objFrm.Dispose();
            }

            // A cancelled entry form leaves no selection, so no address or balances are loaded.
            if (sledCustomerName.EditValue == null) return;

            int lcustomerid = Convert.ToInt32(sledCustomerName.EditValue);
            var Obj = db.CustomerMsts.Where(c => c.CustomerId == lcustomerid).FirstOrDefault();
            txtCustomerAddress.Text = Obj.Address;


            // A fresh context is created so that the receipt query sees balances saved elsewhere
            // and not entities cached by the old context, which is released.
            db.Dispose();
            db = new DortalixDbEntities();


            // Receipts with a positive excess are shaped as rows with zeroed invoice fields, so
            // the advance grid gets a full set of columns. Both ReceiveAmount and
            // ReceiptBalanceAmount carry the excess.
            var objJoin4 =( from p in db.tblReceiptMasters
                           where p.CustomerId == lcustomerid && p.ExcessAmount > 0
                           select new
                           {
                               ReceiptMasterId = p.ReceiptId,
                               Srno = 0,
                               InvoiceNo = "",
                               InvoiceId = 0,
                               InvoiceDate = DateTime.Now,
                               BillAmount = 0m,
                               ReceiveAmount = p.ExcessAmount,
                               DiscountAmount = 0,
                               ReceivedAmount = 0,
                               DueAmount = 0,
                               BillBalanceAmount = 0m,
                               ReceiptBalanceAmount = p.ExcessAmount
                           }).ToList();

            var lobjvariable = EntityFunctionCode.EntityToDataTable(objJoin4);
            if (objJoin4.Count > 0)
            {
                // Excesses of 300 and 150 give 450, shown as "Available Balance : 450" with
                // trailing spaces.
                decimal gAvailableBalance = Convert.ToDecimal(lobjvariable.Compute("Sum(ReceiveAmount)", ""));
                PnlAvailableBalance.Visible = true;
                btnAvailablebalance.Text = "Available Balance : " + gAvailableBalance + "    ";
                btnAvailablebalance.Tag = gAvailableBalance;

                DgvReceiptAdvanceDetail.DataSource = lobjvariable;
            }
            else
            {
                PnlAvailableBalance.Visible = false;
                // The Tag holds a decimal when there is a balance and the string "0" when there
                // isn't, so readers need to convert it rather than cast it.
                btnAvailablebalance.Tag = "0";
            }
        }

        /// <summary>
        /// While the box is checked, the typed amount is treated as tax-inclusive and its net value
        /// is kept in Tag. Unchecking it stores the raw text in Tag, so Tag always carries the
        /// amount the item uses.
        /// </summary>
        private void ChkAmountIncludeTax_CheckedChanged(object sender, EventArgs e)
        {

            if (ChkAmountIncludeTax.Checked)
            {
                TxtItemAmount.ReadOnly = false;
                CalculateIncludeVatAmt();
            }
            else
            {
                TxtItemAmount.ReadOnly = true;
                TxtItemAmount.Tag = TxtItemAmount.Text;
            }
        }

        /// <summary>
        /// Removes the tax from a tax-inclusive amount: 1180 at 18% gives 118000 / 118 = 1000.00.
        /// When the amount is 0 or no tax is selected, Tag is left as it was.
        /// </summary>
        private void CalculateIncludeVatAmt()
        {
            if (ChkAmountIncludeTax.Checked)
            {
                int ltaxcode = Convert.ToInt32(ledTaxName.EditValue);
                // An empty amount counts as 0, so nothing is taken out of it.
                decimal ldAmount = TxtItemAmount.Text == "" ? 0 : Convert.ToDecimal(TxtItemAmount.Text);
                if (ldAmount != 0 && ltaxcode > 0)
                {
                    var Obj = db.TaxesMsts.Where(c => c.TaxId == ltaxcode);
                    if (Obj != null)
                    {
                        var Objvar = Obj.FirstOrDefault();

                        decimal ltaxper = Convert.ToDecimal(Objvar.TaxPer);
                        decimal lTaxIncludedAmount = decimal.Round((ldAmount * 100 / (100 + ltaxper)), 2);
                        TxtItemAmount.Tag = lTaxIncludedAmount;
                    }
                }
            }
        }

        private void txtItemDescription_EditValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Closes the description popup and moves on to the quantity field.
        /// </summary>
        private void txtItemDescription_Leave(object sender, EventArgs e)
        {
            PopupItemDescription.Hide();
            txtQty.Focus();
        }

        /// <summary>
        /// Both InvoiceUpdate and InvoiceInsert return the invoice id as a string. Printing happens
        /// only when the box is checked and the id isn't empty.
        /// </summary>
        private void BtnSave_Click(object sender, EventArgs e)
        {
            try{
                if (!ValidateEntry()) return;

                string lInvoiceId=string.Empty;
                if (PkVal > 0)
                {
                    lInvoiceId = InvoiceUpdate();
                }
                else
                {
                    lInvoiceId = InvoiceInsert();
                }

                if (ChkPrintAfterSave.Checked && lInvoiceId.Length > 0)
                {
                    // When printing after save is turned off in the settings, a checked box still
                    // gives a preview. When it is turned on, the preview setting chooses between
                    // preview and direct printing.
                    if (CommanSettings.gEnablePrintInvoiceAfterSave == "1")
                    {
                        if (CommanSettings.gEnablePrintPreViewInvoiceAfterSave == "1")
                        {
                            PrintPreviewInvoice(Convert.ToInt32(lInvoiceId));
                        }
                        else
                        {
                            PrintInvoice(Convert.ToInt32(lInvoiceId));
                        }
                    }
                    else
                    {
                        PrintPreviewInvoice(Convert.ToInt32(lInvoiceId));
                    }
                }

                // The form is reset for the next invoice: the controls are cleared, the
                // calculation grid is rebuilt, the bill series is read again and focus returns to
                // the invoice type.
                ClearControls();
                SetCalculationGrid();
                GetBillSeries();
                cmbInvoiceType.Focus();
            }
            catch (Exception ex)
            {
                // A failure that the save and print methods do not show themselves is only shown
                // as a message here, and the form is not cleared.
                MessageBox.Show(ex.Message);
            }
        }

     
    }
}
