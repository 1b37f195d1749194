/*
 * Runs a Windows Forms dialog for a sales invoice and fills it from the database when it opens.
 * The load handler first prepares the controls and the calculation grid. It then loads a saved
 * invoice when PkVal is positive, or starts from a quotation when only mQuotationId is set.
 * FillControls reads the invoice master row through the shared entity context, copies header
 * values into the editors and keeps the loaded number, book and title for edit mode. It then shows
 * or hides the notes and discount inputs from flags stored on the invoice and rebuilds the item
 * grid and the tax summary grid from their child tables. The caller sets the public fields PkVal
 * or mQuotationId before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DortalixBillingDataModel;
using DevExpress.XtraEditors.Repository;
using System.Data.SqlServerCe;
using System.Data.OleDb;
using System.Data.Objects;
using DevExpress.XtraReports.UI;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms.Design;
using System.Transactions;
namespace BriraVex
{
    public partial class SalesInvoice : Form
    {

        #region "Variable Declaration"

        /// <summary>
        /// Copied from the invoice master in FillControls. Only the exact string "1" selects the
        /// item-level discount layout; any other value, including null, takes the branch that hides
        /// every discount input.
        /// </summary>
        string isDiscountItemLevel;
        /// <summary>
        /// This and the next two flags are copied as strings from the same master row in
        /// FillControls, next to isDiscountItemLevel.
        /// </summary>
        string isDiscountTotalLevel;
        string isDiscountBeforeTax;
        string isDiscountAfterTax;
        /// <summary>
        /// Points to a Reports folder under the executable's directory and ends with a backslash,
        /// so a report file name can be appended directly.
        /// </summary>
        string mReportPath = Application.StartupPath + "\\Reports\\";
        /// <summary>
        /// Starts at 1, and FillControls adds one for each loaded summary row whose code is "-1".
        /// For example, two such rows leave it at 3.
        /// </summary>
        int lOtherFieldCount = 1;
        /// <summary>
        /// The id of the invoice to edit. Any value above zero at load time selects edit mode; the
        /// default 0 leaves the form unfilled by FillControls.
        /// </summary>
        public Int32 PkVal = 0;
        /// <summary>
        /// A single entity context for the life of the form, shared by every query in FillControls.
        /// </summary>
        DortalixDbEntities db = new DortalixDbEntities();
        CommonFunction CmFun = new CommonFunction();
        CommanSettings cmnstng = new CommanSettings();
        /// <summary>
        /// This field and the next one keep the invoice number text and its numeric series value
        /// exactly as loaded, separate from the editable text box.
        /// </summary>
        string mOnEditOldInvNo = string.Empty;
        int mOnEditOldInvNumb = 0;
        System.Data.DataTable mdtblDgvCalculation = new System.Data.DataTable();
        /// <summary>
        /// Hold the book name and title as loaded, alongside the old invoice number, under the
        /// edit-mode keys.
        /// </summary>
        string mOnEditOldBookName = string.Empty;
        string mOnEditOldBookTitle = string.Empty;
        bool lItmEditFlg = false;
        /// <summary>
        /// Read only when PkVal is not positive, so an invoice id always wins over a quotation id.
        /// </summary>
        public int mQuotationId = 0;
        public string mStatus = string.Empty;
        public string mTransactionType = "Invoice";
        #endregion

        #region "Controls"
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.TextEdit txtQuotationNo;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.DateEdit dtpDate;
        private DevExpress.XtraEditors.TextEdit txtReferenceNo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.SearchLookUpEdit sledCustomerName;
        private DevExpress.XtraGrid.Views.Grid.GridView sledCustomerNameView;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SearchLookUpEdit sledSalesPerson;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TableLayoutPanel TabLayOut_ItemDetail;
        private DevExpress.XtraEditors.TextEdit TxtItemAmount;
        private DevExpress.XtraEditors.TextEdit txtDiscountAmtAfterTax;
        private DevExpress.XtraEditors.TextEdit txtDiscountPerAfterTax;
        private DevExpress.XtraEditors.TextEdit txtDiscountAmtBeforetax;
        private DevExpress.XtraEditors.TextEdit txtDiscountPerBeforetax;
        private DevExpress.XtraEditors.TextEdit txtUnit;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label LblItemDetail;
        private DevExpress.XtraEditors.LookUpEdit ledTaxName;
        private System.Windows.Forms.DataGridView DgvItemDetails;
        private DevExpress.XtraEditors.TextEdit txtQty;
        private DevExpress.XtraEditors.TextEdit txtRate;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Button pBtnNumberSettings;
        private System.Windows.Forms.Button pBtnNewItemEntry;
        private System.Windows.Forms.Button pBtnNewSalesPerson;
        private System.Windows.Forms.Button pBtnNewCustomer;
        private DevExpress.XtraEditors.MemoEdit txtCustomerNotes;
        private System.Windows.Forms.Label lblNotesRemark;
        private DevExpress.XtraEditors.MemoEdit txtTermsAndConditions;
        private System.Windows.Forms.Label LblTermsConditions;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton BtnClose;
        private DevExpress.XtraEditors.SimpleButton BtnSave;
        private DevExpress.XtraEditors.PanelControl panelHead;
        private System.Windows.Forms.Label LblHead;
        private System.Windows.Forms.DataGridView DgvCalculationDetail;
        private System.Windows.Forms.Panel BtnAddExtraLine;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button button1;
        private DevExpress.XtraEditors.TextEdit txtTitle;
        private DevExpress.XtraEditors.CheckEdit ChkAmountIncludeTax;
        private System.Windows.Forms.Label label16;
        private DevExpress.XtraEditors.PopupContainerControl PopupItemDescription;
        private DevExpress.XtraEditors.MemoEdit txtItemDescription;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.DataGridViewTextBoxColumn LblName;
        private System.Windows.Forms.DataGridViewTextBoxColumn LblPer;
        private System.Windows.Forms.DataGridViewTextBoxColumn lblAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn LblTaxCode;
        private System.Windows.Forms.Label LblBillAmount;
        private System.Windows.Forms.Label label15;
        private DevExpress.XtraEditors.DateEdit dtpDueDate;
        private System.Windows.Forms.Label label18;
        private DevExpress.XtraEditors.ComboBoxEdit cmbInvoiceType;
        private DevExpress.XtraEditors.ComboBoxEdit CmbBook;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Panel PnlCreditCustomer;
        private System.Windows.Forms.Panel PnlCashCustomer;
        private System.Windows.Forms.Label label20;
        private DevExpress.XtraEditors.TextEdit txtCustomerName;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label22;
        private DevExpress.XtraEditors.TextEdit txtCustomerContactNo;
        private System.Windows.Forms.Panel PnlAvailableBalance;
        private DevExpress.XtraEditors.SimpleButton btnAvailablebalance;
        private System.Windows.Forms.DataGridView DgvReceiptAdvanceDetail;
        private DevExpress.XtraEditors.PanelControl PanelFotter;
        private DevExpress.XtraEditors.SearchLookUpEdit sledItemName;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private System.Windows.Forms.Button BtnAdd;
        private DevExpress.XtraEditors.SimpleButton BtnClear;
        private System.Windows.Forms.Label label25;
        private DevExpress.XtraEditors.TextEdit txtDueDays;
        private System.Windows.Forms.DataGridViewTextBoxColumn ISrNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn IItemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn IItemCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn IItemDesc;
        private System.Windows.Forms.DataGridViewTextBoxColumn IQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn IRate;
        private System.Windows.Forms.DataGridViewTextBoxColumn IUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn IDiscountBeforeTaxPer;
        private System.Windows.Forms.DataGridViewTextBoxColumn IDiscountBeforeTaxAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn ITaxName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ITaxCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn IDiscountAfterTaxPer;
        private System.Windows.Forms.DataGridViewTextBoxColumn IDiscountAfterTaxAmt;
        private System.Windows.Forms.DataGridViewCheckBoxColumn IAmtIncludeTax;
        private System.Windows.Forms.DataGridViewTextBoxColumn IAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn INetAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn IAmountPerQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn INetAmountPerQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn IDiscountBeforeTaxAmtPerQty;
        private System.Windows.Forms.Label label21;
        private DevExpress.XtraEditors.TextEdit txtCustomerAddress;
        private DevExpress.XtraEditors.CheckEdit ChkPrintAfterSave;
        private System.Windows.Forms.Label label26;
        #endregion


        /// <summary>
        /// Only builds the designer controls. All record loading waits for the Load event, so a
        /// caller can create the form, then set PkVal or mQuotationId, and the values are still
        /// seen.
        /// </summary>
        public SalesInvoice()
        {
            InitializeComponent();
        }


        #region "Events"
        /// <summary>
        /// Order matters: controls and the calculation grid are set up first, and only then is any
        /// stored data written into them.
        /// </summary>
        private void SalesInvoice_Load(object sender, EventArgs e)
        {
            SetControls();
            SetCalculationGrid();
            // If both ids are set, only the invoice is loaded. If neither is set, the form stays
            // as SetControls and SetCalculationGrid left it.
            if (PkVal > 0)
                FillControls();
            else if (mQuotationId > 0)
                FillControlsFromQuotation(mQuotationId);

           
         
        }

        #endregion
        #region "Function"




        /// <summary>
        /// Loads invoice PkVal into every part of the form: header editors, visibility of notes and
        /// discounts, item rows, then tax summary rows, in that order. Any exception stops the
        /// sequence and shows a message box, and the controls filled so far keep their values.
        /// </summary>
        private void FillControls()
        {
            try
            {

                // Single throws when no invoice or more than one invoice has this id, which sends
                // control straight to the catch block before anything is filled.
                tblInvoiceMaster im = (from c in db.tblInvoiceMasters
                                       where c.InvoiceId == this.PkVal
                                       select c).Single();

                #region "Edit Mode keys against Invoice no and numb"

                mOnEditOldInvNo = im.InvoiceNo;
                // A null InvoiceNumber converts to 0 instead of throwing.
                mOnEditOldInvNumb = Convert.ToInt32(im.InvoiceNumber);
                mOnEditOldBookName = im.BookName;
                mOnEditOldBookTitle = im.Title;


                #endregion

                txtQuotationNo.Text = im.InvoiceNo;
                // The text box shows the formatted invoice number, while its Tag carries the raw
                // numeric part.
                txtQuotationNo.Tag = im.InvoiceNumber;
                cmbInvoiceType.Text = im.InvoiceType;
                CmbBook.Text = im.BookName;
                txtTitle.Text = im.Title;
                // A null date converts to DateTime.MinValue. The text uses the current culture's
                // short date format, which the DateEdit then parses back.
                dtpDate.Text = Convert.ToDateTime(im.Date).ToShortDateString();
                dtpDueDate.Text = Convert.ToDateTime(im.DueDate).ToShortDateString();
                txtReferenceNo.Text = im.Referance;
                txtDueDays.Text = im.DueDays.ToString();

                // The type is compared in lower case. Cash invoices use the free-text customer
                // fields and credit invoices use the customer lookup id; any other type fills
                // neither.
                if (cmbInvoiceType.Text.ToLower() == "cash")
                {
                    txtCustomerName.Text = im.CustomerName;
                    txtCustomerAddress.Text = im.CustomerAddress;
                    txtCustomerContactNo.Text = im.CustomerContactNo;
                }
                else if (cmbInvoiceType.Text.ToLower() == "credit")
                {
                    // A null CustomerId converts to 0, which selects no existing lookup row.
                    sledCustomerName.EditValue = Convert.ToInt32(im.CustomerId);
                }
                sledSalesPerson.EditValue = Convert.ToInt32(im.SalePersonId);
                txtCustomerNotes.Text = im.CustomerNote;
                txtTermsAndConditions.Text = im.TermsAndConditions;
                // The Tags hold the flags as text, so a true flag becomes "True" and null becomes
                // an empty string; the visibility checks below compare against "True" exactly.
                txtCustomerNotes.Tag = Convert.ToString(im.IsCustomerNote);
                txtTermsAndConditions.Tag = Convert.ToString(im.IsTermsAndConditions);

                isDiscountItemLevel = im.isDiscountItemLevel;
                isDiscountTotalLevel = im.isDiscountTotalLevel;
                isDiscountAfterTax = im.isDiscountAfterTax;
                isDiscountBeforeTax = im.isDiscountBeforeTax;
                // The stored total is shown as converted, without the "0.00" format used for the
                // item amounts.
                LblBillAmount.Text = Convert.ToString(im.BillAmount);

                // The number series mode is kept on the number settings button's Tag.
                pBtnNumberSettings.Tag = im.SeriesMode;

                #region To Visible / To Hide Customer Notes
                if (txtCustomerNotes.Tag.ToString().Trim() == "True")
                {
                    txtCustomerNotes.Visible = true;
                    lblNotesRemark.Visible = true;
                }
                else
                {
                    txtCustomerNotes.Visible = false;
                    lblNotesRemark.Visible = false;
                }
                #endregion

                #region To Visible / To Hide Term And Conditions Note
                if (txtTermsAndConditions.Tag.ToString().Trim() == "True")
                {
                    txtTermsAndConditions.Visible = true;
                    LblTermsConditions.Visible = true;
                }
                else
                {
                    txtTermsAndConditions.Visible = false;
                    LblTermsConditions.Visible = false;
                }
                #endregion

                #region To Visible / To Hide Item Level Discount
                // With "1", the before-tax discount editors are made visible, layout columns 7 and
                // 8 collapse, and the after-tax inputs and grid columns are disabled or hidden.
                // Otherwise columns 4 and 5 collapse as well, and all four discount editors and
                // grid columns are turned off.
                if (isDiscountItemLevel == "1")
                {

                    txtDiscountPerBeforetax.Visible = true;
                    txtDiscountAmtBeforetax.Visible = true;
                    // A TableLayoutPanel column takes a pixel width only when its SizeType is
                    // Absolute, so setting the type before setting Width to 0 is what collapses
                    // the column.
                    this.TabLayOut_ItemDetail.ColumnStyles[7].SizeType = SizeType.Absolute;
                    this.TabLayOut_ItemDetail.ColumnStyles[7].Width = 0;
                    this.TabLayOut_ItemDetail.ColumnStyles[8].SizeType = SizeType.Absolute;
                    this.TabLayOut_ItemDetail.ColumnStyles[8].Width = 0;

                    txtDiscountPerAfterTax.Enabled = false;
                    txtDiscountAmtAfterTax.Enabled = false;
                    DgvItemDetails.Columns["IDiscountAfterTaxPer"].Visible = false;
                    DgvItemDetails.Columns["IDiscountAfterTaxAmt"].Visible = false;

                }
                else
                {
                    this.TabLayOut_ItemDetail.ColumnStyles[4].SizeType = SizeType.Absolute;
                    this.TabLayOut_ItemDetail.ColumnStyles[4].Width = 0;
                    this.TabLayOut_ItemDetail.ColumnStyles[5].SizeType = SizeType.Absolute;
                    this.TabLayOut_ItemDetail.ColumnStyles[5].Width = 0;
                    this.TabLayOut_ItemDetail.ColumnStyles[7].SizeType = SizeType.Absolute;
                    this.TabLayOut_ItemDetail.ColumnStyles[7].Width = 0;
                    this.TabLayOut_ItemDetail.ColumnStyles[8].SizeType = SizeType.Absolute;
                    this.TabLayOut_ItemDetail.ColumnStyles[8].Width = 0;
                    txtDiscountPerAfterTax.Enabled = false;
                    txtDiscountAmtAfterTax.Enabled = false;
                    txtDiscountPerBeforetax.Enabled = false;
                    txtDiscountAmtBeforetax.Enabled = false;

                    DgvItemDetails.Columns["IDiscountBeforeTaxPer"].Visible = false;
                    DgvItemDetails.Columns["IDiscountBeforeTaxAmt"].Visible = false;
                    DgvItemDetails.Columns["IDiscountAfterTaxPer"].Visible = false;
                    DgvItemDetails.Columns["IDiscountAfterTaxAmt"].Visible = false;

                }
                #endregion


                // There is no orderby, so rows come back in whatever order the query returns. SrNo
                // is copied into the grid but not used to sort it.
                List<tblInvoiceDetail> lst = (from c in db.tblInvoiceDetails where c.InvoiceMasterId == this.PkVal select c).ToList();

                foreach (var ob in lst)
                {
                    // Each detail row costs two extra queries. Single throws if the item or tax is
                    // missing, which ends the loop and leaves the rows added so far in the grid.
                    ItemMst im1 = (from i in db.ItemMsts where i.ItemId == ob.ItemId select i).Single();
                    TaxesMst tm = (from t in db.TaxesMsts where t.TaxId == ob.TaxId select t).Single();
                    // Rows.Add returns the index of the new row, and every cell below is written
                    // through that index.
                    int jj = DgvItemDetails.Rows.Add();

                    // Cells are addressed by column name, so they depend on the designer column
                    // names ISrNo through IDiscountBeforeTaxAmtPerQty.
                    DgvItemDetails.Rows[jj].Cells["ISrNo"].Value = ob.SrNo;
                    DgvItemDetails.Rows[jj].Cells["IItemCode"].Value = ob.ItemId;
                    DgvItemDetails.Rows[jj].Cells["IItemName"].Value = im1.ItemName;
                    DgvItemDetails.Rows[jj].Cells["IItemDesc"].Value = ob.Description;
                    // Quantity, rate and discount cells hold decimal values, but the amount cells
                    // below hold strings. Code that reads these cells has to convert both kinds.
                    DgvItemDetails.Rows[jj].Cells["IQty"].Value = Convert.ToDecimal(ob.Qty);
                    DgvItemDetails.Rows[jj].Cells["IRate"].Value = Convert.ToDecimal(ob.Rate);
                    DgvItemDetails.Rows[jj].Cells["IUnit"].Value = ob.Unit;
                    DgvItemDetails.Rows[jj].Cells["IDiscountBeforeTaxPer"].Value = Convert.ToDecimal(ob.BeforeTaxDiscountPer);
                    DgvItemDetails.Rows[jj].Cells["IDiscountBeforeTaxAmt"].Value = Convert.ToDecimal(ob.BeforeTaxDiscountAmount);
                    DgvItemDetails.Rows[jj].Cells["ITaxName"].Value = tm.TaxName;
                    DgvItemDetails.Rows[jj].Cells["ITaxCode"].Value = ob.TaxId;
                    DgvItemDetails.Rows[jj].Cells["IDiscountAfterTaxPer"].Value = Convert.ToDecimal(ob.AfterTaxDiscountPer);
                    DgvItemDetails.Rows[jj].Cells["IDiscountAfterTaxAmt"].Value = Convert.ToDecimal(ob.AfterTaxDiscountAmount);
                    // The stored value goes through Int16 and then bool, so any nonzero value
                    // gives true; for example 1 becomes 1, which becomes true.
                    DgvItemDetails.Rows[jj].Cells["IAmtIncludeTax"].Value = Convert.ToBoolean(Convert.ToInt16(ob.IsAmountIncludeTax));
                    // Amounts are formatted to two decimals, so 12.5 becomes "12.50".
                    DgvItemDetails.Rows[jj].Cells["IAmount"].Value = (Convert.ToDecimal(ob.ItemAmount)).ToString("0.00");
                    DgvItemDetails.Rows[jj].Cells["INetAmount"].Value = (Convert.ToDecimal(ob.TaxableAmount)).ToString("0.00");
                    DgvItemDetails.Rows[jj].Cells["IDiscountBeforeTaxAmtPerQty"].Value = Convert.ToDecimal(ob.BeforeTaxDiscountAmountPerQty);
                    DgvItemDetails.Rows[jj].Cells["IAmountPerQty"].Value = (Convert.ToDecimal(ob.ItemAmountPerQty)).ToString("0.00");
                    DgvItemDetails.Rows[jj].Cells["INetAmountPerQty"].Value = (Convert.ToDecimal(ob.TaxableAmountPerQty)).ToString("0.00");
                }

                // Loaded with the same InvoiceMasterId filter as the detail rows, again with no
                // ordering.
                List<tblInvoiceTaxesSummary> lstTaxsummary = (from c in db.tblInvoiceTaxesSummaries where c.InvoiceMasterId == this.PkVal select c).ToList();
                // Removes whatever rows the calculation grid held before the stored summary is
                // copied in. The item grid is not cleared this way.
                DgvCalculationDetail.Rows.Clear();
                foreach (tblInvoiceTaxesSummary ob1 in lstTaxsummary)
                {
                    int j = DgvCalculationDetail.Rows.Add();
                    DgvCalculationDetail.Rows[j].Cells["LblName"].Value = ob1.FieldName;
                    DgvCalculationDetail.Rows[j].Cells["LblPer"].Value = ob1.FieldPer;
                    DgvCalculationDetail.Rows[j].Cells["LblAmount"].Value = ob1.FieldAmount;
                    // A null FieldCode throws here and stops the rest of the summary rows.
                    DgvCalculationDetail.Rows[j].Cells["LblTaxCode"].Value = ob1.FieldCode.Trim();
                    // A code of "-1" marks an extra field line, and each one raises
                    // lOtherFieldCount by one.
                    if (ob1.FieldCode.Trim() == "-1") lOtherFieldCount++;
                }
                // Called only after every summary row has been added, so it runs against the final
                // row count.
                SeNewLocationOfAddExtraButton();
            }
            catch (Exception ex)
            {
                // Only the exception's message is shown, with no type or stack trace. The form
                // stays open with whatever was filled before the failure.
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
    }
}
