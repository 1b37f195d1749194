/*
 * Part of the sales quotation form that fills the calculation grid with item and tax totals,
 * manages extra charge lines, handles the customer lookup and tax-inclusive amounts, and saves and
 * prints quotations. CalculateBillAmount reads each row of DgvItemDetails, looks up its tax in
 * TaxesMsts and, for a grouped tax, in TaxesGroupDetails. It passes each tax amount to
 * CalculateBillAmountExtend, which merges it into one row per tax code in DgvCalculationDetail. It
 * then writes the item total into row 0 and resizes and restyles the grid. lOtherFieldCount counts
 * the extra lines, marked with tax code "-1"; adding and deleting those lines changes it, and the
 * total-level tax merge uses it to limit its search.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DortalixBillingDataModel;
using DevExpress.XtraReports.UI;
using Microsoft.Win32;
using System.Data.OleDb;
using DevExpress.XtraEditors.Repository;
using System.Data.SqlClient;
using BriraVex.Forms;
using System.Net.NetworkInformation;
using DevExpress.XtraGrid.Views.Grid;
using System.Data.Objects;

namespace BriraVex
{
    public partial class SalesQuotation : Form
    {

        #region Calculation

        /// <summary>
        /// Sums item amounts into row 0 and rebuilds the tax rows in the calculation grid, then
        /// recomputes the final total, resizes the grid and restyles it.
        /// </summary>
        void CalculateBillAmount()
        {
            RefresTaxesCalculateGrid();
            decimal ldTotAmount = 0;
            for (int i = 0; i < DgvItemDetails.Rows.Count; i++)
            {
                    int ltaxcode = Convert.ToInt32(DgvItemDetails.Rows[i].Cells["iTaxCode"].Value);
                    String ltaxname = DgvItemDetails.Rows[i].Cells["iTaxName"].Value.ToString();
                    decimal ldamount = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["iAmount"].Value);
                    bool lMain = false;
                    decimal ldper=0; decimal ldTaxAmount = 0;
                    // The item total adds every item amount, even when its tax code is not found.
                    ldTotAmount = ldTotAmount + ldamount;

                    var data = db.TaxesMsts.Where(c => c.TaxId == ltaxcode).FirstOrDefault();

                    if (data != null)
                    {

                        // A tax with no MainTaxId (0 or null) is a single rate applied to the item
                        // amount, rounded per item to 2 places: 250 at 18% gives 45.00.
                        if (data.MainTaxId == 0 || data.MainTaxId==null)
                        {
                            lMain = true;
                            ldper = Convert.ToDecimal(data.TaxPer);
                            ldTaxAmount = decimal.Round((ldamount * ldper) / 100,2);
                            CalculateBillAmountExtend(ltaxcode, ldTaxAmount, ltaxname, ldper);
                        }
                        else
                        {
                            lMain = true;
                            // A grouped tax is split into its component taxes, each applied to the
                            // full item amount rather than compounded. Components are read in
                            // descending SrNo, and a new row is always inserted at index 1, so new
                            // rows end up listed top-down in ascending SrNo.
                            var data1 = db.TaxesGroupDetails.OrderByDescending(c => c.SrNo).Where(c=>c.MainTaxId==ltaxcode).ToList();
                            foreach (var objvar in data1)
                            {
                                var data2 = db.TaxesMsts.Where(c => c.TaxId == objvar.ReferenceTaxId).FirstOrDefault();
                                    ldper = Convert.ToDecimal(data2.TaxPer);
                                    ldTaxAmount = decimal.Round((ldamount * ldper) / 100, 2);
                                    CalculateBillAmountExtend(data2.TaxId, ldTaxAmount, data2.TaxName, ldper);
                            }
                        }

                    }
                
            }

            //Item Total Amount Display
            DgvCalculationDetail.Rows[0].Cells["LblAmount"].Value =ldTotAmount;

            //Calcultion Total Amt
            CalculateFinalBillTotalAmount();

            //Adjust Add Extra Button Bottom Position
            SeNewLocationOfAddExtraButton();


            //style grid cell
            CalGridStyleApply();
        }

        /// <summary>
        /// Gives every read-only cell a grey background and clears its selection, then makes the
        /// last row bold. Column count is taken from row 0, so the grid must have at least one row.
        /// </summary>
        void CalGridStyleApply()
        {
            for (int j = 0; j < DgvCalculationDetail.RowCount; j++)
            {
                for (int k = 0; k < DgvCalculationDetail.Rows[0].Cells.Count; k++)
                {
                    if (DgvCalculationDetail.Rows[j].Cells[k].ReadOnly)
                    {
                        DataGridViewCellStyle style = new DataGridViewCellStyle();
                        style.BackColor = Color.FromArgb(235, 236, 239);
                        DgvCalculationDetail.Rows[j].Cells[k].Style = style;
                        DgvCalculationDetail.Rows[j].Cells[k].Selected = false;
                    }               
                }
            }
             DataGridViewCellStyle style2 = new DataGridViewCellStyle();
             style2.Font = new Font("Tahoma", 9.25f, FontStyle.Bold);
                        DgvCalculationDetail.Rows[DgvCalculationDetail.RowCount-1].DefaultCellStyle  = style2;

        }

        

        /// <summary>
        /// Adds a tax amount to the calculation grid row with the same tax code, or inserts a new
        /// read-only row at index 1 holding name, percent, amount and code in that column order.
        /// Two items taxed at code 5 for 10.00 and 2.50 give one row showing 12.50. When neither
        /// discount mode flag is "1", nothing is recorded.
        /// </summary>
        void CalculateBillAmountExtend(int ltaxcode, decimal ldTaxAmount, string ltaxname, decimal ldtaxper)
        {
            if (isDiscountItemLevel == "1")
            {
                bool lNewRow = false;
                int ldgvrow = 1;
                // Item-level mode searches rows 1 to Count-2, which skips row 0 and the last row.
                for (int k = 1; k < DgvCalculationDetail.Rows.Count-1; k++)
                {
                    if (ltaxcode.ToString() == DgvCalculationDetail.Rows[k].Cells["LblTaxCode"].Value.ToString())
                    {
                        ldTaxAmount = ldTaxAmount + Convert.ToDecimal(DgvCalculationDetail.Rows[k].Cells["lblAmount"].Value);
                        DgvCalculationDetail.Rows[k].Cells["lblAmount"].Value = ldTaxAmount;
                        DgvCalculationDetail.Rows[k].ReadOnly = true;
                        lNewRow = true;
                        break;
                    }
                }
                if (lNewRow == false)
                {
                    DgvCalculationDetail.Rows.Insert(ldgvrow, new Object[] { ltaxname, ldtaxper, ldTaxAmount, ltaxcode});
                    DgvCalculationDetail.Rows[ldgvrow].ReadOnly = true;
                }

            }

            else if (isDiscountTotalLevel == "1")
            {
               int ldgvrow = 1;
               // Total-level mode searches only rows 1 to Count-1-lOtherFieldCount, so extra lines
               // near the bottom are not taken as tax rows.
               int lRowCount = (DgvCalculationDetail.Rows.Count - 1 - lOtherFieldCount);
                bool lNewRow = false;
                for (int k =1; k <= lRowCount; k++)
                {
                    if (ltaxcode.ToString() == DgvCalculationDetail.Rows[k].Cells["LblTaxCode"].Value.ToString())
                    {
                        ldTaxAmount = ldTaxAmount + Convert.ToDecimal(DgvCalculationDetail.Rows[k].Cells["lblAmount"].Value);
                        DgvCalculationDetail.Rows[k].Cells["lblAmount"].Value = ldTaxAmount;
                        DgvCalculationDetail.Rows[k].ReadOnly = true;
                        lNewRow = true;
                        break;
                    }
                }
                if (lNewRow == false)
                {
                    DgvCalculationDetail.Rows.Insert((ldgvrow), new Object[] { ltaxname, ldtaxper, ldTaxAmount, ltaxcode });
                    DgvCalculationDetail.Rows[ldgvrow].ReadOnly = true;
                }
            }

     
           
        }

        /// <summary>
        /// Sizes the grid to show all rows without scrolling and moves the add-line button just
        /// below it. With a 23-pixel header, 22-pixel rows and 5 rows, the height is 23 + 110 + 3 =
        /// 136. The button is hidden when the grid holds exactly 10 rows.
        /// </summary>
        void SeNewLocationOfAddExtraButton()
        {
            DgvCalculationDetail.Height = DgvCalculationDetail.ColumnHeadersHeight + DgvCalculationDetail.RowTemplate.Height * DgvCalculationDetail.Rows.Count+3;
            BtnAddExtraLine.Location = new Point(DgvCalculationDetail.Location.X, DgvCalculationDetail.Location.Y + DgvCalculationDetail.Height);

            if (DgvCalculationDetail.Rows.Count == 10)
                BtnAddExtraLine.Visible = false;
            else
                BtnAddExtraLine.Visible = true;

        }

        /// <summary>
        /// Delete removes the current row only if it is an extra line (tax code "-1") and the user
        /// confirms. It decrements lOtherFieldCount so the total-level tax search stays in range.
        /// </summary>
        private void DgvCalculationDetail_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                int i = DgvCalculationDetail.CurrentCell.RowIndex;
                if (DgvCalculationDetail.Rows[i].Cells["LblTaxCode"].Value.ToString() == "-1")
                {
                    DialogResult ldDialog = XtraMessageBox.Show("Are You sure want to delete item ?", "Alert", MessageBoxButtons.YesNo);
                    if (ldDialog == System.Windows.Forms.DialogResult.No)
                        return;
                    DgvCalculationDetail.Rows.RemoveAt(i);
                    lOtherFieldCount--;
                   
                }
                // Runs after any Delete press, including when the row was not an extra line.
                SeNewLocationOfAddExtraButton();
                CalculateFinalBillTotalAmount();
            }
        }

        /// <summary>
        /// Inserts a blank extra line with amount 0 and code "-1" above the last two rows. With 5
        /// rows it goes in at index 3; the grid then has 6 rows, so Count-3 points back at the new
        /// row and its percent cell is locked.
        /// </summary>
        private void BtnAddExtraLine_Click(object sender, EventArgs e)
        {
           DgvCalculationDetail.Rows.Insert(DgvCalculationDetail.Rows.Count-2, new Object[] { "", "", 0, "-1" });
           DgvCalculationDetail.Rows[DgvCalculationDetail.Rows.Count - 3].Cells["LblPer"].ReadOnly = true;
            lOtherFieldCount++;
           SeNewLocationOfAddExtraButton();
           CalGridStyleApply();
        }


        /// <summary>
        /// Forwards to the add-line handler, so both controls behave like the add-line button.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            BtnAddExtraLine_Click(sender,e);
        }

        private void label6_Click(object sender, EventArgs e)
        {
            BtnAddExtraLine_Click(sender, e);
        }
        #endregion

        private void DgvCalculationDetail_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }




        /// <summary>
        /// When nothing is selected and the popup view does not have focus, the typed find-filter
        /// text becomes the null text, so it stays visible after the popup closes.
        /// </summary>
        private void sledCustomerName_Properties_QueryCloseUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (sledCustomerName.Text == "Select Customer" || sledCustomerName.Text=="")
            {
                if(sledCustomerName.Properties.View.IsFocusedView)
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
        /// F12 opens the new-customer entry from the lookup.
        /// </summary>
        private void sledCustomerName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F12)
                pBtnNewCustomer_Click(sender, e);
        }

        private void sledCustomerName_EditValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// When the user leaves the lookup with a typed name that matches no customer, a customer
        /// entry dialog opens with that name filled in and locked. The lookup list is then reloaded
        /// with the saved customer.
        /// </summary>
        private void sledCustomerName_Leave(object sender, EventArgs e)
        {
            if (sledCustomerName.EditValue == null && sledCustomerName.Text.ToLower()!="Select Customer".ToLower())
            {
                CustomerEntry ldForm = new CustomerEntry();
                ldForm.txtCustomerName.Text = sledCustomerName.Text;
                ldForm.txtCustomerName.ReadOnly = true;
                ldForm.ShowDialog();

                CmFun.FunFillSearchLookUpEditFromCustomerEntityObject(sledCustomerName);
                // The typed name, kept as the prompt, gives way to the prompt again. The customer
                // with the highest CustomerId is the one just created; a cancelled dialog selects none.
                sledCustomerName.Properties.NullText = "Select Customer";
                int? ldcustomerid = db.CustomerMsts.Max(p => (int?)p.CustomerId);
                if (ldForm.DialogResult == DialogResult.OK)
                    sledCustomerName.EditValue = ldcustomerid;
                // Focus returns to the lookup whether or not a customer was saved.
                sledCustomerName.Focus();
                ldForm.Dispose();
            }
        }



         #region Amount Include Tax


         /// <summary>
         /// When checked, the amount box becomes editable and its tax-exclusive value is worked out
         /// into Tag. When unchecked, the box is locked again and its text is copied into Tag.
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
         /// Works out the tax-exclusive amount from a tax-inclusive one using the selected tax's
         /// rate and stores it in TxtItemAmount.Tag. An inclusive 118 at 18% gives 118 × 100 / 118
         /// = 100.00. When the amount is 0 or no tax code is chosen, Tag is left as it was.
         /// </summary>
         void CalculateIncludeVatAmt()
         {
             if (ChkAmountIncludeTax.Checked)
             {
                int ltaxcode =  Convert.ToInt32(ledTaxName.EditValue);
                 // An empty amount counts as 0, so nothing is taken out of it.
                 decimal ldAmount = TxtItemAmount.Text == "" ? 0 : Convert.ToDecimal(TxtItemAmount.Text);
                 

                 if (ldAmount != 0 && ltaxcode>0)
                 {

                     var data = db.TaxesMsts.Where(c => c.TaxId == ltaxcode);
                     if (data != null)
                     {
                         TaxesMst objvar = data.FirstOrDefault();
                         decimal TaxPer = Convert.ToDecimal(objvar.TaxPer);
                         decimal amount = decimal.Round(ldAmount * 100 / (100 + TaxPer), 2);
                         TxtItemAmount.Tag = amount;

                     }
                 }
             }
         }

         #endregion




         private void txtItemDescription_EditValueChanged(object sender, EventArgs e)
         {

         }

         /// <summary>
         /// Hides the description popup and moves entry on to the quantity box.
         /// </summary>
         private void txtItemDescription_Leave(object sender, EventArgs e)
         {
             PopupItemDescription.Hide();
             txtQty.Focus();
         }

         /// <summary>
         /// Validates the form, then updates the quotation when PkVal is positive and inserts a new
         /// one otherwise.
         /// </summary>
         private void BtnSave_Click(object sender, EventArgs e)
         {

             try
             {
                string ldQuotationId = string.Empty;
                 if (! ValidateEntry())
                     return;


                 if (PkVal > 0)
                 {
                      ldQuotationId = QuotationUpdate();
                 }
                 else
                 {
                     ldQuotationId = QuotationInsert();
                 }

                 // ldQuotationId is empty when saving fails; the form then keeps what was entered.
                 if (ldQuotationId.Length == 0)
                     return;

                 // Printing happens only when print-after-save is ticked. With the print setting
                 // "1", the preview setting picks a preview or a direct print; any other print
                 // setting still shows the preview.
                 if (ChkPrintAfterSave.Checked && ldQuotationId.Length>0)
                 {
                     if (CommanSettings.gEnablePrintQuotatonAfterSave == "1")
                     {
                         if (CommanSettings.gEnablePrintPreViewQuotatonAfterSave == "1")
                         {
                             PrintPreviewQuotation(Convert.ToInt32(ldQuotationId));
                         }
                         else
                         {
                             PrintQuotation(Convert.ToInt32(ldQuotationId));
                         }
                     }
                     else
                     {
                         PrintPreviewQuotation(Convert.ToInt32(ldQuotationId));
                     }
                 }
                 
                 // After a save the form is cleared, the calculation grid is reset and a new
                 // number series is fetched for the next quotation. An exception skips this reset
                 // and is shown as a message.
                 ClearControls();
                 SetCalculationGrid();
                 GetBillSeries();
                 txtQuotationNo.Focus();

             }
             catch (Exception ex)
             {
                 MessageBox.Show(ex.Message);
             }

         }

        /// <summary>
        /// Loads the saved quotation to get its number and opens the default quotation template
        /// from mReportPath with the ".frxr" extension. It applies the configured page size and
        /// orientation and shows the report modally.
        /// </summary>
        void PrintPreviewQuotation(int s_quotationid)
        {

            try
            {
                var data = db.tblQuotationMasters.Where(c => c.QuotationId == s_quotationid).FirstOrDefault();
                if (data == null)
                    return;

                string lSaleBillNo = data.QuotationNo;

                ReportViewer ldForm = new ReportViewer();
                XtraReport ldReport = XtraReport.FromFile(mReportPath + CommanSettings.gDefaultQuoationTemplate + ".frxr", true);
                ReportPrintTool ldPrint = new ReportPrintTool(ldReport);
                CmFun.XtraReportPageSizeAndOrientationSet(ldReport, CommanSettings.gDefaultQuoationTemplatePageSize, CommanSettings.gDefaultQuoationTemplatePageOrientation);
                // QuotNo is the report's hidden parameter; the template must define it.
                ldReport.Parameters["QuotNo"].Value = lSaleBillNo;
                ldReport.Parameters["QuotNo"].Visible = false;
                // ToWord, the bill amount in words, is filled only when the template has more than
                // one parameter.
                if (ldReport.Parameters.Count > 1)
                {
                    ldReport.Parameters["ToWord"].Value = CommonFunction.NumberToWord(Convert.ToDouble(data.BillAmount));
                    ldReport.Parameters["ToWord"].Visible = false;
                }
                ldForm.ReportViewer_Dx.DocumentSource = ldReport;
                ldForm.mViewTransactionMdoe = "Quotation";
                ldForm.ShowDialog();
                ldForm.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// Builds the same report as the preview but sends it straight to the default printer.
        /// </summary>
        void PrintQuotation(int s_quotationid)
        {

            try
            {
                var data = db.tblQuotationMasters.Where(c => c.QuotationId == s_quotationid).FirstOrDefault();
                if (data == null)
                    return;

                string lSaleBillNo = data.QuotationNo;

                XtraReport ldReport = XtraReport.FromFile(mReportPath + CommanSettings.gDefaultQuoationTemplate + ".frxr", true);
                ReportPrintTool ldPrint = new ReportPrintTool(ldReport);
                CmFun.XtraReportPageSizeAndOrientationSet(ldReport, CommanSettings.gDefaultQuoationTemplatePageSize, CommanSettings.gDefaultQuoationTemplatePageOrientation);
                ldReport.Parameters["QuotNo"].Value = lSaleBillNo;
                ldReport.Parameters["QuotNo"].Visible = false;
                if (ldReport.Parameters.Count > 1)
                {
                    ldReport.Parameters["ToWord"].Value = CommonFunction.NumberToWord(Convert.ToDouble(data.BillAmount));
                    ldReport.Parameters["ToWord"].Visible = false;
                }

                string lPrinter = CommonFunction.GetDefaultPrinter();
                // An empty printer name means no default printer, so a message is shown and
                // nothing is printed.
                if (lPrinter.Length > 0)
                {
                    ldPrint.Print(lPrinter);
                }
                else
                {
                    XtraMessageBox.Show("Kindly check default printer not set.");
                }
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
