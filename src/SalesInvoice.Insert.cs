/*
 * Saves the sales invoice on this form, and the records that depend on it, inside one database
 * transaction. The header is built from the form's controls and saved first, so that its generated
 * InvoiceId can be the foreign key for what follows: item lines from the item grid, summary lines
 * from the calculation grid, the link back to a source quotation, a receipt for cash invoices, and
 * an optional allocation of the customer's advance balance. The code reads form fields and grids,
 * mQuotationId, the discount flags and btnAvailablebalance.Tag. It returns the new invoice id as a
 * string after commit, or an empty string after a rollback.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using DevExpress.XtraEditors;
using System.Drawing.Imaging;
using DortalixBillingDataModel;
using System.Data.SqlServerCe;
using System.Data.SqlClient;
using System.Data.Common;

namespace BriraVex
{
    public partial class SalesInvoice : Form
    {
        #region -- Methods --
        private string InvoiceInsert()
        {
            // The context and its connection are released when this using block ends, including
            // when the method returns from inside the try or the catch.
            using (var ObjDb = new DortalixDbEntities())
            {
                // The query is deferred and runs at FirstOrDefault. If no serial row has a
                // TransactionName matching the chosen book, ObjBookName is null, and reading its
                // SerialId in the header throws inside the try, which rolls back.
                var ObjSerialMst = from c in ObjDb.SerialMsts where c.TransactionName == CmbBook.Text select c;
                SerialMst ObjBookName = ObjSerialMst.FirstOrDefault();


                // The connection is opened here and the transaction is begun on it. Every
                // SaveChanges below then runs while this transaction is open, so Commit or
                // Rollback covers all of them together.
                ObjDb.Connection.Open();
                DbTransaction _Tran = ObjDb.Connection.BeginTransaction();
                try
                {
                    #region -- BillMaster --
                    // In automatic numbering the number is refreshed before txtQuotationNo and its
                    // Tag are read into the header below; a manual number is kept as typed.
                    if (Convert.ToString(pBtnNumberSettings.Tag) == "A") GetBillSeries();

                    tblInvoiceMaster objqmst = new tblInvoiceMaster();
                    objqmst.InvoiceNo = txtQuotationNo.Text;
                    // The numeric part of the number comes from the text box's Tag and the display
                    // form from its Text. Convert.ToInt32 turns a null Tag into 0.
                    objqmst.InvoiceNumber = Convert.ToInt32(txtQuotationNo.Tag);
                    objqmst.InvoiceType = cmbInvoiceType.Text;
                    objqmst.BookId = Convert.ToInt16(ObjBookName.SerialId);
                    objqmst.BookName = CmbBook.Text;
                    objqmst.Title = txtTitle.Text;
                    // Both dates are parsed from the editors' display text with the current
                    // culture. Text that does not parse throws and undoes the whole save.
                    objqmst.Date = Convert.ToDateTime(dtpDate.Text);
                    objqmst.DueDate = Convert.ToDateTime(dtpDueDate.Text);
                    objqmst.Referance = txtReferenceNo.Text;
                    // The type text is compared in lower case. A cash invoice has no customer
                    // record, so it stores id 0 with the typed name, address and contact. A credit
                    // invoice takes the id and name from the customer lookup. Any other type
                    // leaves these fields at their defaults.
                    if (cmbInvoiceType.Text.ToLower() == "cash")
                    {
                        objqmst.CustomerId = 0;
                        objqmst.CustomerName = txtCustomerName.Text;
                        objqmst.CustomerAddress = txtCustomerAddress.Text;
                        objqmst.CustomerContactNo = txtCustomerContactNo.Text;
                    }
                    else if (cmbInvoiceType.Text.ToLower() == "credit")
                    {
                        objqmst.CustomerId = Convert.ToInt32(sledCustomerName.EditValue);
                        objqmst.CustomerName = sledCustomerName.Text;
                    }
                    objqmst.SalePersonId = Convert.ToInt16(sledSalesPerson.EditValue);
                    objqmst.CustomerNote = txtCustomerNotes.Text;
                    objqmst.TermsAndConditions = txtTermsAndConditions.Text;
                    // Entry date and time come from the local clock at save time, not from the
                    // invoice date picker.
                    objqmst.EntryDate = DateTime.Now.Date;
                    objqmst.EntryTime = DateTime.Now.ToShortTimeString();
                    objqmst.isDiscountItemLevel = isDiscountItemLevel;
                    objqmst.isDiscountTotalLevel = isDiscountTotalLevel;
                    objqmst.isDiscountBeforeTax = isDiscountBeforeTax;
                    objqmst.isDiscountAfterTax = isDiscountAfterTax;

                    objqmst.UserId = Convert.ToInt32(CommanSettings.gUserId);
                    objqmst.IsCustomerNote = txtCustomerNotes.Tag.ToString();
                    objqmst.IsTermsAndConditions = txtTermsAndConditions.Tag.ToString();
                    // BillAmount and DueAmount both start as the full bill total read from the
                    // label, with ReceivedAmount 0 and status Open. The cash receipt or the
                    // advance adjustment below can later change these values on the same tracked
                    // object.
                    objqmst.BillAmount = Convert.ToDecimal(LblBillAmount.Text);
                    objqmst.SeriesMode = pBtnNumberSettings.Tag.ToString();
                    objqmst.Ref_QuotationId = mQuotationId;
                    objqmst.ReceiveStatus = "Open";
                    objqmst.ReceivedAmount = 0;
                    objqmst.DueDays = Convert.ToInt16(txtDueDays.Text);
                    objqmst.DueAmount = Convert.ToDecimal(LblBillAmount.Text);

                    // Saving here inserts the header. The InvoiceId > 0 guards below rely on this
                    // save having filled InvoiceId in, because every later record points to it.
                    ObjDb.tblInvoiceMasters.AddObject(objqmst);
                    ObjDb.SaveChanges();


                    #endregion

                    #region -- BillItemDetail --
                    if (objqmst.InvoiceId > 0)
                    {
                        // One detail record is written per grid row, with one SaveChanges per row.
                        // Every cell is read through Value.ToString(), so a null cell throws, and
                        // the whole invoice, including rows already saved, is rolled back.
                        for (int i = 0; i <= DgvItemDetails.Rows.Count - 1; i++)
                        {
                            var ObjSubDetails = new tblInvoiceDetail();
                            ObjSubDetails.InvoiceMasterId = objqmst.InvoiceId;
                            ObjSubDetails.Date = dtpDate.DateTime;
                            // SrNo is taken from the grid's own serial cell, not from the loop
                            // index.
                            ObjSubDetails.SrNo = Convert.ToInt16(DgvItemDetails.Rows[i].Cells["iSrNo"].Value.ToString());
                            ObjSubDetails.ItemId = Convert.ToInt32(DgvItemDetails.Rows[i].Cells["IItemCode"].Value.ToString());
                            ObjSubDetails.Qty = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["IQty"].Value.ToString());
                            ObjSubDetails.Rate = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["IRate"].Value.ToString());
                            ObjSubDetails.Unit = DgvItemDetails.Rows[i].Cells["IUnit"].Value.ToString();
                            ObjSubDetails.BeforeTaxDiscountPer = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["IDiscountBeforeTaxPer"].Value.ToString());
                            ObjSubDetails.BeforeTaxDiscountAmount = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["IDiscountBeforeTaxAmt"].Value.ToString());
                            ObjSubDetails.AfterTaxDiscountPer = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["IDiscountAfterTaxPer"].Value.ToString());
                            ObjSubDetails.AfterTaxDiscountAmount = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["IDiscountAfterTaxAmt"].Value.ToString());
                            ObjSubDetails.TaxId = Convert.ToInt16(DgvItemDetails.Rows[i].Cells["ITaxCode"].Value.ToString());
                            ObjSubDetails.ItemAmount = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["IAmount"].Value.ToString());
                            // Convert.ToBoolean maps a null cell to false. The flag is stored as
                            // the string "1" or "0".
                            if (Convert.ToBoolean(DgvItemDetails.Rows[i].Cells["iAmtIncludeTax"].Value)) ObjSubDetails.IsAmountIncludeTax = "1"; else ObjSubDetails.IsAmountIncludeTax = "0";
                            ObjSubDetails.Description = DgvItemDetails.Rows[i].Cells["iItemDesc"].Value.ToString();
                            // TaxableAmount is taken from the row's net amount. The three
                            // per-quantity values below are copied exactly as the grid computed
                            // them.
                            ObjSubDetails.TaxableAmount = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["INetAmount"].Value.ToString());

                            ObjSubDetails.BeforeTaxDiscountAmountPerQty = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["IDiscountBeforeTaxAmtPerQty"].Value.ToString());
                            ObjSubDetails.ItemAmountPerQty = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["IAmountPerQty"].Value.ToString());
                            ObjSubDetails.TaxableAmountPerQty = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["INetAmountPerQty"].Value.ToString());

                            ObjDb.tblInvoiceDetails.AddObject(ObjSubDetails);
                            ObjDb.SaveChanges();
                        }
                    }
                    #endregion

                    #region -- AdditionDeductionDetail --
                    if (objqmst.InvoiceId > 0)
                    {

                        // TaxSummarySrNo numbers the calculation rows from 1 in grid order, so the
                        // third row gets 3. Name and Amount must be non-null. A null percentage or
                        // tax code is stored as an empty string.
                        for (int i = 0; i <= DgvCalculationDetail.Rows.Count - 1; i++)
                        {
                            var ObjAdditionDeduction = new tblInvoiceTaxesSummary();
                            ObjAdditionDeduction.InvoiceMasterId = objqmst.InvoiceId;
                            ObjAdditionDeduction.TaxSummarySrNo = i + 1;
                            ObjAdditionDeduction.FieldName = DgvCalculationDetail.Rows[i].Cells["LblName"].Value.ToString();
                            ObjAdditionDeduction.FieldPer = DgvCalculationDetail.Rows[i].Cells["LblPer"].Value == null ? "" : DgvCalculationDetail.Rows[i].Cells["LblPer"].Value.ToString();
                            ObjAdditionDeduction.FieldAmount = Convert.ToDecimal(DgvCalculationDetail.Rows[i].Cells["LblAmount"].Value.ToString());
                            ObjAdditionDeduction.FieldCode = DgvCalculationDetail.Rows[i].Cells["LblTaxCode"].Value == null ? "" : DgvCalculationDetail.Rows[i].Cells["LblTaxCode"].Value.ToString();

                            ObjDb.tblInvoiceTaxesSummaries.AddObject(ObjAdditionDeduction);
                            ObjDb.SaveChanges();

                        }
                    }
                    #endregion

                    #region -- Update Quotation --
                    // mQuotationId is above zero only when the invoice carries a quotation
                    // reference, which the header already stores in Ref_QuotationId. Here the
                    // quotation gets the new InvoiceId and the status Invoiced. If the quotation
                    // row is missing, this step is skipped and the save goes on.
                    if (mQuotationId > 0)
                    {
                        var ObjQuotMAster = from c in ObjDb.tblQuotationMasters where c.QuotationId == mQuotationId select c;
                        tblQuotationMaster quotationMst = ObjQuotMAster.FirstOrDefault();
                        if (quotationMst != null)
                        {
                            quotationMst.Ref_InvoiceId = objqmst.InvoiceId;
                            quotationMst.Status = "Invoiced";
                            ObjDb.SaveChanges();
                        }

                    }
                    #endregion

                    #region -- Cash Receipt --
                    // A cash invoice is settled at once by a new receipt for the full bill amount,
                    // which is linked to the invoice through one receipt line.
                    if (cmbInvoiceType.Text.ToLower() == "cash")
                    {
                        Int32 lNewRecpNo = 0;
                        // The query orders every receipt by ReceiptNumber, highest first, so
                        // FirstOrDefault yields the current maximum, or null when the table is
                        // empty.
                        var QryReceipt = from n in ObjDb.tblReceiptMasters
                                         orderby n.ReceiptNumber descending
                                         select n;

                        tblReceiptMaster ObjSerialMstRec = QryReceipt.FirstOrDefault();

                        if (ObjSerialMstRec == null)
                        {
                            lNewRecpNo = 1;
                        }
                        else
                        {
                            // The next receipt number is the highest existing number plus one. For
                            // example, if the highest is 41, the new number is 42. An empty table
                            // starts at 1. The number is held as Int32.
                            lNewRecpNo = Convert.ToInt32(ObjSerialMstRec.ReceiptNumber + 1);
                        }
                        // The receipt mirrors the cash header: CustomerId 0, the invoice date as
                        // ReceiveDate, and the label's bill total as Amount. ReceivedAmount and
                        // ExcessAmount stay 0. EntryModule records this form's Name.
                        var ObjReceiptMst = new tblReceiptMaster();
                        ObjReceiptMst.ReceiptNumber = lNewRecpNo;
                        ObjReceiptMst.CustomerId = 0;
                        ObjReceiptMst.ReceiveById = 1;
                        ObjReceiptMst.ReceiveDate = Convert.ToDateTime(dtpDate.EditValue);
                        ObjReceiptMst.Amount = Convert.ToDecimal(LblBillAmount.Text);
                        ObjReceiptMst.ReferenceNo = txtReferenceNo.Text;
                        ObjReceiptMst.Remarks = "Receipt generated again cash bill : " + txtQuotationNo.Text;
                        ObjReceiptMst.Notes = "";
                        ObjReceiptMst.EntryDate = DateTime.Now;
                        ObjReceiptMst.EntryTime = DateTime.Now.ToShortTimeString();
                        ObjReceiptMst.UserId = Convert.ToInt16(CommanSettings.gUserId);
                        ObjReceiptMst.ReceivedAmount = 0;
                        ObjReceiptMst.ExcessAmount = 0;
                        ObjReceiptMst.EntryModule = this.Name;
                        ObjReceiptMst.EntryModuleMode = "CashReceipt";

                        ObjDb.tblReceiptMasters.AddObject(ObjReceiptMst);
                        ObjDb.SaveChanges();

                        // The guard relies on the save above having filled in ReceiptId. The
                        // single line then marks the whole bill as received here, so DueAmount and
                        // BalanceAmount are 0.
                        if (ObjReceiptMst.ReceiptId > 0)
                        {
                            var ObjReceiptDtl = new tblReceiptDetail();
                            ObjReceiptDtl.ReceiptMasterId = ObjReceiptMst.ReceiptId;
                            ObjReceiptDtl.SrNo = 1;
                            ObjReceiptDtl.InvoiceNo = txtQuotationNo.Text;
                            ObjReceiptDtl.InvoiceId = objqmst.InvoiceId;
                            ObjReceiptDtl.InvoiceDate = Convert.ToDateTime(dtpDate.EditValue);
                            ObjReceiptDtl.BillAmount = Convert.ToDecimal(LblBillAmount.Text);
                            ObjReceiptDtl.ReceivedAmount = 0;
                            ObjReceiptDtl.DueAmount = 0;
                            ObjReceiptDtl.ReceiveAmount = Convert.ToDecimal(LblBillAmount.Text);
                            ObjReceiptDtl.DiscountAmount = 0;
                            ObjReceiptDtl.BalanceAmount = 0;
                            ObjReceiptDtl.EntryModule = this.Name;
                            ObjReceiptDtl.EntryModuleMode = "CashReceipt";

                            ObjDb.tblReceiptDetails.AddObject(ObjReceiptDtl);
                            ObjDb.SaveChanges();

                            // The header object is still tracked, so changing it and saving
                            // updates the row inserted earlier: received equals the bill, nothing
                            // is due, status is Received, and ReceiptId points to the new receipt.
                            objqmst.ReceivedAmount = Convert.ToDecimal(LblBillAmount.Text);
                            objqmst.DueAmount = 0;
                            objqmst.ReceiptId = ObjReceiptMst.ReceiptId;
                            objqmst.ReceiveStatus = "Received";

                            ObjDb.SaveChanges();
                        }
                    }
                    #endregion

                    #region -- Adjustment Excess Amount --
                    // The Tag holds the customer's available advance balance. Convert.ToDecimal
                    // turns a null Tag into 0, which skips the prompt. The check does not look at
                    // the invoice type.
                    if (Convert.ToDecimal(btnAvailablebalance.Tag) > 0)
                    {
                        // The question is asked while the transaction is still open. Only Yes
                        // applies the advance rows to this bill.
                        DialogResult drpl = XtraMessageBox.Show(" Available Balance : " + btnAvailablebalance.Tag + " of " + sledCustomerName.Text + " , Do you want auto adjust ? ", "Alert", MessageBoxButtons.YesNo);
                        if (drpl == DialogResult.Yes)
                        {
                            // amt is the part of the bill not yet covered. Example: bill 500, with
                            // row 0 offering 300 and row 1 offering 350. Row 0 keeps 300, gets
                            // bill balance 200, and leaves amt at 200. Row 1 is cut to 200, gets
                            // bill balance 0, and leaves amt at 0. Later rows are skipped.
                            decimal amt = Convert.ToDecimal(LblBillAmount.Text);
                            for (int i = 0; i <= DgvReceiptAdvanceDetail.RowCount - 1; i++)
                            {
                                if (amt > 0)
                                {
                                    DgvReceiptAdvanceDetail.Rows[i].Cells["InvoiceNo"].Value = txtQuotationNo.Text;
                                    DgvReceiptAdvanceDetail.Rows[i].Cells["InvoiceId"].Value = objqmst.InvoiceId;
                                    DgvReceiptAdvanceDetail.Rows[i].Cells["InvoiceDate"].Value = Convert.ToDateTime(dtpDate.EditValue);
                                    DgvReceiptAdvanceDetail.Rows[i].Cells["BillAmount"].Value = Convert.ToDecimal(LblBillAmount.Text);

                                    // A row's ReceiveAmount is lowered only when it is larger than
                                    // what is left of the bill. Otherwise the row's whole amount
                                    // is applied.
                                    if (amt <= Convert.ToDecimal(DgvReceiptAdvanceDetail.Rows[i].Cells["ReceiveAmount"].Value))
                                    {
                                        DgvReceiptAdvanceDetail.Rows[i].Cells["ReceiveAmount"].Value = amt;
                                    }

                                    // On the first row amt still equals BillAmount, so both
                                    // branches give the same result there.
                                    if (i == 0)
                                    {
                                        DgvReceiptAdvanceDetail.Rows[i].Cells["BillBalanceAmount"].Value = (Convert.ToDecimal(DgvReceiptAdvanceDetail.Rows[i].Cells["BillAmount"].Value) - Convert.ToDecimal(DgvReceiptAdvanceDetail.Rows[i].Cells["ReceiveAmount"].Value));
                                    }
                                    else
                                    {
                                        // amt still holds the bill less every earlier row's
                                        // ReceiveAmount, so this is the running bill balance.
                                        DgvReceiptAdvanceDetail.Rows[i].Cells["BillBalanceAmount"].Value = (amt - Convert.ToDecimal(DgvReceiptAdvanceDetail.Rows[i].Cells["ReceiveAmount"].Value));
                                    }
                                    // The advance's remaining balance is reduced by the amount
                                    // just applied to this bill.
                                    DgvReceiptAdvanceDetail.Rows[i].Cells["ReceiptBalanceAmount"].Value = (Convert.ToDecimal(DgvReceiptAdvanceDetail.Rows[i].Cells["ReceiptBalanceAmount"].Value) - Convert.ToDecimal(DgvReceiptAdvanceDetail.Rows[i].Cells["ReceiveAmount"].Value));
                                    amt = amt - Convert.ToDecimal(DgvReceiptAdvanceDetail.Rows[i].Cells["ReceiveAmount"].Value);
                                }
                            }
                            // Writes one ExcessAmtAdjust receipt line per advance row that pays part
                            // of this bill, then stores that receipt's remaining advance as its
                            // ExcessAmount. Rows the bill no longer reached are left alone.
                            for (int Row = 0; Row <= DgvReceiptAdvanceDetail.RowCount - 1; Row++)
                            {
                                // Only rows that the allocation loop stamped with this InvoiceId
                                // are written. Rows the bill did not reach keep their earlier
                                // InvoiceId.
                                if (Convert.ToInt32(DgvReceiptAdvanceDetail.Rows[Row].Cells["InvoiceId"].Value) != objqmst.InvoiceId) continue;
                                var ObjReceiptDetails = new tblReceiptDetail();
                                ObjReceiptDetails.ReceiptMasterId = Convert.ToInt32(DgvReceiptAdvanceDetail.Rows[Row].Cells["ReceiptMasterId"].Value);
                                ObjReceiptDetails.SrNo = (ObjDb.tblReceiptDetails.Where(d => d.ReceiptMasterId == ObjReceiptDetails.ReceiptMasterId).Max(d => (int?)d.SrNo) ?? 0) + 1;
                                ObjReceiptDetails.InvoiceNo = DgvReceiptAdvanceDetail.Rows[Row].Cells["InvoiceNo"].Value.ToString();
                                ObjReceiptDetails.InvoiceId = Convert.ToInt32(DgvReceiptAdvanceDetail.Rows[Row].Cells["InvoiceId"].Value);
                                ObjReceiptDetails.InvoiceDate = Convert.ToDateTime(DgvReceiptAdvanceDetail.Rows[Row].Cells["InvoiceDate"].Value);
                                ObjReceiptDetails.BillAmount = Convert.ToDecimal(DgvReceiptAdvanceDetail.Rows[Row].Cells["BillAmount"].Value);
                                ObjReceiptDetails.ReceiveAmount = Convert.ToDecimal(DgvReceiptAdvanceDetail.Rows[Row].Cells["ReceiveAmount"].Value);
                                ObjReceiptDetails.DiscountAmount = Convert.ToDecimal(DgvReceiptAdvanceDetail.Rows[Row].Cells["DiscountAmount"].Value);
                                ObjReceiptDetails.ReceivedAmount = Convert.ToDecimal(DgvReceiptAdvanceDetail.Rows[Row].Cells["ReceivedAmount"].Value);
                                ObjReceiptDetails.DueAmount = Convert.ToDecimal(DgvReceiptAdvanceDetail.Rows[Row].Cells["DueAmount"].Value);
                                ObjReceiptDetails.BalanceAmount = Convert.ToDecimal(DgvReceiptAdvanceDetail.Rows[Row].Cells["BillBalanceAmount"].Value);
                                ObjReceiptDetails.EntryModule = this.Name;
                                ObjReceiptDetails.EntryModuleMode = "ExcessAmtAdjust";

                                ObjDb.tblReceiptDetails.AddObject(ObjReceiptDetails);
                                ObjDb.SaveChanges();

                                // The advance receipt is looked up by the row's ReceiptMasterId,
                                // and its ExcessAmount becomes the advance still unused after this
                                // bill. If no receipt matches, assigning to the null result throws
                                // and everything is rolled back.
                                Int32 lReceiptId = Convert.ToInt32(DgvReceiptAdvanceDetail.Rows[Row].Cells["ReceiptMasterId"].Value);
                                var objReceiptMaster = from itm in ObjDb.tblReceiptMasters where itm.ReceiptId == lReceiptId select itm;
                                tblReceiptMaster objReceiptMaster1 = objReceiptMaster.FirstOrDefault();
                                objReceiptMaster1.ExcessAmount = Convert.ToDecimal(DgvReceiptAdvanceDetail.Rows[Row].Cells["ReceiptBalanceAmount"].Value);
                                ObjDb.SaveChanges();


                                // The invoice is read back and its ReceivedAmount is added to once
                                // per row written. DueAmount is recomputed each time as BillAmount
                                // minus ReceivedAmount. ReceiptId ends up pointing at the last row
                                // processed.
                                var ObjInvMaster1 = from c in ObjDb.tblInvoiceMasters where c.InvoiceId == objqmst.InvoiceId select c;
                                tblInvoiceMaster InvMaster = ObjInvMaster1.FirstOrDefault();
                                if (InvMaster != null)
                                {
                                    // A null ReceivedAmount counts as 0. With the example above,
                                    // the first row gives received 300, due 200 and status
                                    // Received Partially. The second gives received 500, due 0 and
                                    // status Received.
                                    InvMaster.ReceivedAmount = (InvMaster.ReceivedAmount == null ? 0 : InvMaster.ReceivedAmount) + Convert.ToDecimal(DgvReceiptAdvanceDetail.Rows[Row].Cells["ReceiveAmount"].Value);
                                    InvMaster.DueAmount = InvMaster.BillAmount - InvMaster.ReceivedAmount;
                                    InvMaster.ReceiptId = lReceiptId;

                                    // A due amount of 0, a negative due amount or a null due
                                    // amount all set the status to Received.
                                    if (InvMaster.DueAmount > 0 && InvMaster.DueAmount != null)
                                        InvMaster.ReceiveStatus = "Received Partially";
                                    else
                                        InvMaster.ReceiveStatus = "Received";

                                    ObjDb.SaveChanges();

                                }
                            }
                        }

                    }
                    #endregion

                    // The header, lines, summaries, quotation link, receipts and adjustments
                    // become permanent together only here. AcceptAllChanges then marks the
                    // context's tracked objects as unchanged.
                    _Tran.Commit();
                    ObjDb.AcceptAllChanges();
                    // The caller gets the generated id as a string. An empty string, returned from
                    // the catch, means nothing was saved.
                    return objqmst.InvoiceId.ToString();

                }
                catch (Exception ex)
                {
                    // Any exception undoes every insert and update above and is shown. The caller
                    // gets an empty string instead of an invoice id.
                    _Tran.Rollback();
                    // Only the exception's message is shown to the user before the empty result is
                    // returned.
                    MessageBox.Show(ex.Message);
                    return "";
                }
                finally
                {
                    // The transaction is disposed whether it was committed or rolled back. The
                    // connection is released when the using block ends.
                    if (_Tran != null)
                        _Tran.Dispose();
                }
            }
        }
        #endregion
    }
}
