/*
 * Checks and resets the sales invoice form and proposes the next invoice number for the selected
 * book. GetBillSeries reads the book's SerialMsts settings. In automatic mode it compares the
 * configured starting number with the latest automatic-mode invoice saved in that book, shows the
 * chosen number with any prefix in txtQuotationNo, and stores the bare number in its Tag.
 * ClearControls resets the fields and the edit-tracking state (PkVal and the mOnEditOld values).
 * BtnClear_Click then rebuilds the calculation grid and asks GetBillSeries for a fresh number. The
 * remaining handlers keep due days and due date in step, skip read-only calculation cells, open
 * entry dialogs on F12, and warn about duplicate numbers on new invoices.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using DortalixBillingDataModel;
using System.Data.Objects;

namespace BriraVex
{
            public partial class SalesInvoice : Form
    {
            /// <summary>
            /// Runs the checks in a fixed order and stops at the first failure, showing its message
            /// and returning false. It returns true only when every check passes.
            /// </summary>
            private bool ValidateEntry()
            {
                // The status check applies only to saved invoices (PkVal > 0) and ignores case. A
                // new invoice passes whatever mStatus holds.
                if (mStatus.ToLower() != "Open".ToLower() && PkVal > 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Receipt made of this invoice. So you can not edit it. !"); return false;
                }
                if (!(cmbInvoiceType.Text.Length > 0))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Kindly Select a Invoice type.!"); cmbInvoiceType.Focus(); return false;
                }
                if (!(CmbBook.Text.Length > 0))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Kindly Select a Book.!"); CmbBook.Focus(); return false;
                }
                if (txtQuotationNo.Text.Trim() == "")
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Kindly Enter a Quotation No.!");
                    txtQuotationNo.Focus();
                    return false;
                }
                // Either a customer picked in the lookup or a typed customer name is enough.
                if ((sledCustomerName.EditValue == null) && (txtCustomerName.Text.Length <= 0))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Kindly select a customer name!"); return false;
                }
                if (!(DgvItemDetails.Rows.Count > 0))
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Kindly select an item.!"); sledItemName.Focus(); return false;
                }
                return true;
            }

            /// <summary>
            /// Returns the form to the new-invoice state. Setting PkVal to 0 and blanking the
            /// mOnEditOld values stops GetBillSeries from restoring an edited invoice's number.
            /// </summary>
            private void ClearControls()
            {
                txtQuotationNo.Text = "";
                txtReferenceNo.Text = "";
                mOnEditOldInvNo = "";
                mOnEditOldInvNumb = 0;
                mOnEditOldBookName = "";
                mOnEditOldBookTitle = "";
                sledCustomerName.EditValue = null;
                sledSalesPerson.EditValue = null;
                DgvItemDetails.Rows.Clear();
                DgvCalculationDetail.Rows.Clear();
                txtCustomerNotes.Text = "";
                txtTermsAndConditions.Text = "";
                LblBillAmount.Text = "0";
                txtCustomerName.Text = ""; txtCustomerAddress.Text = ""; txtCustomerContactNo.Text = "";
                txtDueDays.Text = "0";
                CmbBook.Enabled = true;
                PnlAvailableBalance.Visible = false;
                btnAvailablebalance.Tag = "0";
                mQuotationId = 0;
                cmbInvoiceType.Enabled = true;
                LblHead.Text = "New Invoice";
                BtnClear.Visible = false;
                PkVal = 0;
                lItmEditFlg = false;
                // Notes and terms were blanked above and are now refilled from the stored
                // application settings, so these defaults are what remain.
                txtCustomerNotes.Text = cmnstng.GetTextBoxApplicationSettings(CommanSettings.ApplicationSettingsCode.InvoicePrinting_NotesRemarks.ToString());
                txtTermsAndConditions.Text = cmnstng.GetTextBoxApplicationSettings(CommanSettings.ApplicationSettingsCode.InvoicePrinting_TermsConditions.ToString());
            }
            private void GetBillSeries()
            {
                try
                {
                    DortalixDbEntities db = new DortalixDbEntities(); string lbookname = string.Empty;
                    // When an existing invoice is being edited and its original number is
                    // remembered, selecting its original book again restores that number and
                    // title. Picking any other book falls through and allocates a new number from
                    // that book.
                    if (PkVal > 0 && mOnEditOldBookName.Length > 0 && mOnEditOldInvNo.Length > 0 && mOnEditOldInvNumb > 0)
                    {
                        if (CmbBook.Text == mOnEditOldBookName)
                        {
                            txtQuotationNo.Text = mOnEditOldInvNo;
                            txtQuotationNo.Tag = mOnEditOldInvNumb;
                            txtTitle.Text = mOnEditOldBookTitle;
                            return;
                        }
                        else
                        {
                            lbookname = CmbBook.Text;
                        }
                    }
                    else
                    {
                        lbookname = CmbBook.Text;
                    }
                    // If no row matches the book, the loop does nothing and the number box keeps
                    // its current text. If several rows match, each one overwrites the previous
                    // and the last one wins.
                    var fillResult = from c in db.SerialMsts
                                     where c.TransactionName == lbookname
                                     select new { c.Number, c.Prefix, c.NumberMode, c.CustomBookTitle };

                    foreach (var fill in fillResult)
                    {
                        // "A" (any case, trimmed) means automatic numbering. Any other mode is
                        // treated as manual: the box is cleared, its Tag is set to 0 and the
                        // button tag is set to "M".
                        if (fill.NumberMode.Trim().ToLower() == "A".ToLower())
                        {
                            pBtnNumberSettings.Tag = "A";
                            int indexvalue;
                            long indexvalueL;
                            indexvalue = fill.Number.Length;
                            // Number must hold a numeric string. Otherwise Convert.ToInt64 throws,
                            // and the catch below shows the message.
                            indexvalueL = Convert.ToInt64(fill.Number);

                            // This picks the invoice with the largest InvoiceId among
                            // automatic-mode invoices of this book. That is the most recently
                            // inserted one, not necessarily the one with the largest
                            // InvoiceNumber.
                            tblInvoiceMaster obinvoice = db.tblInvoiceMasters
                                                         .Where(n =>
                                                             (n.SeriesMode == "A") &&
                                                             (n.BookName == CmbBook.Text)
                                                         )
                                                         .OrderByDescending(n => n.InvoiceId)
                                                         .FirstOrDefault();
                            // Example with starting Number "100" and prefix "INV": with no earlier
                            // invoice the result is "INV-100" with Tag 100.
                            if (obinvoice == null)
                            {
                                if (fill.Prefix.Length > 0)
                                    txtQuotationNo.Text = fill.Prefix + '-' + indexvalueL;
                                else
                                    txtQuotationNo.Text = indexvalueL.ToString();
                                txtQuotationNo.Tag = indexvalueL;
                            }
                            else if (indexvalueL > obinvoice.InvoiceNumber)
                            {
                                if (fill.Prefix.Length > 0)
                                    txtQuotationNo.Text = fill.Prefix + '-' + indexvalueL;
                                else
                                    txtQuotationNo.Text = indexvalueL.ToString();
                                txtQuotationNo.Tag = indexvalueL;
                            }
                            else
                            {
                                // Otherwise numbering continues from the last invoice. A last
                                // InvoiceNumber of 150 gives "INV-151" with Tag 151.
                                if (fill.Prefix.Length > 0)
                                    txtQuotationNo.Text = fill.Prefix + '-' + (obinvoice.InvoiceNumber + 1);
                                else
                                    txtQuotationNo.Text = (obinvoice.InvoiceNumber + 1).ToString();
                                txtQuotationNo.Tag = obinvoice.InvoiceNumber + 1;
                            }
                        }
                        else
                        {
                            txtQuotationNo.Text = ""; txtQuotationNo.Tag = 0;
                            pBtnNumberSettings.Tag = "M";
                        }

                        // The book title is set in both automatic and manual mode.
                        txtTitle.Text = fill.CustomBookTitle;
                    }
                    db.Dispose();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            /// <summary>
            /// An empty book selection skips the lookup.
            /// </summary>
            private void CmbBook_SelectedIndexChanged(object sender, EventArgs e)
            {
                if (CmbBook.Text.Length > 0)
                { GetBillSeries(); }
            }

            private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
            {
            }

            /// <summary>
            /// Runs when focus leaves the combo, not when the selection changes. Only "cash", in
            /// any case, shows the cash-customer panel; every other value shows the credit panel.
            /// The other panel is disabled rather than hidden.
            /// </summary>
            private void cmbInvoiceType_Leave(object sender, EventArgs e)
            {
                if (cmbInvoiceType.Text.ToLower() == "cash")
                { PnlCashCustomer.Visible = true; PnlCashCustomer.BringToFront(); PnlCashCustomer.Enabled = true; PnlCreditCustomer.Enabled = false; }
                else
                { PnlCreditCustomer.Visible = true; PnlCreditCustomer.BringToFront(); PnlCreditCustomer.Enabled = true; PnlCashCustomer.Enabled = false; }
            }

            private void txtCustomerName_EditValueChanged(object sender, EventArgs e)
            {
            }

            private void txtCustomerContactNo_Leave(object sender, EventArgs e)
            {
                txtCustomerAddress.Focus();
            }

            /// <summary>
            /// Fires when the Add button receives focus, so tabbing onto it adds the current item.
            /// It then clears the item fields and returns focus to the item lookup so the next item
            /// can be entered. Nothing happens if no item is selected.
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

            private void DgvCalculationDetail_CellEndEdit(object sender, DataGridViewCellEventArgs e)
            {
                CalculateFinalBillTotalAmount();
            }

            /// <summary>
            /// Sending Tab moves the cursor past read-only cells, so keyboard entry only stops on
            /// editable cells.
            /// </summary>
            private void DgvCalculationDetail_CellEnter(object sender, DataGridViewCellEventArgs e)
            {
                if (DgvCalculationDetail.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly)
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
            }

            /// <summary>
            /// Shades every read-only cell grey and deselects it, then makes the last row bold as
            /// the total line. The column count is taken from row 0 and the last row is indexed
            /// directly, so the grid must have at least one row.
            /// </summary>
            private void CalGridStyleApply()
            {
                for (int rowIndex = 0; rowIndex < DgvCalculationDetail.RowCount; rowIndex++)
                {
                    for (int columnIndex = 0; columnIndex < DgvCalculationDetail.Rows[0].Cells.Count; columnIndex++)
                    {
                        if (DgvCalculationDetail.Rows[rowIndex].Cells[columnIndex].ReadOnly)
                        {
                            DataGridViewCellStyle dgvcs = new DataGridViewCellStyle();
                            dgvcs.BackColor = Color.FromArgb(235, 236, 239);
                            DgvCalculationDetail.Rows[rowIndex].Cells[columnIndex].Style = dgvcs;
                            DgvCalculationDetail.Rows[rowIndex].Cells[columnIndex].Selected = false;
                        }
                    }
                }
                DataGridViewCellStyle dgvcsTotal = new DataGridViewCellStyle();
                dgvcsTotal.Font = new Font("Tahoma", 9.25F,
                    FontStyle.Bold);
                DgvCalculationDetail.Rows[DgvCalculationDetail.RowCount - 1].DefaultCellStyle = dgvcsTotal;
            }

            private void sledSalesPerson_KeyDown(object sender, KeyEventArgs e)
            {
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
                    // The dialog is modal, so the tax lookup is refilled only after it closes,
                    // which lets a newly added tax appear straight away.
                    TaxEntry lTaxEntry = new TaxEntry();
                    lTaxEntry.ShowDialog();
                    CmFun.FunFillLookUpEditFromTaxMstEntityObject(ledTaxName);
                }
            }

            /// <summary>
            /// The order matters here: reset the fields, rebuild the calculation grid, then propose
            /// a new number for the book that is still selected.
            /// </summary>
            private void BtnClear_Click(object sender, EventArgs e)
            {
                ClearControls();
                SetCalculationGrid();
                GetBillSeries();
                cmbInvoiceType.Focus();
            }

            private void txtDueDays_EditValueChanged(object sender, EventArgs e)
            {
                try
                {
                    // The due date is the invoice date plus the entered days; for example, 15
                    // gives a date fifteen days later. Text that is not numeric throws, and the
                    // empty catch leaves the due date unchanged.
                    dtpDueDate.EditValue = dtpDate.DateTime.AddDays(Convert.ToDouble(txtDueDays.Text));
                }
                catch (Exception ex)
                {
                }
            }

            private void dtpDueDate_EditValueChanged(object sender, EventArgs e)
            {
                try
                {
                    // This is the reverse of the due-days handler: the days are the difference
                    // between the due date and the invoice date. TotalDays can be fractional if
                    // the two values carry different times of day. Conversion failures are
                    // ignored.
                    txtDueDays.Text = (Convert.ToDateTime(dtpDueDate.EditValue) - Convert.ToDateTime(dtpDate.EditValue)).TotalDays.ToString();
                }
                catch (Exception ex)
                {
                }
            }

            private void txtQuotationNo_EditValueChanged(object sender, EventArgs e)
            {
            }

            /// <summary>
            /// Checks for duplicates only when creating a new invoice (PkVal &lt;= 0), using an
            /// exact match on the trimmed text. It warns and refocuses the box but does not clear
            /// the number.
            /// </summary>
            private void txtQuotationNo_Leave(object sender, EventArgs e)
            {
                if (txtQuotationNo.Text.Length != 0)
                {
                    if (PkVal <= 0)
                    {
                        if (db.tblInvoiceMasters.Any(c => c.InvoiceNo == txtQuotationNo.Text.Trim()))
                        { DevExpress.XtraEditors.XtraMessageBox.Show("Duplicate Invoice Number."); txtQuotationNo.Focus(); }
                    }
                }
            }

            /// <summary>
            /// Disposes the designer component container, if one exists, before the base form
            /// disposes its own resources.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
    }
}
