/*
 * This form either loads a saved quotation for display and editing or prepares a new one. On load
 * it runs SetControls and SetCalculationGrid first, then either FillControls when PkVal is
 * positive or GetBillSeries otherwise. FillControls works through the shared entity context db in
 * four steps. It reads the master row by PkVal into the header editors. It uses the stored
 * discount flag to collapse or hide discount inputs and grid columns. It fills DgvItemDetails from
 * the detail rows, looking up item and tax names. It then rebuilds DgvCalculationDetail from the
 * stored summary rows.
 */
using System;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DortalixBillingDataModel;
using System.Data.SqlServerCe;

namespace BriraVex
{
    public partial class SalesQuotation : Form
    {
        #region Declarations
        /// <summary>
        /// One entity context created with the form and shared by every query in FillControls.
        /// </summary>
        DortalixDbEntities db = new DortalixDbEntities();
        /// <summary>
        /// Key of the quotation to open, set by the caller before the form loads; 0 (the default)
        /// or any negative value makes Load call GetBillSeries instead of FillControls.
        /// </summary>
        public int PkVal = 0;
        /// <summary>
        /// Built from the application start folder and ending in a backslash, so a report file name
        /// can be appended directly.
        /// </summary>
        string mReportPath = Application.StartupPath + "\\Reports\\";
        /// <summary>
        /// Starts at 1 and grows by one for each stored summary row whose code is "-1", so two such
        /// rows leave it at 3.
        /// </summary>
        int lOtherFieldCount = 1;
        bool lItmEditFlg = false;
        /// <summary>
        /// These four flags are copied as strings from the master row; only isDiscountItemLevel is
        /// compared here, against "1".
        /// </summary>
        string isDiscountItemLevel = string.Empty;
        string isDiscountTotalLevel = string.Empty;
        string isDiscountBeforeTax = string.Empty;
        string isDiscountAfterTax = string.Empty;
        CommonFunction CmFun = new CommonFunction();
        CommanSettings cmnstng = new CommanSettings();
        DataTable mdtblDgvCalculation = new DataTable();
        public string mStatus = string.Empty;
        /// <summary>
        /// Defaults to "Quotation" and is public, so a caller can read or replace it.
        /// </summary>
        public string mTransactionType = "Quotation";
        #endregion
        #region Controls
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private TextEdit txtQuotationNo;
        private Label label2;
        private DateEdit dtpDate;
        private TextEdit txtReferenceNo;
        private Label label3;
        private Label label4;
        private SearchLookUpEdit sledCustomerName;
        private GridView sledCustomerNameView;
        private Panel panel1;
        private SearchLookUpEdit sledSalesPerson;
        private GridView gridView1;
        private Label label5;
        private TableLayoutPanel TabLayOut_ItemDetail;
        private SearchLookUpEdit sledItemName;
        private GridView gridView2;
        private TextEdit TxtItemAmount;
        private TextEdit txtDiscountAmtAfterTax;
        private TextEdit txtDiscountPerAfterTax;
        private TextEdit txtDiscountAmtBeforetax;
        private TextEdit txtDiscountPerBeforetax;
        private TextEdit txtUnit;
        private Label label13;
        private Label label12;
        private Label label11;
        private Label label10;
        private Label label9;
        private Label label8;
        private Label label7;
        private Label LblItemDetail;
        private LookUpEdit ledTaxName;
        private DataGridView DgvItemDetails;
        private TextEdit txtQty;
        private TextEdit txtRate;
        private Label label23;
        private Label label24;
        private Button pBtnNumberSettings;
        private Button pBtnNewItemEntry;
        private Button pBtnNewSalesPerson;
        private Button pBtnNewCustomer;
        private MemoEdit txtCustomerNotes;
        private Label lblNotesRemark;
        private MemoEdit txtTermsAndConditions;
        private Label LblTermsConditions;
        private PanelControl panelControl2;
        private SimpleButton BtnClose;
        private SimpleButton BtnSave;
        private PanelControl panelHead;
        private Label LblHead;
        private DataGridView DgvCalculationDetail;
        private Panel BtnAddExtraLine;
        private Label label6;
        private Button button1;
        private TextEdit txtTitle;
        private Label label14;
        private CheckEdit ChkAmountIncludeTax;
        private Label label16;
        private PopupContainerControl PopupItemDescription;
        private MemoEdit txtItemDescription;
        private Label label17;
        private DataGridViewTextBoxColumn LblName;
        private DataGridViewTextBoxColumn LblPer;
        private DataGridViewTextBoxColumn lblAmount;
        private DataGridViewTextBoxColumn LblTaxCode;
        private Label LblBillAmount;
        private PanelControl PanelFotter;
        private Button BtnAdd;
        private SimpleButton BtnClear;
        private DataGridViewTextBoxColumn ISrNo;
        private DataGridViewTextBoxColumn IItemName;
        private DataGridViewTextBoxColumn IItemCode;
        private DataGridViewTextBoxColumn IItemDesc;
        private DataGridViewTextBoxColumn IQty;
        private DataGridViewTextBoxColumn IRate;
        private DataGridViewTextBoxColumn IUnit;
        private DataGridViewTextBoxColumn IDiscountBeforeTaxPer;
        private DataGridViewTextBoxColumn IDiscountBeforeTaxAmt;
        private DataGridViewTextBoxColumn ITaxName;
        private DataGridViewTextBoxColumn ITaxCode;
        private DataGridViewTextBoxColumn IDiscountAfterTaxPer;
        private DataGridViewTextBoxColumn IDiscountAfterTaxAmt;
        private DataGridViewCheckBoxColumn IAmtIncludeTax;
        private DataGridViewTextBoxColumn IAmount;
        private DataGridViewTextBoxColumn INetAmount;
        /// <summary>
        /// The three PerQty columns are filled from the per-quantity fields of each saved detail
        /// row, alongside the totals in IDiscountBeforeTaxAmt, IAmount and INetAmount.
        /// </summary>
        private DataGridViewTextBoxColumn IDiscountBeforeTaxAmtPerQty;
        private DataGridViewTextBoxColumn IAmountPerQty;
        private DataGridViewTextBoxColumn INetAmountPerQty;
        private CheckEdit ChkPrintAfterSave;
        private Label label15;
        #endregion
        #region Constructor
        public SalesQuotation()
        {
            // Creates the designer controls; nothing on the form can be touched before this runs.
            InitializeComponent();
        }
        #endregion
        #region Events
        private void SalesQuotation_Load(object sender, EventArgs e)
        {
            SetControls();
            SetCalculationGrid();
            // The two checks are complementary, so exactly one of FillControls or GetBillSeries
            // runs on each load.
            if (PkVal > 0)
                FillControls();
            if(PkVal <= 0)
            GetBillSeries();
        }
        #endregion
        #region Methods
        /// <summary>
        /// Copies one saved quotation into the form. It reads the header, applies visibility from
        /// the stored flags, then adds item rows and summary rows. It finishes with button
        /// placement and grid styling, and any exception along the way ends the method with a
        /// message box.
        /// </summary>
        private void FillControls()
        {
            try
            {
                // Single throws when no row, or more than one row, has this id; the catch below
                // then shows the message and nothing else is filled.
                tblQuotationMaster objQuotaion = db.tblQuotationMasters.Where(c => c.QuotationId == PkVal).Single();
                txtTitle.Text = objQuotaion.Title;
                txtQuotationNo.Text = objQuotaion.QuotationNo;
                // The text follows the current culture's short date format; if the stored date is
                // null, Convert.ToDateTime yields DateTime.MinValue and that date is shown.
                dtpDate.Text = Convert.ToDateTime(objQuotaion.Date).ToShortDateString();
                txtReferenceNo.Text = objQuotaion.Referance;
                // Convert.ToInt32 turns a null id into 0, so a quotation without a customer or
                // sales person selects key 0 in the lookup.
                sledCustomerName.EditValue = Convert.ToInt32(objQuotaion.CustomerId );
                sledSalesPerson.EditValue = Convert.ToInt32(objQuotaion.SalePersonId);

                txtCustomerNotes.Text = objQuotaion.CustomerNote;
                txtTermsAndConditions.Text = objQuotaion.TermsAndConditions;
                // The flags are kept as the strings "True" or "False" in the Tag; a null flag
                // becomes an empty string, which the checks below treat like "False".
                txtCustomerNotes.Tag = Convert.ToString(objQuotaion.IsCustomerNote);
                txtTermsAndConditions.Tag = Convert.ToString(objQuotaion.IsTermsAndConditions);
                isDiscountItemLevel = objQuotaion.isDiscountItemLevel;
                isDiscountTotalLevel = objQuotaion.isDiscountTotalLevel;
                isDiscountAfterTax = objQuotaion.isDiscountAfterTax;
                isDiscountBeforeTax = objQuotaion.isDiscountBeforeTax;
                LblBillAmount.Text = Convert.ToString(objQuotaion.BillAmount);
                // The stored number and series mode are parked in Tag properties, so the visible
                // text and these values travel separately.
                txtQuotationNo.Tag = objQuotaion.QuotationNumber;
                pBtnNumberSettings.Tag = objQuotaion.SeriesMode;
                
                // Only the exact text "True", after trimming, shows the notes editor and its
                // label; any other value hides both.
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

                // When the flag is "1", the before-tax discount stays visible and only the
                // after-tax inputs are removed. Any other value, including an empty or null flag,
                // removes both discount pairs. In neither branch does the after-tax discount stay
                // visible.
                if (isDiscountItemLevel == "1")
                {
                    txtDiscountPerBeforetax.Visible = true;
                    txtDiscountAmtBeforetax.Visible = true;

                    // Setting a column to Absolute with width 0 collapses that cell of the layout.
                    // The numbers are positions in TabLayOut_ItemDetail's column list, so
                    // reordering the layout's columns changes what gets hidden.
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
                    // Indexes 4 and 5 are collapsed here in addition to 7 and 8, matching the four
                    // discount editors disabled below.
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

                // No ordering is applied, so grid rows appear in the order the query returns them,
                // not sorted by SrNo.
                var lstpoDetail = db.tblQuotationDetails.Where(c => c.QuotationMasterId == PkVal).ToList();
                foreach (tblQuotationDetail obvar in lstpoDetail)
                {
                    // Each line needs exactly one item master row. If it is missing, Single()
                    // throws, the remaining lines are never added, and the grid is left partly
                    // filled. A line saved without a tax (tax id 0) finds no tax and shows none.
                    var objItemMaster = db.ItemMsts.Where(i => i.ItemId == obvar.ItemId).Single();
                    var objTaxMaster = db.TaxesMsts.Where(t => t.TaxId == obvar.TaxId).SingleOrDefault();

                    // Rows.Add returns the new row's index, and every cell is then addressed by
                    // column name, so renaming a designer column breaks these lines.
                    int rowIndex = DgvItemDetails.Rows.Add();
                    DgvItemDetails.Rows[rowIndex].Cells["ISrNo"].Value = obvar.SrNo;
                    DgvItemDetails.Rows[rowIndex].Cells["IItemCode"].Value = obvar.ItemId;
                    DgvItemDetails.Rows[rowIndex].Cells["IItemName"].Value = objItemMaster.ItemName;
                    DgvItemDetails.Rows[rowIndex].Cells["IItemDesc"].Value = obvar.Description;
                    DgvItemDetails.Rows[rowIndex].Cells["IQty"].Value = Convert.ToDecimal(obvar.Qty);
                    DgvItemDetails.Rows[rowIndex].Cells["IRate"].Value = Convert.ToDecimal(obvar.Rate);
                    DgvItemDetails.Rows[rowIndex].Cells["IUnit"].Value = obvar.Unit;

                    DgvItemDetails.Rows[rowIndex].Cells["IDiscountBeforeTaxPer"].Value = Convert.ToDecimal(obvar.BeforeTaxDiscountPer);
                    DgvItemDetails.Rows[rowIndex].Cells["IDiscountBeforeTaxAmt"].Value = Convert.ToDecimal(obvar.BeforeTaxDiscountAmount);
                    DgvItemDetails.Rows[rowIndex].Cells["ITaxName"].Value = objTaxMaster == null ? "" : objTaxMaster.TaxName;
                    DgvItemDetails.Rows[rowIndex].Cells["ITaxCode"].Value = obvar.TaxId;
                    DgvItemDetails.Rows[rowIndex].Cells["IDiscountAfterTaxPer"].Value = Convert.ToDecimal(obvar.AfterTaxDiscountPer);
                    DgvItemDetails.Rows[rowIndex].Cells["IDiscountAfterTaxAmt"].Value = Convert.ToDecimal(obvar.AfterTaxDiscountAmount);
                    // The stored value goes through Int16 to bool: 0 leaves the box unchecked and
                    // any nonzero value checks it.
                    DgvItemDetails.Rows[rowIndex].Cells["IAmtIncludeTax"].Value = Convert.ToBoolean(Convert.ToInt16(obvar.IsAmountIncludeTax ));
                    // Amount cells receive strings with two decimals (12.5 becomes "12.50"), while
                    // quantity, rate and discount cells receive decimals, so code reading these
                    // cells must handle both types.
                    DgvItemDetails.Rows[rowIndex].Cells["IAmount"].Value = Convert.ToDecimal(obvar.ItemAmount).ToString("0.00");
                    DgvItemDetails.Rows[rowIndex].Cells["INetAmount"].Value = Convert.ToDecimal(obvar.TaxableAmount).ToString("0.00");

                    DgvItemDetails.Rows[rowIndex].Cells["IDiscountBeforeTaxAmtPerQty"].Value = Convert.ToDecimal(obvar.BeforeTaxDiscountAmountPerQty);
                    DgvItemDetails.Rows[rowIndex].Cells["IAmountPerQty"].Value = Convert.ToDecimal(obvar.ItemAmountPerQty).ToString("0.00");
                    DgvItemDetails.Rows[rowIndex].Cells["INetAmountPerQty"].Value = Convert.ToDecimal(obvar.TaxableAmountPerQty).ToString("0.00");
                }

                var lstQuotationSummary = (from c in db.tblQuotationTaxesSummaries
                                       where c.QuotationMasterId == PkVal
                                       select c).ToList();  
                // Clearing first means the summary grid ends up holding only the saved rows,
                // whatever it contained before this call.
                DgvCalculationDetail.Rows.Clear();
                foreach (var objQuotationSummary in lstQuotationSummary)
                {
                    int i = DgvCalculationDetail.Rows.Add();
                    DgvCalculationDetail.Rows[i].Cells["LblName"].Value = objQuotationSummary.FieldName;
                    DgvCalculationDetail.Rows[i].Cells["LblPer"].Value = objQuotationSummary.FieldPer;
                    DgvCalculationDetail.Rows[i].Cells["LblAmount"].Value = objQuotationSummary.FieldAmount;
                    // A null FieldCode throws here.
                    DgvCalculationDetail.Rows[i].Cells["LblTaxCode"].Value = objQuotationSummary.FieldCode.Trim();
                    // Only the trimmed code "-1" counts; the count adds to the starting value of 1
                    // rather than replacing it.
                    if (objQuotationSummary.FieldCode.Trim() == "-1") lOtherFieldCount++;
                }

                // Both calls run only after both grids are filled, so they see the final rows.
                SeNewLocationOfAddExtraButton();
                CalGridStyleApply();
            }
            catch (Exception ex)
            {
                // Only the message is shown; controls and rows filled before the failure keep
                // their values and the form stays open.
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

    }
}
