namespace BriraVex
{
    partial class SalesQuotation
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelHead = new DevExpress.XtraEditors.PanelControl();
            this.LblHead = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtQuotationNo = new DevExpress.XtraEditors.TextEdit();
            this.pBtnNumberSettings = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpDate = new DevExpress.XtraEditors.DateEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.txtReferenceNo = new DevExpress.XtraEditors.TextEdit();
            this.label14 = new System.Windows.Forms.Label();
            this.txtTitle = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.sledCustomerName = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.sledCustomerNameView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.pBtnNewCustomer = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.sledSalesPerson = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.pBtnNewSalesPerson = new System.Windows.Forms.Button();
            this.TabLayOut_ItemDetail = new System.Windows.Forms.TableLayoutPanel();
            this.LblItemDetail = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.sledItemName = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.txtQty = new DevExpress.XtraEditors.TextEdit();
            this.txtRate = new DevExpress.XtraEditors.TextEdit();
            this.txtUnit = new DevExpress.XtraEditors.TextEdit();
            this.txtDiscountPerBeforetax = new DevExpress.XtraEditors.TextEdit();
            this.txtDiscountAmtBeforetax = new DevExpress.XtraEditors.TextEdit();
            this.ledTaxName = new DevExpress.XtraEditors.LookUpEdit();
            this.txtDiscountPerAfterTax = new DevExpress.XtraEditors.TextEdit();
            this.txtDiscountAmtAfterTax = new DevExpress.XtraEditors.TextEdit();
            this.TxtItemAmount = new DevExpress.XtraEditors.TextEdit();
            this.ChkAmountIncludeTax = new DevExpress.XtraEditors.CheckEdit();
            this.BtnAdd = new System.Windows.Forms.Button();
            this.pBtnNewItemEntry = new System.Windows.Forms.Button();
            this.PopupItemDescription = new DevExpress.XtraEditors.PopupContainerControl();
            this.label17 = new System.Windows.Forms.Label();
            this.txtItemDescription = new DevExpress.XtraEditors.MemoEdit();
            this.DgvItemDetails = new System.Windows.Forms.DataGridView();
            this.ISrNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IItemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IItemCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IItemDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IRate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IDiscountBeforeTaxPer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IDiscountBeforeTaxAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ITaxName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ITaxCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IDiscountAfterTaxPer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IDiscountAfterTaxAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IAmtIncludeTax = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.IAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.INetAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IDiscountBeforeTaxAmtPerQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IAmountPerQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.INetAmountPerQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblNotesRemark = new System.Windows.Forms.Label();
            this.txtCustomerNotes = new DevExpress.XtraEditors.MemoEdit();
            this.LblTermsConditions = new System.Windows.Forms.Label();
            this.txtTermsAndConditions = new DevExpress.XtraEditors.MemoEdit();
            this.DgvCalculationDetail = new System.Windows.Forms.DataGridView();
            this.LblName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LblPer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LblTaxCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BtnAddExtraLine = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.PanelFotter = new DevExpress.XtraEditors.PanelControl();
            this.BtnSave = new DevExpress.XtraEditors.SimpleButton();
            this.BtnClear = new DevExpress.XtraEditors.SimpleButton();
            this.BtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.ChkPrintAfterSave = new DevExpress.XtraEditors.CheckEdit();
            this.label15 = new System.Windows.Forms.Label();
            this.LblBillAmount = new System.Windows.Forms.Label();
            this.panelHead.SuspendLayout();
            this.panel1.SuspendLayout();
            this.TabLayOut_ItemDetail.SuspendLayout();
            this.PopupItemDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvItemDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DgvCalculationDetail)).BeginInit();
            this.BtnAddExtraLine.SuspendLayout();
            this.PanelFotter.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHead
            // 
            this.panelHead.Controls.Add(this.LblHead);
            this.panelHead.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHead.Location = new System.Drawing.Point(0, 0);
            this.panelHead.Name = "panelHead";
            this.panelHead.Size = new System.Drawing.Size(1000, 40);
            this.panelHead.TabIndex = 0;
            // 
            // LblHead
            // 
            this.LblHead.AutoSize = true;
            this.LblHead.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.LblHead.Location = new System.Drawing.Point(10, 10);
            this.LblHead.Name = "LblHead";
            this.LblHead.Size = new System.Drawing.Size(180, 19);
            this.LblHead.TabIndex = 0;
            this.LblHead.Text = "New Quotation Entry";
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtQuotationNo);
            this.panel1.Controls.Add(this.pBtnNumberSettings);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.dtpDate);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.txtReferenceNo);
            this.panel1.Controls.Add(this.label14);
            this.panel1.Controls.Add(this.txtTitle);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.sledCustomerName);
            this.panel1.Controls.Add(this.pBtnNewCustomer);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.sledSalesPerson);
            this.panel1.Controls.Add(this.pBtnNewSalesPerson);
            this.panel1.Controls.Add(this.TabLayOut_ItemDetail);
            this.panel1.Controls.Add(this.PopupItemDescription);
            this.panel1.Controls.Add(this.DgvItemDetails);
            this.panel1.Controls.Add(this.lblNotesRemark);
            this.panel1.Controls.Add(this.txtCustomerNotes);
            this.panel1.Controls.Add(this.LblTermsConditions);
            this.panel1.Controls.Add(this.txtTermsAndConditions);
            this.panel1.Controls.Add(this.DgvCalculationDetail);
            this.panel1.Controls.Add(this.BtnAddExtraLine);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 42);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1000, 633);
            this.panel1.TabIndex = 1;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 13);
            this.label1.TabIndex = 17;
            this.label1.Text = "Quotation No";
            // 
            // txtQuotationNo
            // 
            this.txtQuotationNo.Location = new System.Drawing.Point(110, 12);
            this.txtQuotationNo.Name = "txtQuotationNo";
            this.txtQuotationNo.Size = new System.Drawing.Size(150, 20);
            this.txtQuotationNo.TabIndex = 0;
            this.txtQuotationNo.EditValueChanged += new System.EventHandler(this.txtQuotationNo_EditValueChanged);
            this.txtQuotationNo.Leave += new System.EventHandler(this.txtQuotationNo_Leave);
            // 
            // pBtnNumberSettings
            // 
            this.pBtnNumberSettings.Location = new System.Drawing.Point(262, 11);
            this.pBtnNumberSettings.Name = "pBtnNumberSettings";
            this.pBtnNumberSettings.Size = new System.Drawing.Size(28, 22);
            this.pBtnNumberSettings.TabIndex = 1;
            this.pBtnNumberSettings.TabStop = false;
            this.pBtnNumberSettings.Text = "...";
            this.pBtnNumberSettings.UseVisualStyleBackColor = true;
            this.pBtnNumberSettings.Click += new System.EventHandler(this.pBtnNumberSettings_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(320, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 13);
            this.label2.TabIndex = 18;
            this.label2.Text = "Date";
            // 
            // dtpDate
            // 
            this.dtpDate.Location = new System.Drawing.Point(380, 12);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(120, 20);
            this.dtpDate.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(530, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 13);
            this.label3.TabIndex = 19;
            this.label3.Text = "Reference No";
            // 
            // txtReferenceNo
            // 
            this.txtReferenceNo.Location = new System.Drawing.Point(630, 12);
            this.txtReferenceNo.Name = "txtReferenceNo";
            this.txtReferenceNo.Size = new System.Drawing.Size(170, 20);
            this.txtReferenceNo.TabIndex = 3;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(10, 43);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(27, 13);
            this.label14.TabIndex = 20;
            this.label14.Text = "Title";
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(110, 40);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(690, 20);
            this.txtTitle.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 71);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(51, 13);
            this.label4.TabIndex = 21;
            this.label4.Text = "Customer";
            // 
            // sledCustomerName
            // 
            this.sledCustomerName.Location = new System.Drawing.Point(110, 68);
            this.sledCustomerName.Name = "sledCustomerName";
            this.sledCustomerName.Properties.NullText = "Select Customer";
            this.sledCustomerName.Properties.View = this.sledCustomerNameView;
            this.sledCustomerName.Size = new System.Drawing.Size(250, 21);
            this.sledCustomerName.TabIndex = 5;
            this.sledCustomerName.Properties.QueryCloseUp += new System.ComponentModel.CancelEventHandler(this.sledCustomerName_Properties_QueryCloseUp);
            this.sledCustomerName.EditValueChanged += new System.EventHandler(this.sledCustomerName_EditValueChanged);
            this.sledCustomerName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.sledCustomerName_KeyDown);
            this.sledCustomerName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.sledCustomerName_KeyUp);
            this.sledCustomerName.Leave += new System.EventHandler(this.sledCustomerName_Leave);
            // 
            // pBtnNewCustomer
            // 
            this.pBtnNewCustomer.Location = new System.Drawing.Point(362, 67);
            this.pBtnNewCustomer.Name = "pBtnNewCustomer";
            this.pBtnNewCustomer.Size = new System.Drawing.Size(28, 23);
            this.pBtnNewCustomer.TabIndex = 6;
            this.pBtnNewCustomer.TabStop = false;
            this.pBtnNewCustomer.Text = "+";
            this.pBtnNewCustomer.UseVisualStyleBackColor = true;
            this.pBtnNewCustomer.Click += new System.EventHandler(this.pBtnNewCustomer_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(420, 71);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(68, 13);
            this.label5.TabIndex = 22;
            this.label5.Text = "Sales Person";
            // 
            // sledSalesPerson
            // 
            this.sledSalesPerson.Location = new System.Drawing.Point(520, 68);
            this.sledSalesPerson.Name = "sledSalesPerson";
            this.sledSalesPerson.Properties.NullText = "Select Sales Person";
            this.sledSalesPerson.Properties.View = this.gridView1;
            this.sledSalesPerson.Size = new System.Drawing.Size(250, 21);
            this.sledSalesPerson.TabIndex = 7;
            this.sledSalesPerson.KeyDown += new System.Windows.Forms.KeyEventHandler(this.sledSalesPerson_KeyDown);
            // 
            // pBtnNewSalesPerson
            // 
            this.pBtnNewSalesPerson.Location = new System.Drawing.Point(772, 67);
            this.pBtnNewSalesPerson.Name = "pBtnNewSalesPerson";
            this.pBtnNewSalesPerson.Size = new System.Drawing.Size(28, 23);
            this.pBtnNewSalesPerson.TabIndex = 8;
            this.pBtnNewSalesPerson.TabStop = false;
            this.pBtnNewSalesPerson.Text = "+";
            this.pBtnNewSalesPerson.UseVisualStyleBackColor = true;
            this.pBtnNewSalesPerson.Click += new System.EventHandler(this.pBtnNewSalesPerson_Click);
            // 
            // TabLayOut_ItemDetail
            // 
            this.TabLayOut_ItemDetail.ColumnCount = 13;
            this.TabLayOut_ItemDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.TabLayOut_ItemDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.TabLayOut_ItemDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.TabLayOut_ItemDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.TabLayOut_ItemDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.TabLayOut_ItemDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.TabLayOut_ItemDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.TabLayOut_ItemDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.TabLayOut_ItemDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.TabLayOut_ItemDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.TabLayOut_ItemDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.TabLayOut_ItemDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.TabLayOut_ItemDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.TabLayOut_ItemDetail.Controls.Add(this.LblItemDetail, 0, 0);
            this.TabLayOut_ItemDetail.Controls.Add(this.label7, 1, 0);
            this.TabLayOut_ItemDetail.Controls.Add(this.label8, 2, 0);
            this.TabLayOut_ItemDetail.Controls.Add(this.label9, 3, 0);
            this.TabLayOut_ItemDetail.Controls.Add(this.label10, 4, 0);
            this.TabLayOut_ItemDetail.Controls.Add(this.label11, 5, 0);
            this.TabLayOut_ItemDetail.Controls.Add(this.label12, 6, 0);
            this.TabLayOut_ItemDetail.Controls.Add(this.label23, 7, 0);
            this.TabLayOut_ItemDetail.Controls.Add(this.label24, 8, 0);
            this.TabLayOut_ItemDetail.Controls.Add(this.label13, 9, 0);
            this.TabLayOut_ItemDetail.Controls.Add(this.label16, 10, 0);
            this.TabLayOut_ItemDetail.Controls.Add(this.sledItemName, 0, 1);
            this.TabLayOut_ItemDetail.Controls.Add(this.txtQty, 1, 1);
            this.TabLayOut_ItemDetail.Controls.Add(this.txtRate, 2, 1);
            this.TabLayOut_ItemDetail.Controls.Add(this.txtUnit, 3, 1);
            this.TabLayOut_ItemDetail.Controls.Add(this.txtDiscountPerBeforetax, 4, 1);
            this.TabLayOut_ItemDetail.Controls.Add(this.txtDiscountAmtBeforetax, 5, 1);
            this.TabLayOut_ItemDetail.Controls.Add(this.ledTaxName, 6, 1);
            this.TabLayOut_ItemDetail.Controls.Add(this.txtDiscountPerAfterTax, 7, 1);
            this.TabLayOut_ItemDetail.Controls.Add(this.txtDiscountAmtAfterTax, 8, 1);
            this.TabLayOut_ItemDetail.Controls.Add(this.TxtItemAmount, 9, 1);
            this.TabLayOut_ItemDetail.Controls.Add(this.ChkAmountIncludeTax, 10, 1);
            this.TabLayOut_ItemDetail.Controls.Add(this.BtnAdd, 11, 1);
            this.TabLayOut_ItemDetail.Controls.Add(this.pBtnNewItemEntry, 12, 1);
            this.TabLayOut_ItemDetail.Location = new System.Drawing.Point(10, 98);
            this.TabLayOut_ItemDetail.Name = "TabLayOut_ItemDetail";
            this.TabLayOut_ItemDetail.RowCount = 2;
            this.TabLayOut_ItemDetail.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.TabLayOut_ItemDetail.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.TabLayOut_ItemDetail.Size = new System.Drawing.Size(975, 60);
            this.TabLayOut_ItemDetail.TabIndex = 9;
            // 
            // LblItemDetail
            // 
            this.LblItemDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LblItemDetail.Name = "LblItemDetail";
            this.LblItemDetail.TabIndex = 13;
            this.LblItemDetail.Text = "Item Name";
            this.LblItemDetail.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label7
            // 
            this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label7.Name = "label7";
            this.label7.TabIndex = 14;
            this.label7.Text = "Qty";
            this.label7.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label8
            // 
            this.label8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label8.Name = "label8";
            this.label8.TabIndex = 15;
            this.label8.Text = "Rate";
            this.label8.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label9
            // 
            this.label9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label9.Name = "label9";
            this.label9.TabIndex = 16;
            this.label9.Text = "Unit";
            this.label9.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label10
            // 
            this.label10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label10.Name = "label10";
            this.label10.TabIndex = 17;
            this.label10.Text = "Disc %";
            this.label10.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label11
            // 
            this.label11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label11.Name = "label11";
            this.label11.TabIndex = 18;
            this.label11.Text = "Disc Amt";
            this.label11.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label12
            // 
            this.label12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label12.Name = "label12";
            this.label12.TabIndex = 19;
            this.label12.Text = "Tax";
            this.label12.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label23
            // 
            this.label23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label23.Name = "label23";
            this.label23.TabIndex = 20;
            this.label23.Text = "Disc % After Tax";
            this.label23.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label24
            // 
            this.label24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label24.Name = "label24";
            this.label24.TabIndex = 21;
            this.label24.Text = "Disc Amt After Tax";
            this.label24.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label13
            // 
            this.label13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label13.Name = "label13";
            this.label13.TabIndex = 22;
            this.label13.Text = "Amount";
            this.label13.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label16
            // 
            this.label16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label16.Name = "label16";
            this.label16.TabIndex = 23;
            this.label16.Text = "Incl. Tax";
            this.label16.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // sledItemName
            // 
            this.sledItemName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.sledItemName.Name = "sledItemName";
            this.sledItemName.Properties.NullText = "Select Item";
            this.sledItemName.Properties.View = this.gridView2;
            this.sledItemName.TabIndex = 0;
            this.sledItemName.EditValueChanged += new System.EventHandler(this.sledItemName_EditValueChanged);
            this.sledItemName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.sledItemName_KeyDown);
            this.sledItemName.Leave += new System.EventHandler(this.sledItemName_Leave);
            this.sledItemName.Validating += new System.ComponentModel.CancelEventHandler(this.sledItemName_Validating);
            // 
            // txtQty
            // 
            this.txtQty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtQty.Name = "txtQty";
            this.txtQty.TabIndex = 1;
            this.txtQty.Text = "1";
            this.txtQty.EditValueChanged += new System.EventHandler(this.txtQty_EditValueChanged);
            // 
            // txtRate
            // 
            this.txtRate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRate.Name = "txtRate";
            this.txtRate.TabIndex = 2;
            this.txtRate.Text = "0";
            this.txtRate.EditValueChanged += new System.EventHandler(this.txtRate_EditValueChanged);
            // 
            // txtUnit
            // 
            this.txtUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUnit.Name = "txtUnit";
            this.txtUnit.TabIndex = 3;
            // 
            // txtDiscountPerBeforetax
            // 
            this.txtDiscountPerBeforetax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDiscountPerBeforetax.Name = "txtDiscountPerBeforetax";
            this.txtDiscountPerBeforetax.TabIndex = 4;
            this.txtDiscountPerBeforetax.Text = "0";
            this.txtDiscountPerBeforetax.EditValueChanged += new System.EventHandler(this.txtDiscountPerBeforetax_EditValueChanged);
            // 
            // txtDiscountAmtBeforetax
            // 
            this.txtDiscountAmtBeforetax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDiscountAmtBeforetax.Name = "txtDiscountAmtBeforetax";
            this.txtDiscountAmtBeforetax.TabIndex = 5;
            this.txtDiscountAmtBeforetax.Text = "0";
            this.txtDiscountAmtBeforetax.EditValueChanged += new System.EventHandler(this.txtDiscountAmtBeforetax_EditValueChanged);
            // 
            // ledTaxName
            // 
            this.ledTaxName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ledTaxName.Name = "ledTaxName";
            this.ledTaxName.Properties.NullText = "Select Tax";
            this.ledTaxName.TabIndex = 6;
            this.ledTaxName.EditValueChanged += new System.EventHandler(this.ledTaxName_EditValueChanged);
            this.ledTaxName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ledTaxName_KeyDown);
            // 
            // txtDiscountPerAfterTax
            // 
            this.txtDiscountPerAfterTax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDiscountPerAfterTax.Name = "txtDiscountPerAfterTax";
            this.txtDiscountPerAfterTax.TabIndex = 7;
            this.txtDiscountPerAfterTax.Text = "0";
            this.txtDiscountPerAfterTax.EditValueChanged += new System.EventHandler(this.txtDiscountPerAfterTax_EditValueChanged);
            // 
            // txtDiscountAmtAfterTax
            // 
            this.txtDiscountAmtAfterTax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDiscountAmtAfterTax.Name = "txtDiscountAmtAfterTax";
            this.txtDiscountAmtAfterTax.TabIndex = 8;
            this.txtDiscountAmtAfterTax.Text = "0";
            this.txtDiscountAmtAfterTax.EditValueChanged += new System.EventHandler(this.txtDiscountAmtAfterTax_EditValueChanged);
            // 
            // TxtItemAmount
            // 
            this.TxtItemAmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtItemAmount.Name = "TxtItemAmount";
            this.TxtItemAmount.ReadOnly = true;
            this.TxtItemAmount.TabIndex = 9;
            this.TxtItemAmount.Text = "0";
            this.TxtItemAmount.EditValueChanged += new System.EventHandler(this.TxtItemAmount_EditValueChanged);
            this.TxtItemAmount.Leave += new System.EventHandler(this.TxtItemAmount_Leave);
            // 
            // ChkAmountIncludeTax
            // 
            this.ChkAmountIncludeTax.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ChkAmountIncludeTax.AutoSize = true;
            this.ChkAmountIncludeTax.Name = "ChkAmountIncludeTax";
            this.ChkAmountIncludeTax.TabIndex = 10;
            this.ChkAmountIncludeTax.UseVisualStyleBackColor = true;
            this.ChkAmountIncludeTax.CheckedChanged += new System.EventHandler(this.ChkAmountIncludeTax_CheckedChanged);
            // 
            // BtnAdd
            // 
            this.BtnAdd.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.BtnAdd.Name = "BtnAdd";
            this.BtnAdd.Size = new System.Drawing.Size(44, 24);
            this.BtnAdd.TabIndex = 11;
            this.BtnAdd.Text = "Add";
            this.BtnAdd.UseVisualStyleBackColor = true;
            this.BtnAdd.Enter += new System.EventHandler(this.BtnAdd_Enter);
            // 
            // pBtnNewItemEntry
            // 
            this.pBtnNewItemEntry.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pBtnNewItemEntry.Name = "pBtnNewItemEntry";
            this.pBtnNewItemEntry.Size = new System.Drawing.Size(28, 24);
            this.pBtnNewItemEntry.TabIndex = 12;
            this.pBtnNewItemEntry.TabStop = false;
            this.pBtnNewItemEntry.Text = "+";
            this.pBtnNewItemEntry.UseVisualStyleBackColor = true;
            this.pBtnNewItemEntry.Click += new System.EventHandler(this.pBtnNewItemEntry_Click);
            // 
            // PopupItemDescription
            // 
            this.PopupItemDescription.Controls.Add(this.label17);
            this.PopupItemDescription.Controls.Add(this.txtItemDescription);
            this.PopupItemDescription.Location = new System.Drawing.Point(10, 160);
            this.PopupItemDescription.Name = "PopupItemDescription";
            this.PopupItemDescription.Size = new System.Drawing.Size(500, 48);
            this.PopupItemDescription.TabIndex = 10;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(3, 6);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(60, 13);
            this.label17.TabIndex = 1;
            this.label17.Text = "Description";
            // 
            // txtItemDescription
            // 
            this.txtItemDescription.Location = new System.Drawing.Point(80, 3);
            this.txtItemDescription.Name = "txtItemDescription";
            this.txtItemDescription.Size = new System.Drawing.Size(415, 42);
            this.txtItemDescription.TabIndex = 0;
            this.txtItemDescription.EditValueChanged += new System.EventHandler(this.txtItemDescription_EditValueChanged);
            this.txtItemDescription.Leave += new System.EventHandler(this.txtItemDescription_Leave);
            // 
            // DgvItemDetails
            // 
            this.DgvItemDetails.AllowUserToAddRows = false;
            this.DgvItemDetails.AllowUserToDeleteRows = false;
            this.DgvItemDetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.DgvItemDetails.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ISrNo,
            this.IItemName,
            this.IItemCode,
            this.IItemDesc,
            this.IQty,
            this.IRate,
            this.IUnit,
            this.IDiscountBeforeTaxPer,
            this.IDiscountBeforeTaxAmt,
            this.ITaxName,
            this.ITaxCode,
            this.IDiscountAfterTaxPer,
            this.IDiscountAfterTaxAmt,
            this.IAmtIncludeTax,
            this.IAmount,
            this.INetAmount,
            this.IDiscountBeforeTaxAmtPerQty,
            this.IAmountPerQty,
            this.INetAmountPerQty});
            this.DgvItemDetails.Location = new System.Drawing.Point(10, 212);
            this.DgvItemDetails.Name = "DgvItemDetails";
            this.DgvItemDetails.ReadOnly = true;
            this.DgvItemDetails.RowHeadersVisible = false;
            this.DgvItemDetails.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DgvItemDetails.Size = new System.Drawing.Size(978, 150);
            this.DgvItemDetails.TabIndex = 11;
            this.DgvItemDetails.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvItemDetail_CellContentClick);
            this.DgvItemDetails.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvItemDetail_CellDoubleClick);
            this.DgvItemDetails.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvItemDetail_KeyDown);
            // 
            // ISrNo
            // 
            this.ISrNo.HeaderText = "Sr No";
            this.ISrNo.Name = "ISrNo";
            this.ISrNo.ReadOnly = true;
            this.ISrNo.Width = 40;
            // 
            // IItemName
            // 
            this.IItemName.HeaderText = "Item Name";
            this.IItemName.Name = "IItemName";
            this.IItemName.ReadOnly = true;
            this.IItemName.Width = 160;
            // 
            // IItemCode
            // 
            this.IItemCode.HeaderText = "Item Code";
            this.IItemCode.Name = "IItemCode";
            this.IItemCode.ReadOnly = true;
            this.IItemCode.Visible = false;
            // 
            // IItemDesc
            // 
            this.IItemDesc.HeaderText = "Description";
            this.IItemDesc.Name = "IItemDesc";
            this.IItemDesc.ReadOnly = true;
            this.IItemDesc.Width = 140;
            // 
            // IQty
            // 
            this.IQty.HeaderText = "Qty";
            this.IQty.Name = "IQty";
            this.IQty.ReadOnly = true;
            this.IQty.Width = 50;
            // 
            // IRate
            // 
            this.IRate.HeaderText = "Rate";
            this.IRate.Name = "IRate";
            this.IRate.ReadOnly = true;
            this.IRate.Width = 70;
            // 
            // IUnit
            // 
            this.IUnit.HeaderText = "Unit";
            this.IUnit.Name = "IUnit";
            this.IUnit.ReadOnly = true;
            this.IUnit.Width = 50;
            // 
            // IDiscountBeforeTaxPer
            // 
            this.IDiscountBeforeTaxPer.HeaderText = "Disc %";
            this.IDiscountBeforeTaxPer.Name = "IDiscountBeforeTaxPer";
            this.IDiscountBeforeTaxPer.ReadOnly = true;
            this.IDiscountBeforeTaxPer.Width = 50;
            // 
            // IDiscountBeforeTaxAmt
            // 
            this.IDiscountBeforeTaxAmt.HeaderText = "Disc Amt";
            this.IDiscountBeforeTaxAmt.Name = "IDiscountBeforeTaxAmt";
            this.IDiscountBeforeTaxAmt.ReadOnly = true;
            this.IDiscountBeforeTaxAmt.Width = 60;
            // 
            // ITaxName
            // 
            this.ITaxName.HeaderText = "Tax";
            this.ITaxName.Name = "ITaxName";
            this.ITaxName.ReadOnly = true;
            this.ITaxName.Width = 100;
            // 
            // ITaxCode
            // 
            this.ITaxCode.HeaderText = "Tax Code";
            this.ITaxCode.Name = "ITaxCode";
            this.ITaxCode.ReadOnly = true;
            this.ITaxCode.Visible = false;
            // 
            // IDiscountAfterTaxPer
            // 
            this.IDiscountAfterTaxPer.HeaderText = "Disc % After Tax";
            this.IDiscountAfterTaxPer.Name = "IDiscountAfterTaxPer";
            this.IDiscountAfterTaxPer.ReadOnly = true;
            this.IDiscountAfterTaxPer.Width = 50;
            // 
            // IDiscountAfterTaxAmt
            // 
            this.IDiscountAfterTaxAmt.HeaderText = "Disc Amt After Tax";
            this.IDiscountAfterTaxAmt.Name = "IDiscountAfterTaxAmt";
            this.IDiscountAfterTaxAmt.ReadOnly = true;
            this.IDiscountAfterTaxAmt.Width = 60;
            // 
            // IAmtIncludeTax
            // 
            this.IAmtIncludeTax.HeaderText = "Incl. Tax";
            this.IAmtIncludeTax.Name = "IAmtIncludeTax";
            this.IAmtIncludeTax.ReadOnly = true;
            this.IAmtIncludeTax.Width = 50;
            // 
            // IAmount
            // 
            this.IAmount.HeaderText = "Amount";
            this.IAmount.Name = "IAmount";
            this.IAmount.ReadOnly = true;
            this.IAmount.Width = 80;
            // 
            // INetAmount
            // 
            this.INetAmount.HeaderText = "Net Amount";
            this.INetAmount.Name = "INetAmount";
            this.INetAmount.ReadOnly = true;
            this.INetAmount.Width = 80;
            // 
            // IDiscountBeforeTaxAmtPerQty
            // 
            this.IDiscountBeforeTaxAmtPerQty.HeaderText = "Disc Amt Per Qty";
            this.IDiscountBeforeTaxAmtPerQty.Name = "IDiscountBeforeTaxAmtPerQty";
            this.IDiscountBeforeTaxAmtPerQty.ReadOnly = true;
            this.IDiscountBeforeTaxAmtPerQty.Visible = false;
            // 
            // IAmountPerQty
            // 
            this.IAmountPerQty.HeaderText = "Amount Per Qty";
            this.IAmountPerQty.Name = "IAmountPerQty";
            this.IAmountPerQty.ReadOnly = true;
            this.IAmountPerQty.Visible = false;
            // 
            // INetAmountPerQty
            // 
            this.INetAmountPerQty.HeaderText = "Net Amount Per Qty";
            this.INetAmountPerQty.Name = "INetAmountPerQty";
            this.INetAmountPerQty.ReadOnly = true;
            this.INetAmountPerQty.Visible = false;
            // 
            // lblNotesRemark
            // 
            this.lblNotesRemark.AutoSize = true;
            this.lblNotesRemark.Location = new System.Drawing.Point(10, 372);
            this.lblNotesRemark.Name = "lblNotesRemark";
            this.lblNotesRemark.Size = new System.Drawing.Size(85, 13);
            this.lblNotesRemark.TabIndex = 23;
            this.lblNotesRemark.Text = "Notes / Remarks";
            // 
            // txtCustomerNotes
            // 
            this.txtCustomerNotes.Location = new System.Drawing.Point(10, 390);
            this.txtCustomerNotes.Name = "txtCustomerNotes";
            this.txtCustomerNotes.Size = new System.Drawing.Size(570, 100);
            this.txtCustomerNotes.TabIndex = 12;
            // 
            // LblTermsConditions
            // 
            this.LblTermsConditions.AutoSize = true;
            this.LblTermsConditions.Location = new System.Drawing.Point(10, 498);
            this.LblTermsConditions.Name = "LblTermsConditions";
            this.LblTermsConditions.Size = new System.Drawing.Size(108, 13);
            this.LblTermsConditions.TabIndex = 24;
            this.LblTermsConditions.Text = "Terms and Conditions";
            // 
            // txtTermsAndConditions
            // 
            this.txtTermsAndConditions.Location = new System.Drawing.Point(10, 516);
            this.txtTermsAndConditions.Name = "txtTermsAndConditions";
            this.txtTermsAndConditions.Size = new System.Drawing.Size(570, 100);
            this.txtTermsAndConditions.TabIndex = 13;
            // 
            // DgvCalculationDetail
            // 
            this.DgvCalculationDetail.AllowUserToAddRows = false;
            this.DgvCalculationDetail.AllowUserToDeleteRows = false;
            this.DgvCalculationDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.DgvCalculationDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.LblName,
            this.LblPer,
            this.lblAmount,
            this.LblTaxCode});
            this.DgvCalculationDetail.Location = new System.Drawing.Point(608, 372);
            this.DgvCalculationDetail.Name = "DgvCalculationDetail";
            this.DgvCalculationDetail.RowHeadersVisible = false;
            this.DgvCalculationDetail.Size = new System.Drawing.Size(380, 95);
            this.DgvCalculationDetail.TabIndex = 14;
            this.DgvCalculationDetail.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvCalculationDetail_CellContentClick);
            this.DgvCalculationDetail.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvCalculationDetail_CellEndEdit);
            this.DgvCalculationDetail.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvCalculationDetail_CellEnter);
            this.DgvCalculationDetail.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DgvCalculationDetail_KeyDown);
            // Mono parses an edited cell by the type of the value it holds (an extra line's amount
            // starts as the Int32 0), where the framework keeps an untyped column's text: the amount
            // is edited as text, so a value with decimals is taken.
            this.DgvCalculationDetail.CellBeginEdit += (s, e) =>
            {
                if (e.ColumnIndex == this.lblAmount.Index)
                    this.DgvCalculationDetail[e.ColumnIndex, e.RowIndex].Value = System.Convert.ToString(this.DgvCalculationDetail[e.ColumnIndex, e.RowIndex].Value);
            };
            // 
            // LblName
            // 
            this.LblName.HeaderText = "Particulars";
            this.LblName.Name = "LblName";
            this.LblName.Width = 200;
            // 
            // LblPer
            // 
            this.LblPer.HeaderText = "%";
            this.LblPer.Name = "LblPer";
            this.LblPer.Width = 60;
            // 
            // lblAmount
            // 
            this.lblAmount.HeaderText = "Amount";
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.Width = 118;
            // 
            // LblTaxCode
            // 
            this.LblTaxCode.HeaderText = "Tax Code";
            this.LblTaxCode.Name = "LblTaxCode";
            this.LblTaxCode.Visible = false;
            // 
            // BtnAddExtraLine
            // 
            this.BtnAddExtraLine.Controls.Add(this.button1);
            this.BtnAddExtraLine.Controls.Add(this.label6);
            this.BtnAddExtraLine.Location = new System.Drawing.Point(608, 467);
            this.BtnAddExtraLine.Name = "BtnAddExtraLine";
            this.BtnAddExtraLine.Size = new System.Drawing.Size(380, 26);
            this.BtnAddExtraLine.TabIndex = 15;
            this.BtnAddExtraLine.Click += new System.EventHandler(this.BtnAddExtraLine_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(0, 1);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(24, 24);
            this.button1.TabIndex = 0;
            this.button1.TabStop = false;
            this.button1.Text = "+";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(28, 6);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(75, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "Add extra line";
            this.label6.Click += new System.EventHandler(this.label6_Click);
            // 
            // panelControl2
            // 
            this.panelControl2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl2.Location = new System.Drawing.Point(0, 40);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(1000, 2);
            this.panelControl2.TabIndex = 3;
            // 
            // PanelFotter
            // 
            this.PanelFotter.Controls.Add(this.BtnSave);
            this.PanelFotter.Controls.Add(this.BtnClear);
            this.PanelFotter.Controls.Add(this.BtnClose);
            this.PanelFotter.Controls.Add(this.ChkPrintAfterSave);
            this.PanelFotter.Controls.Add(this.label15);
            this.PanelFotter.Controls.Add(this.LblBillAmount);
            this.PanelFotter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PanelFotter.Location = new System.Drawing.Point(0, 675);
            this.PanelFotter.Name = "PanelFotter";
            this.PanelFotter.Size = new System.Drawing.Size(1000, 45);
            this.PanelFotter.TabIndex = 2;
            // 
            // BtnSave
            // 
            this.BtnSave.Location = new System.Drawing.Point(10, 10);
            this.BtnSave.Name = "BtnSave";
            this.BtnSave.Size = new System.Drawing.Size(80, 26);
            this.BtnSave.TabIndex = 0;
            this.BtnSave.Text = "Save";
            this.BtnSave.UseVisualStyleBackColor = true;
            this.BtnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // BtnClear
            // 
            this.BtnClear.Location = new System.Drawing.Point(182, 10);
            this.BtnClear.Name = "BtnClear";
            this.BtnClear.Size = new System.Drawing.Size(80, 26);
            this.BtnClear.TabIndex = 2;
            this.BtnClear.Text = "Clear";
            this.BtnClear.UseVisualStyleBackColor = true;
            this.BtnClear.Visible = false;
            this.BtnClear.Click += new System.EventHandler(this.BtnClear_Click);
            // 
            // BtnClose
            // 
            this.BtnClose.Location = new System.Drawing.Point(96, 10);
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.Size = new System.Drawing.Size(80, 26);
            this.BtnClose.TabIndex = 1;
            this.BtnClose.Text = "Close";
            this.BtnClose.UseVisualStyleBackColor = true;
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // ChkPrintAfterSave
            // 
            this.ChkPrintAfterSave.AutoSize = true;
            this.ChkPrintAfterSave.Location = new System.Drawing.Point(280, 15);
            this.ChkPrintAfterSave.Name = "ChkPrintAfterSave";
            this.ChkPrintAfterSave.Size = new System.Drawing.Size(100, 17);
            this.ChkPrintAfterSave.TabIndex = 3;
            this.ChkPrintAfterSave.Text = "Print after save";
            this.ChkPrintAfterSave.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.label15.Location = new System.Drawing.Point(640, 13);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(100, 19);
            this.label15.TabIndex = 4;
            this.label15.Text = "Bill Amount";
            // 
            // LblBillAmount
            // 
            this.LblBillAmount.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.LblBillAmount.Location = new System.Drawing.Point(760, 8);
            this.LblBillAmount.Name = "LblBillAmount";
            this.LblBillAmount.Size = new System.Drawing.Size(228, 28);
            this.LblBillAmount.TabIndex = 5;
            this.LblBillAmount.Text = "0";
            this.LblBillAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SalesQuotation
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1000, 720);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.PanelFotter);
            this.Controls.Add(this.panelHead);
            this.KeyPreview = true;
            this.Name = "SalesQuotation";
            this.Text = "Sales Quotation";
            this.Load += new System.EventHandler(this.SalesQuotation_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SalesQuotation_KeyDown);
            this.panelHead.ResumeLayout(false);
            this.panelHead.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.TabLayOut_ItemDetail.ResumeLayout(false);
            this.PopupItemDescription.ResumeLayout(false);
            this.PopupItemDescription.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvItemDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DgvCalculationDetail)).EndInit();
            this.BtnAddExtraLine.ResumeLayout(false);
            this.BtnAddExtraLine.PerformLayout();
            this.PanelFotter.ResumeLayout(false);
            this.PanelFotter.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
