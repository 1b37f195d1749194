/*
 * Loads a saved sales invoice and either shows it in a modal report viewer or sends it straight to
 * the default printer, and writes the form's edits back to an existing invoice. Both print paths
 * replace the shared context `db`, read the invoice master by id, load the configured template
 * file, apply the page size and orientation, and fill its hidden parameters. `InvoiceUpdate` runs
 * in one database transaction: it overwrites the master row identified by `PkVal`, then deletes
 * and re-inserts the item detail rows and the tax summary rows from the two grids. On success it
 * clears `PkVal` and returns the invoice id as text; on failure it rolls back and returns an empty
 * string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BriraVex.Properties;
using DortalixBillingDataModel;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using BriraVex;
using BriraVex.Forms;


namespace BriraVex
{
    public partial class SalesInvoice : Form
    {

        #region "Other Functions"

        /// <summary>
        /// Shows the invoice with id `s_Invid` in a modal viewer; if no invoice has that id it
        /// returns without showing anything, and any exception is reported in a message box.
        /// </summary>
        private void PrintPreviewInvoice(int s_Invid)
        {
            try
            {
                // A fresh context per call makes the invoice read see the latest saved values; the
                // old one is released.
                db.Dispose();
                db = new DortalixDbEntities();
                tblInvoiceMaster pSalesInvoiceMaster = db.tblInvoiceMasters.Where(c => c.InvoiceId == s_Invid).FirstOrDefault();
                if (pSalesInvoiceMaster == null) { return; }
                String TranNo = pSalesInvoiceMaster.InvoiceNo;

                BriraVex.Forms.ReportViewer pReportViewer = new BriraVex.Forms.ReportViewer();

                // The template file is built from `mReportPath`, the configured default template
                // name and the ".frxr" extension, so changing the global template setting changes
                // the layout for every invoice.
                XtraReport pReport = DevExpress.XtraReports.UI.XtraReport.FromFile(mReportPath + CommanSettings.gDefaultInvoiceTemplate + ".frxr", true);
                ReportPrintTool pReportPrintTool = new ReportPrintTool(pReport);

                // Page size and orientation come from the global settings and are applied before
                // the document is handed to the viewer.
                CmFun.XtraReportPageSizeAndOrientationSet(pReport, CommanSettings.gDefaultInvoiceTemplatePageSize, CommanSettings.gDefaultInvoiceTemplatePageOrientation);

                pReport.Parameters["InvNo"].Value = TranNo;
                pReport.Parameters["InvNo"].Visible = false;

                // Templates with only the invoice-number parameter skip the amount-in-words; a
                // template with two or more parameters must define one named "ToWord", or this
                // throws and the error is shown instead of the preview.
                if (pReport.Parameters.Count > 1)
                {
                    // The amount in words is built from `BillAmount` converted to double, so a
                    // stored 1250.50 is passed to `NumberToWord` as 1250.5.
                    pReport.Parameters["ToWord"].Value = CommonFunction.NumberToWord(Convert.ToDouble(pSalesInvoiceMaster.BillAmount));
                    pReport.Parameters["ToWord"].Visible = false;
                }

                pReportViewer.ReportViewer_Dx.DocumentSource = pReport;

                pReportViewer.mViewTransactionMdoe = "Invoice";
                // `ShowDialog` blocks until the viewer is closed, and only then is the viewer
                // disposed.
                pReportViewer.ShowDialog();
                pReportViewer.Dispose();

            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }

        }

        /// <summary>
        /// Prints the invoice with id `s_Invid` without a preview, following the same load,
        /// template and parameter steps as `PrintPreviewInvoice`; it returns silently when the id
        /// has no invoice.
        /// </summary>
        private void PrintInvoice(int s_Invid)
        {
            try
            {
                db.Dispose();
                db = new DortalixDbEntities();
                tblInvoiceMaster pSalesInvoiceMaster = db.tblInvoiceMasters.Where(c => c.InvoiceId == s_Invid).FirstOrDefault();
                if (pSalesInvoiceMaster == null) { return; }
                String TranNo = pSalesInvoiceMaster.InvoiceNo;

                XtraReport pReport = DevExpress.XtraReports.UI.XtraReport.FromFile(mReportPath + CommanSettings.gDefaultInvoiceTemplate + ".frxr", true);
                ReportPrintTool pReportPrintTool = new ReportPrintTool(pReport);

                CmFun.XtraReportPageSizeAndOrientationSet(pReport, CommanSettings.gDefaultInvoiceTemplatePageSize, CommanSettings.gDefaultInvoiceTemplatePageOrientation);

                pReport.Parameters["InvNo"].Value = TranNo;
                pReport.Parameters["InvNo"].Visible = false;

                if (pReport.Parameters.Count > 1)
                {
                    pReport.Parameters["ToWord"].Value = CommonFunction.NumberToWord(Convert.ToDouble(pSalesInvoiceMaster.BillAmount));
                    pReport.Parameters["ToWord"].Visible = false;
                }

                // An empty printer name is treated as no default printer: nothing is printed and
                // the user is asked to check the setting instead.
                string Printer = CommonFunction.GetDefaultPrinter();

                if (Printer.Length > 0)
                {
                    pReportPrintTool.Print(Printer);
                }
                else
                {
                    XtraMessageBox.Show("Kindly check default printer not set.");
                }


            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        #endregion

        #region "Save Functions"

        /// <summary>
        /// Overwrites the invoice whose id is in `PkVal` with the form's current values. It returns
        /// the id as text on success, or "" after a rollback, so callers can tell the two outcomes
        /// apart by checking for an empty result.
        /// </summary>
        private string InvoiceUpdate()
        {
            SerialMst pSerialMst;
            using (DortalixDbEntities entities = new DortalixDbEntities())
            {
                // The book's serial row is found by the name shown in `CmbBook`; its `SerialId`
                // becomes the invoice's `BookId`.
                pSerialMst = entities.SerialMsts.Where(c => c.TransactionName == CmbBook.Text).FirstOrDefault();
                entities.Connection.Open();
                // The connection is opened before the transaction starts, so every `SaveChanges`
                // below runs on that connection and is committed or rolled back as one unit.
                System.Data.Common.DbTransaction transaction = entities.Connection.BeginTransaction();
                try
                {
                    //Save Invoice Master//
                    IQueryable<tblInvoiceMaster> query = entities.tblInvoiceMasters.Where(itm => itm.InvoiceId == PkVal);
                    // If no row has id `PkVal`, `Invoice` is null and the next assignment throws;
                    // the catch then rolls back and returns "".
                    tblInvoiceMaster Invoice = query.FirstOrDefault();
                    Invoice.InvoiceNo = txtQuotationNo.Text;
                    Invoice.InvoiceNumber = Convert.ToInt32(txtQuotationNo.Tag);
                    Invoice.InvoiceType = cmbInvoiceType.Text;
                    Invoice.BookId = Convert.ToInt16(pSerialMst.SerialId);
                    Invoice.BookName = CmbBook.Text;
                    Invoice.Title = txtTitle.Text;
                    Invoice.Date = Convert.ToDateTime(dtpDate.Text);
                    Invoice.DueDate = Convert.ToDateTime(dtpDueDate.Text);
                    Invoice.Referance = txtReferenceNo.Text;

                    // Cash invoices store customer id 0 with the name, address and contact typed
                    // into the form. Credit invoices take the id and name from the customer
                    // lookup. Any other type text leaves the stored customer fields as they were.
                    if (cmbInvoiceType.Text.ToLower() == "cash")
                    {
                        Invoice.CustomerId = 0;
                        Invoice.CustomerName = txtCustomerName.Text;
                        Invoice.CustomerAddress = txtCustomerAddress.Text;
                        Invoice.CustomerContactNo = txtCustomerContactNo.Text;
                    }
                    else if (cmbInvoiceType.Text.ToLower() == "credit")
                    {
                        Invoice.CustomerId = Convert.ToInt32(sledCustomerName.EditValue);
                        Invoice.CustomerName = sledCustomerName.Text;

                    }


                    Invoice.SalePersonId = Convert.ToInt16(sledSalesPerson.EditValue);
                    Invoice.CustomerNote = txtCustomerNotes.Text;
                    Invoice.TermsAndConditions = txtTermsAndConditions.Text;
                    // Entry date and time are reset to the moment of this update, not kept from
                    // the first save.
                    Invoice.EntryDate = DateTime.Now.Date;
                    Invoice.EntryTime = DateTime.Now.ToShortTimeString();

                    Invoice.isDiscountItemLevel = isDiscountItemLevel;
                    Invoice.isDiscountTotalLevel = isDiscountTotalLevel;


                    Invoice.isDiscountBeforeTax = isDiscountBeforeTax;
                    Invoice.isDiscountAfterTax = isDiscountAfterTax;

                    Invoice.UserId = Convert.ToInt32(CommanSettings.gUserId);

                    Invoice.IsCustomerNote = txtCustomerNotes.Tag.ToString();
                    Invoice.IsTermsAndConditions = txtTermsAndConditions.Tag.ToString();

                    Invoice.BillAmount = Convert.ToDecimal(LblBillAmount.Text);
                    // The due amount is the new bill amount minus what has already been received,
                    // with a missing received amount counted as zero: a bill of 1000 with 400
                    // received gives 600, and with nothing recorded gives 1000.
                    Invoice.DueAmount = Invoice.BillAmount - (Invoice.ReceivedAmount ?? 0);
                    Invoice.SeriesMode = pBtnNumberSettings.Tag.ToString();
                    Invoice.DueDays = Convert.ToInt16(txtDueDays.Text);

                    

                    entities.SaveChanges();

                    if (Invoice.InvoiceId > 0)
                    {
                        //Save Invoice Detail//

                        List<tblInvoiceDetail> mRec = entities.tblInvoiceDetails.Where(c => c.InvoiceMasterId == PkVal).ToList();
                        foreach (tblInvoiceDetail s in mRec)
                        {
                            entities.tblInvoiceDetails.DeleteObject(s);
                            entities.SaveChanges();
                        }

                        // Each grid row becomes one detail record keyed to `PkVal`. The listed
                        // cells are read through `ToString`, so a row with an empty one of those
                        // cells throws and rolls back the whole update.
                        for (int i = 0; i < DgvItemDetails.Rows.Count; i++)
                        {

                            tblInvoiceDetail pInvoiceDetail = new tblInvoiceDetail();
                            pInvoiceDetail.InvoiceMasterId = PkVal;

                            pInvoiceDetail.Date = dtpDate.DateTime;
                            pInvoiceDetail.SrNo = Convert.ToInt16(DgvItemDetails.Rows[i].Cells["iSrNo"].Value.ToString());
                            pInvoiceDetail.ItemId = Convert.ToInt32(DgvItemDetails.Rows[i].Cells["IItemCode"].Value.ToString());
                            pInvoiceDetail.Qty = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["IQty"].Value.ToString());
                            pInvoiceDetail.Rate = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["IRate"].Value.ToString());
                            pInvoiceDetail.Unit = DgvItemDetails.Rows[i].Cells["IUnit"].Value.ToString();
                            pInvoiceDetail.BeforeTaxDiscountPer = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["IDiscountBeforeTaxPer"].Value.ToString());
                            pInvoiceDetail.BeforeTaxDiscountAmount = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["IDiscountBeforeTaxAmt"].Value.ToString());
                            pInvoiceDetail.AfterTaxDiscountPer = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["IDiscountAfterTaxPer"].Value.ToString());
                            pInvoiceDetail.AfterTaxDiscountAmount = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["IDiscountAfterTaxAmt"].Value.ToString());
                            pInvoiceDetail.TaxId = Convert.ToInt16(DgvItemDetails.Rows[i].Cells["ITaxCode"].Value.ToString());
                            pInvoiceDetail.ItemAmount = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["IAmount"].Value.ToString());
                            // The tax-inclusive flag is stored as the text "1" or "0", not as a
                            // boolean.
                            if (Convert.ToBoolean(DgvItemDetails.Rows[i].Cells["iAmtIncludeTax"].Value) == true)
                                pInvoiceDetail.IsAmountIncludeTax = "1";
                            else
                                pInvoiceDetail.IsAmountIncludeTax = "0";

                            pInvoiceDetail.Description = DgvItemDetails.Rows[i].Cells["iItemDesc"].Value.ToString();
                            pInvoiceDetail.TaxableAmount = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["INetAmount"].Value.ToString());


                            pInvoiceDetail.BeforeTaxDiscountAmountPerQty = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["IDiscountBeforeTaxAmtPerQty"].Value.ToString());
                            pInvoiceDetail.ItemAmountPerQty = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["IAmountPerQty"].Value.ToString());
                            pInvoiceDetail.TaxableAmountPerQty = Convert.ToDecimal(DgvItemDetails.Rows[i].Cells["INetAmountPerQty"].Value.ToString());

                            

                            entities.tblInvoiceDetails.AddObject(pInvoiceDetail);
                            entities.SaveChanges();
                        }
                    }


                    // The tax and total summary rows follow the same delete-then-insert rule as
                    // the detail lines.
                    if (Invoice.InvoiceId > 0)
                    {
                        //Save Invoice Taxes Summary//

                        List<tblInvoiceTaxesSummary> mRecTax = entities.tblInvoiceTaxesSummaries.Where(c => c.InvoiceMasterId == PkVal).ToList();
                        foreach (tblInvoiceTaxesSummary s in mRecTax)
                        {
                            entities.tblInvoiceTaxesSummaries.DeleteObject(s);
                            entities.SaveChanges();
                        }

                        for (int i = 0; i < DgvCalculationDetail.Rows.Count; i++)
                        {

                            tblInvoiceTaxesSummary Invoicesummary = new tblInvoiceTaxesSummary();
                            Invoicesummary.InvoiceMasterId = PkVal;
                            // Summary rows are numbered from 1 in grid order, so the third grid
                            // row gets `TaxSummarySrNo` 3.
                            Invoicesummary.TaxSummarySrNo = i + 1;
                            Invoicesummary.FieldName = DgvCalculationDetail.Rows[i].Cells["LblName"].Value.ToString();
                            // Percentage and tax code may be empty in the grid and are then stored
                            // as empty strings. Name and amount have no such guard.
                            Invoicesummary.FieldPer = DgvCalculationDetail.Rows[i].Cells["LblPer"].Value == null ? "" : DgvCalculationDetail.Rows[i].Cells["LblPer"].Value.ToString();
                            Invoicesummary.FieldAmount = Convert.ToDecimal(DgvCalculationDetail.Rows[i].Cells["LblAmount"].Value.ToString());
                            Invoicesummary.FieldCode = DgvCalculationDetail.Rows[i].Cells["LblTaxCode"].Value == null ? "" : DgvCalculationDetail.Rows[i].Cells["LblTaxCode"].Value.ToString();
                            entities.tblInvoiceTaxesSummaries.AddObject(Invoicesummary);
                            entities.SaveChanges();
                        }
                    }

                    // The commit makes all saves since `BeginTransaction` permanent;
                    // `AcceptAllChanges` then marks the context's tracked objects as unchanged.
                    transaction.Commit();
                    entities.AcceptAllChanges();

                    // `PkVal` is cleared only after a successful commit; after a failure it keeps
                    // the id, so the same invoice can be saved again.
                    PkVal = 0;
                    return Invoice.InvoiceId.ToString();

                }
                catch (Exception ex)
                {
                    // Rollback undoes the master update and any detail or summary deletions and
                    // inserts already sent, so a failure part-way through leaves the stored
                    // invoice as it was.
                    transaction.Rollback();
                    MessageBox.Show(ex.Message);

                    return "";
                }
                finally
                {
                    if (transaction != null)
                        transaction.Dispose();
                }

            }
        }

        #endregion
        
    }
}
