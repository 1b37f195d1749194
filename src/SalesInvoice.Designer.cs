namespace BriraVex
{
    partial class SalesInvoice
    {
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
            this.label18 = new System.Windows.Forms.Label();
            this.cmbInvoiceType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label19 = new System.Windows.Forms.Label();
            this.CmbBook = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.txtQuotationNo = new DevExpress.XtraEditors.TextEdit();
            this.pBtnNumberSettings = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpDate = new DevExpress.XtraEditors.DateEdit();
            this.label25 = new System.Windows.Forms.Label();
            this.txtDueDays = new DevExpress.XtraEditors.TextEdit();
            this.label15 = new System.Windows.Forms.Label();
            this.dtpDueDate = new DevExpress.XtraEditors.DateEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.txtReferenceNo = new DevExpress.XtraEditors.TextEdit();
            this.label14 = new System.Windows.Forms.Label();
            this.txtTitle = new DevExpress.XtraEditors.TextEdit();
            this.PnlCreditCustomer = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.sledCustomerName = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.sledCustomerNameView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.pBtnNewCustomer = new System.Windows.Forms.Button();
            this.PnlCashCustomer = new System.Windows.Forms.Panel();
            this.label20 = new System.Windows.Forms.Label();
            this.txtCustomerName = new DevExpress.XtraEditors.TextEdit();
            this.label22 = new System.Windows.Forms.Label();
            this.txtCustomerContactNo = new DevExpress.XtraEditors.TextEdit();
            this.label21 = new System.Windows.Forms.Label();
            this.txtCustomerAddress = new DevExpress.XtraEditors.TextEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.sledSalesPerson = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.pBtnNewSalesPerson = new System.Windows.Forms.Button();
            this.PnlAvailableBalance = new System.Windows.Forms.Panel();
            this.DgvReceiptAdvanceDetail = new System.Windows.Forms.DataGridView();
            this.btnAvailablebalance = new DevExpress.XtraEditors.SimpleButton();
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
            this.IAmountPerQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.INetAmountPerQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IDiscountBeforeTaxAmtPerQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblNotesRemark = new System.Windows.Forms.Label();
            this.txtCustomerNotes = new DevExpress.XtraEditors.MemoEdit();
            this.LblTermsConditions = new System.Windows.Forms.Label();
            this.txtTermsAndConditions = new DevExpress.XtraEditors.MemoEdit();
            this.label26 = new System.Windows.Forms.Label();
            this.LblBillAmount = new System.Windows.Forms.Label();
            this.DgvCalculationDetail = new System.Windows.Forms.DataGridView();
            this.LblName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LblPer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LblTaxCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BtnAddExtraLine = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.PanelFotter = new DevExpress.XtraEditors.PanelControl();
            this.ChkPrintAfterSave = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.BtnSave = new DevExpress.XtraEditors.SimpleButton();
            this.BtnClear = new DevExpress.XtraEditors.SimpleButton();
            this.BtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.panelHead.SuspendLayout();
            this.panel1.SuspendLayout();
            this.PnlCreditCustomer.SuspendLayout();
            this.PnlCashCustomer.SuspendLayout();
            this.PnlAvailableBalance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvReceiptAdvanceDetail)).BeginInit();
            this.TabLayOut_ItemDetail.SuspendLayout();
            this.PopupItemDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvItemDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DgvCalculationDetail)).BeginInit();
            this.BtnAddExtraLine.SuspendLayout();
            this.PanelFotter.SuspendLayout();
            this.panelControl2.SuspendLayout();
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
            this.LblHead.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.LblHead.Location = new System.Drawing.Point(10, 8);
            this.LblHead.Name = "LblHead";
            this.LblHead.Size = new System.Drawing.Size(120, 23);
            this.LblHead.TabIndex = 0;
            this.LblHead.Text = "New Invoice";
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.label18);
            this.panel1.Controls.Add(this.cmbInvoiceType);
            this.panel1.Controls.Add(this.label19);
            this.panel1.Controls.Add(this.CmbBook);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtQuotationNo);
            this.panel1.Controls.Add(this.pBtnNumberSettings);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.dtpDate);
            this.panel1.Controls.Add(this.label25);
            this.panel1.Controls.Add(this.txtDueDays);
            this.panel1.Controls.Add(this.label15);
            this.panel1.Controls.Add(this.dtpDueDate);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.txtReferenceNo);
            this.panel1.Controls.Add(this.label14);
            this.panel1.Controls.Add(this.txtTitle);
            this.panel1.Controls.Add(this.PnlCreditCustomer);
            this.panel1.Controls.Add(this.PnlCashCustomer);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.sledSalesPerson);
            this.panel1.Controls.Add(this.pBtnNewSalesPerson);
            this.panel1.Controls.Add(this.PnlAvailableBalance);
            this.panel1.Controls.Add(this.TabLayOut_ItemDetail);
            this.panel1.Controls.Add(this.pBtnNewItemEntry);
            this.panel1.Controls.Add(this.PopupItemDescription);
            this.panel1.Controls.Add(this.DgvItemDetails);
            this.panel1.Controls.Add(this.lblNotesRemark);
            this.panel1.Controls.Add(this.txtCustomerNotes);
            this.panel1.Controls.Add(this.LblTermsConditions);
            this.panel1.Controls.Add(this.txtTermsAndConditions);
            this.panel1.Controls.Add(this.label26);
            this.panel1.Controls.Add(this.LblBillAmount);
            this.panel1.Controls.Add(this.DgvCalculationDetail);
            this.panel1.Controls.Add(this.BtnAddExtraLine);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 40);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1000, 670);
            this.panel1.TabIndex = 1;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(10, 13);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(71, 13);
            this.label18.TabIndex = 0;
            this.label18.Text = "Invoice Type";
            // 
            // cmbInvoiceType
            // 
            this.cmbInvoiceType.Location = new System.Drawing.Point(95, 10);
            this.cmbInvoiceType.Name = "cmbInvoiceType";
            this.cmbInvoiceType.Properties.Items.AddRange(new object[] {
            "Cash",
            "Credit"});
            this.cmbInvoiceType.Size = new System.Drawing.Size(120, 21);
            this.cmbInvoiceType.TabIndex = 1;
            this.cmbInvoiceType.SelectedIndexChanged += new System.EventHandler(this.cmbInvoiceType_SelectedIndexChanged);
            this.cmbInvoiceType.Leave += new System.EventHandler(this.cmbInvoiceType_Leave);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(230, 13);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(32, 13);
            this.label19.TabIndex = 2;
            this.label19.Text = "Book";
            // 
            // CmbBook
            // 
            this.CmbBook.Location = new System.Drawing.Point(275, 10);
            this.CmbBook.Name = "CmbBook";
            this.CmbBook.Size = new System.Drawing.Size(150, 21);
            this.CmbBook.TabIndex = 3;
            this.CmbBook.SelectedIndexChanged += new System.EventHandler(this.CmbBook_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(440, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(62, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Invoice No";
            // 
            // txtQuotationNo
            // 
            this.txtQuotationNo.Location = new System.Drawing.Point(515, 10);
            this.txtQuotationNo.Name = "txtQuotationNo";
            this.txtQuotationNo.Size = new System.Drawing.Size(150, 20);
            this.txtQuotationNo.TabIndex = 5;
            this.txtQuotationNo.Leave += new System.EventHandler(this.txtQuotationNo_Leave);
            // 
            // pBtnNumberSettings
            // 
            this.pBtnNumberSettings.Location = new System.Drawing.Point(668, 9);
            this.pBtnNumberSettings.Name = "pBtnNumberSettings";
            this.pBtnNumberSettings.Size = new System.Drawing.Size(28, 22);
            this.pBtnNumberSettings.TabIndex = 6;
            this.pBtnNumberSettings.TabStop = false;
            this.pBtnNumberSettings.Text = "...";
            this.pBtnNumberSettings.UseVisualStyleBackColor = true;
            this.pBtnNumberSettings.Click += new System.EventHandler(this.pBtnNumberSettings_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(715, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Date";
            // 
            // dtpDate
            // 
            this.dtpDate.Location = new System.Drawing.Point(760, 10);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(120, 20);
            this.dtpDate.TabIndex = 8;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(10, 43);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(54, 13);
            this.label25.TabIndex = 9;
            this.label25.Text = "Due Days";
            // 
            // txtDueDays
            // 
            this.txtDueDays.Location = new System.Drawing.Point(95, 40);
            this.txtDueDays.Name = "txtDueDays";
            this.txtDueDays.Size = new System.Drawing.Size(60, 20);
            this.txtDueDays.TabIndex = 10;
            this.txtDueDays.Text = "0";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(170, 43);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(53, 13);
            this.label15.TabIndex = 11;
            this.label15.Text = "Due Date";
            // 
            // dtpDueDate
            // 
            this.dtpDueDate.Location = new System.Drawing.Point(235, 40);
            this.dtpDueDate.Name = "dtpDueDate";
            this.dtpDueDate.Size = new System.Drawing.Size(120, 20);
            this.dtpDueDate.TabIndex = 12;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(370, 43);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "Reference No";
            // 
            // txtReferenceNo
            // 
            this.txtReferenceNo.Location = new System.Drawing.Point(460, 40);
            this.txtReferenceNo.Name = "txtReferenceNo";
            this.txtReferenceNo.Size = new System.Drawing.Size(150, 20);
            this.txtReferenceNo.TabIndex = 14;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(625, 43);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(27, 13);
            this.label14.TabIndex = 15;
            this.label14.Text = "Title";
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(670, 40);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(210, 20);
            this.txtTitle.TabIndex = 16;
            // 
            // PnlCreditCustomer
            // 
            this.PnlCreditCustomer.Controls.Add(this.label4);
            this.PnlCreditCustomer.Controls.Add(this.sledCustomerName);
            this.PnlCreditCustomer.Controls.Add(this.pBtnNewCustomer);
            this.PnlCreditCustomer.Location = new System.Drawing.Point(10, 70);
            this.PnlCreditCustomer.Name = "PnlCreditCustomer";
            this.PnlCreditCustomer.Size = new System.Drawing.Size(480, 88);
            this.PnlCreditCustomer.TabIndex = 17;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(0, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Customer";
            // 
            // sledCustomerName
            // 
            this.sledCustomerName.Location = new System.Drawing.Point(95, 5);
            this.sledCustomerName.Name = "sledCustomerName";
            this.sledCustomerName.Properties.NullText = "Select Customer";
            this.sledCustomerName.Properties.View = this.sledCustomerNameView;
            this.sledCustomerName.Properties.QueryCloseUp += new System.ComponentModel.CancelEventHandler(this.sledCustomerName_Properties_QueryCloseUp);
            this.sledCustomerName.Size = new System.Drawing.Size(340, 21);
            this.sledCustomerName.TabIndex = 1;
            this.sledCustomerName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.sledCustomerName_KeyDown);
            this.sledCustomerName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.sledCustomerName_KeyUp);
            this.sledCustomerName.Leave += new System.EventHandler(this.sledCustomerName_Leave);
            // 
            // pBtnNewCustomer
            // 
            this.pBtnNewCustomer.Location = new System.Drawing.Point(440, 4);
            this.pBtnNewCustomer.Name = "pBtnNewCustomer";
            this.pBtnNewCustomer.Size = new System.Drawing.Size(30, 23);
            this.pBtnNewCustomer.TabIndex = 2;
            this.pBtnNewCustomer.TabStop = false;
            this.pBtnNewCustomer.Text = "+";
            this.pBtnNewCustomer.UseVisualStyleBackColor = true;
            this.pBtnNewCustomer.Click += new System.EventHandler(this.pBtnNewCustomer_Click);
            // 
            // PnlCashCustomer
            // 
            this.PnlCashCustomer.Controls.Add(this.label20);
            this.PnlCashCustomer.Controls.Add(this.txtCustomerName);
            this.PnlCashCustomer.Controls.Add(this.label22);
            this.PnlCashCustomer.Controls.Add(this.txtCustomerContactNo);
            this.PnlCashCustomer.Controls.Add(this.label21);
            this.PnlCashCustomer.Controls.Add(this.txtCustomerAddress);
            this.PnlCashCustomer.Enabled = false;
            this.PnlCashCustomer.Location = new System.Drawing.Point(10, 70);
            this.PnlCashCustomer.Name = "PnlCashCustomer";
            this.PnlCashCustomer.Size = new System.Drawing.Size(480, 88);
            this.PnlCashCustomer.TabIndex = 18;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(0, 8);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(83, 13);
            this.label20.TabIndex = 0;
            this.label20.Text = "Customer Name";
            // 
            // txtCustomerName
            // 
            this.txtCustomerName.Location = new System.Drawing.Point(95, 5);
            this.txtCustomerName.Name = "txtCustomerName";
            this.txtCustomerName.Size = new System.Drawing.Size(375, 20);
            this.txtCustomerName.TabIndex = 1;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(0, 34);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(61, 13);
            this.label22.TabIndex = 2;
            this.label22.Text = "Contact No";
            // 
            // txtCustomerContactNo
            // 
            this.txtCustomerContactNo.Location = new System.Drawing.Point(95, 31);
            this.txtCustomerContactNo.Name = "txtCustomerContactNo";
            this.txtCustomerContactNo.Size = new System.Drawing.Size(375, 20);
            this.txtCustomerContactNo.TabIndex = 3;
            this.txtCustomerContactNo.Leave += new System.EventHandler(this.txtCustomerContactNo_Leave);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(0, 60);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(46, 13);
            this.label21.TabIndex = 4;
            this.label21.Text = "Address";
            // 
            // txtCustomerAddress
            // 
            this.txtCustomerAddress.Location = new System.Drawing.Point(95, 57);
            this.txtCustomerAddress.Name = "txtCustomerAddress";
            this.txtCustomerAddress.Size = new System.Drawing.Size(375, 20);
            this.txtCustomerAddress.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(510, 75);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(69, 13);
            this.label5.TabIndex = 19;
            this.label5.Text = "Sales Person";
            // 
            // sledSalesPerson
            // 
            this.sledSalesPerson.Location = new System.Drawing.Point(600, 72);
            this.sledSalesPerson.Name = "sledSalesPerson";
            this.sledSalesPerson.Properties.NullText = "Select Sales Person";
            this.sledSalesPerson.Properties.View = this.gridView1;
            this.sledSalesPerson.Size = new System.Drawing.Size(300, 21);
            this.sledSalesPerson.TabIndex = 20;
            this.sledSalesPerson.KeyDown += new System.Windows.Forms.KeyEventHandler(this.sledSalesPerson_KeyDown);
            // 
            // pBtnNewSalesPerson
            // 
            this.pBtnNewSalesPerson.Location = new System.Drawing.Point(905, 71);
            this.pBtnNewSalesPerson.Name = "pBtnNewSalesPerson";
            this.pBtnNewSalesPerson.Size = new System.Drawing.Size(30, 23);
            this.pBtnNewSalesPerson.TabIndex = 21;
            this.pBtnNewSalesPerson.TabStop = false;
            this.pBtnNewSalesPerson.Text = "+";
            this.pBtnNewSalesPerson.UseVisualStyleBackColor = true;
            this.pBtnNewSalesPerson.Click += new System.EventHandler(this.pBtnNewSalesPerson_Click);
            // 
            // PnlAvailableBalance
            // 
            this.PnlAvailableBalance.Controls.Add(this.DgvReceiptAdvanceDetail);
            this.PnlAvailableBalance.Controls.Add(this.btnAvailablebalance);
            this.PnlAvailableBalance.Location = new System.Drawing.Point(510, 98);
            this.PnlAvailableBalance.Name = "PnlAvailableBalance";
            this.PnlAvailableBalance.Size = new System.Drawing.Size(460, 88);
            this.PnlAvailableBalance.TabIndex = 22;
            this.PnlAvailableBalance.Visible = false;
            // 
            // DgvReceiptAdvanceDetail
            // 
            this.DgvReceiptAdvanceDetail.AllowUserToAddRows = false;
            this.DgvReceiptAdvanceDetail.AllowUserToDeleteRows = false;
            this.DgvReceiptAdvanceDetail.AutoGenerateColumns = true;
            this.DgvReceiptAdvanceDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DgvReceiptAdvanceDetail.Location = new System.Drawing.Point(0, 24);
            this.DgvReceiptAdvanceDetail.Name = "DgvReceiptAdvanceDetail";
            this.DgvReceiptAdvanceDetail.RowHeadersVisible = false;
            this.DgvReceiptAdvanceDetail.Size = new System.Drawing.Size(460, 64);
            this.DgvReceiptAdvanceDetail.TabIndex = 1;
            this.DgvReceiptAdvanceDetail.TabStop = false;
            // 
            // btnAvailablebalance
            // 
            this.btnAvailablebalance.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnAvailablebalance.Location = new System.Drawing.Point(0, 0);
            this.btnAvailablebalance.Name = "btnAvailablebalance";
            this.btnAvailablebalance.Size = new System.Drawing.Size(460, 24);
            this.btnAvailablebalance.TabIndex = 0;
            this.btnAvailablebalance.TabStop = false;
            this.btnAvailablebalance.Text = "Available Balance : 0";
            // 
            // TabLayOut_ItemDetail
            // 
            this.TabLayOut_ItemDetail.ColumnCount = 12;
            this.TabLayOut_ItemDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 170F));
            this.TabLayOut_ItemDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.TabLayOut_ItemDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.TabLayOut_ItemDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.TabLayOut_ItemDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.TabLayOut_ItemDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.TabLayOut_ItemDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.TabLayOut_ItemDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.TabLayOut_ItemDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.TabLayOut_ItemDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.TabLayOut_ItemDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.TabLayOut_ItemDetail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 55F));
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
            this.TabLayOut_ItemDetail.Location = new System.Drawing.Point(10, 190);
            this.TabLayOut_ItemDetail.Name = "TabLayOut_ItemDetail";
            this.TabLayOut_ItemDetail.RowCount = 2;
            this.TabLayOut_ItemDetail.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.TabLayOut_ItemDetail.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.TabLayOut_ItemDetail.Size = new System.Drawing.Size(915, 50);
            this.TabLayOut_ItemDetail.TabIndex = 23;
            // 
            // LblItemDetail
            // 
            this.LblItemDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LblItemDetail.Name = "LblItemDetail";
            this.LblItemDetail.TabIndex = 0;
            this.LblItemDetail.Text = "Item";
            this.LblItemDetail.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label7
            // 
            this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label7.Name = "label7";
            this.label7.TabIndex = 1;
            this.label7.Text = "Qty";
            this.label7.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label8
            // 
            this.label8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label8.Name = "label8";
            this.label8.TabIndex = 2;
            this.label8.Text = "Rate";
            this.label8.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label9
            // 
            this.label9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label9.Name = "label9";
            this.label9.TabIndex = 3;
            this.label9.Text = "Unit";
            this.label9.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label10
            // 
            this.label10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label10.Name = "label10";
            this.label10.TabIndex = 4;
            this.label10.Text = "Disc %";
            this.label10.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label11
            // 
            this.label11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label11.Name = "label11";
            this.label11.TabIndex = 5;
            this.label11.Text = "Disc Amt";
            this.label11.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label12
            // 
            this.label12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label12.Name = "label12";
            this.label12.TabIndex = 6;
            this.label12.Text = "Tax";
            this.label12.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label23
            // 
            this.label23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label23.Name = "label23";
            this.label23.TabIndex = 7;
            this.label23.Text = "A.T. Disc %";
            this.label23.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label24
            // 
            this.label24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label24.Name = "label24";
            this.label24.TabIndex = 8;
            this.label24.Text = "A.T. Disc Amt";
            this.label24.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label13
            // 
            this.label13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label13.Name = "label13";
            this.label13.TabIndex = 9;
            this.label13.Text = "Amount";
            this.label13.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label16
            // 
            this.label16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label16.Name = "label16";
            this.label16.TabIndex = 10;
            this.label16.Text = "Incl. Tax";
            this.label16.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // sledItemName
            // 
            this.sledItemName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sledItemName.Name = "sledItemName";
            this.sledItemName.Properties.NullText = "Select Item";
            this.sledItemName.Properties.View = this.gridView2;
            this.sledItemName.TabIndex = 11;
            this.sledItemName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.sledItemName_KeyDown);
            this.sledItemName.Leave += new System.EventHandler(this.sledItemName_Leave);
            this.sledItemName.Validating += new System.ComponentModel.CancelEventHandler(this.sledItemName_Validating);
            // 
            // txtQty
            // 
            this.txtQty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtQty.Name = "txtQty";
            this.txtQty.TabIndex = 12;
            this.txtQty.Text = "1";
            // 
            // txtRate
            // 
            this.txtRate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRate.Name = "txtRate";
            this.txtRate.TabIndex = 13;
            this.txtRate.Text = "0";
            // 
            // txtUnit
            // 
            this.txtUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtUnit.Name = "txtUnit";
            this.txtUnit.TabIndex = 14;
            // 
            // txtDiscountPerBeforetax
            // 
            this.txtDiscountPerBeforetax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDiscountPerBeforetax.Name = "txtDiscountPerBeforetax";
            this.txtDiscountPerBeforetax.TabIndex = 15;
            this.txtDiscountPerBeforetax.Text = "0";
            // 
            // txtDiscountAmtBeforetax
            // 
            this.txtDiscountAmtBeforetax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDiscountAmtBeforetax.Name = "txtDiscountAmtBeforetax";
            this.txtDiscountAmtBeforetax.TabIndex = 16;
            this.txtDiscountAmtBeforetax.Text = "0";
            // 
            // ledTaxName
            // 
            this.ledTaxName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ledTaxName.Name = "ledTaxName";
            this.ledTaxName.Properties.NullText = "Select Tax";
            this.ledTaxName.TabIndex = 17;
            this.ledTaxName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ledTaxName_KeyDown);
            // 
            // txtDiscountPerAfterTax
            // 
            this.txtDiscountPerAfterTax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDiscountPerAfterTax.Name = "txtDiscountPerAfterTax";
            this.txtDiscountPerAfterTax.TabIndex = 18;
            this.txtDiscountPerAfterTax.Text = "0";
            // 
            // txtDiscountAmtAfterTax
            // 
            this.txtDiscountAmtAfterTax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDiscountAmtAfterTax.Name = "txtDiscountAmtAfterTax";
            this.txtDiscountAmtAfterTax.TabIndex = 19;
            this.txtDiscountAmtAfterTax.Text = "0";
            // 
            // TxtItemAmount
            // 
            this.TxtItemAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TxtItemAmount.Name = "TxtItemAmount";
            this.TxtItemAmount.ReadOnly = true;
            this.TxtItemAmount.TabIndex = 20;
            this.TxtItemAmount.Text = "0";
            this.TxtItemAmount.Leave += new System.EventHandler(this.TxtItemAmount_Leave);
            // 
            // ChkAmountIncludeTax
            // 
            this.ChkAmountIncludeTax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ChkAmountIncludeTax.Name = "ChkAmountIncludeTax";
            this.ChkAmountIncludeTax.TabIndex = 21;
            this.ChkAmountIncludeTax.CheckedChanged += new System.EventHandler(this.ChkAmountIncludeTax_CheckedChanged);
            // 
            // BtnAdd
            // 
            this.BtnAdd.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.BtnAdd.Name = "BtnAdd";
            this.BtnAdd.Size = new System.Drawing.Size(49, 22);
            this.BtnAdd.TabIndex = 22;
            this.BtnAdd.Text = "Add";
            this.BtnAdd.UseVisualStyleBackColor = true;
            this.BtnAdd.Enter += new System.EventHandler(this.BtnAdd_Enter);
            // 
            // pBtnNewItemEntry
            // 
            this.pBtnNewItemEntry.Location = new System.Drawing.Point(930, 213);
            this.pBtnNewItemEntry.Name = "pBtnNewItemEntry";
            this.pBtnNewItemEntry.Size = new System.Drawing.Size(30, 23);
            this.pBtnNewItemEntry.TabIndex = 24;
            this.pBtnNewItemEntry.TabStop = false;
            this.pBtnNewItemEntry.Text = "+";
            this.pBtnNewItemEntry.UseVisualStyleBackColor = true;
            this.pBtnNewItemEntry.Click += new System.EventHandler(this.pBtnNewItemEntry_Click);
            // 
            // PopupItemDescription
            // 
            this.PopupItemDescription.Controls.Add(this.label17);
            this.PopupItemDescription.Controls.Add(this.txtItemDescription);
            this.PopupItemDescription.Location = new System.Drawing.Point(10, 243);
            this.PopupItemDescription.Name = "PopupItemDescription";
            this.PopupItemDescription.Size = new System.Drawing.Size(400, 62);
            this.PopupItemDescription.TabIndex = 25;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(3, 5);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(60, 13);
            this.label17.TabIndex = 0;
            this.label17.Text = "Description";
            // 
            // txtItemDescription
            // 
            this.txtItemDescription.Location = new System.Drawing.Point(80, 3);
            this.txtItemDescription.Name = "txtItemDescription";
            this.txtItemDescription.Size = new System.Drawing.Size(312, 54);
            this.txtItemDescription.TabIndex = 1;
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
            this.IAmountPerQty,
            this.INetAmountPerQty,
            this.IDiscountBeforeTaxAmtPerQty});
            this.DgvItemDetails.Location = new System.Drawing.Point(10, 310);
            this.DgvItemDetails.MultiSelect = false;
            this.DgvItemDetails.Name = "DgvItemDetails";
            this.DgvItemDetails.ReadOnly = true;
            this.DgvItemDetails.RowHeadersVisible = false;
            this.DgvItemDetails.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DgvItemDetails.Size = new System.Drawing.Size(960, 125);
            this.DgvItemDetails.TabIndex = 26;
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
            this.IItemName.HeaderText = "Item";
            this.IItemName.Name = "IItemName";
            this.IItemName.ReadOnly = true;
            this.IItemName.Width = 150;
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
            this.IItemDesc.Width = 150;
            // 
            // IQty
            // 
            this.IQty.HeaderText = "Qty";
            this.IQty.Name = "IQty";
            this.IQty.ReadOnly = true;
            this.IQty.Width = 55;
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
            this.IDiscountBeforeTaxPer.Width = 60;
            // 
            // IDiscountBeforeTaxAmt
            // 
            this.IDiscountBeforeTaxAmt.HeaderText = "Disc Amt";
            this.IDiscountBeforeTaxAmt.Name = "IDiscountBeforeTaxAmt";
            this.IDiscountBeforeTaxAmt.ReadOnly = true;
            this.IDiscountBeforeTaxAmt.Width = 70;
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
            this.IDiscountAfterTaxPer.HeaderText = "A.T. Disc %";
            this.IDiscountAfterTaxPer.Name = "IDiscountAfterTaxPer";
            this.IDiscountAfterTaxPer.ReadOnly = true;
            this.IDiscountAfterTaxPer.Width = 60;
            // 
            // IDiscountAfterTaxAmt
            // 
            this.IDiscountAfterTaxAmt.HeaderText = "A.T. Disc Amt";
            this.IDiscountAfterTaxAmt.Name = "IDiscountAfterTaxAmt";
            this.IDiscountAfterTaxAmt.ReadOnly = true;
            this.IDiscountAfterTaxAmt.Width = 70;
            // 
            // IAmtIncludeTax
            // 
            this.IAmtIncludeTax.HeaderText = "Incl. Tax";
            this.IAmtIncludeTax.Name = "IAmtIncludeTax";
            this.IAmtIncludeTax.ReadOnly = true;
            this.IAmtIncludeTax.Width = 55;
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
            // IAmountPerQty
            // 
            this.IAmountPerQty.HeaderText = "Amount / Qty";
            this.IAmountPerQty.Name = "IAmountPerQty";
            this.IAmountPerQty.ReadOnly = true;
            this.IAmountPerQty.Visible = false;
            // 
            // INetAmountPerQty
            // 
            this.INetAmountPerQty.HeaderText = "Net Amount / Qty";
            this.INetAmountPerQty.Name = "INetAmountPerQty";
            this.INetAmountPerQty.ReadOnly = true;
            this.INetAmountPerQty.Visible = false;
            // 
            // IDiscountBeforeTaxAmtPerQty
            // 
            this.IDiscountBeforeTaxAmtPerQty.HeaderText = "Disc Amt / Qty";
            this.IDiscountBeforeTaxAmtPerQty.Name = "IDiscountBeforeTaxAmtPerQty";
            this.IDiscountBeforeTaxAmtPerQty.ReadOnly = true;
            this.IDiscountBeforeTaxAmtPerQty.Visible = false;
            // 
            // lblNotesRemark
            // 
            this.lblNotesRemark.AutoSize = true;
            this.lblNotesRemark.Location = new System.Drawing.Point(10, 445);
            this.lblNotesRemark.Name = "lblNotesRemark";
            this.lblNotesRemark.Size = new System.Drawing.Size(85, 13);
            this.lblNotesRemark.TabIndex = 27;
            this.lblNotesRemark.Text = "Notes / Remarks";
            // 
            // txtCustomerNotes
            // 
            this.txtCustomerNotes.Location = new System.Drawing.Point(10, 463);
            this.txtCustomerNotes.Name = "txtCustomerNotes";
            this.txtCustomerNotes.Size = new System.Drawing.Size(530, 70);
            this.txtCustomerNotes.TabIndex = 28;
            // 
            // LblTermsConditions
            // 
            this.LblTermsConditions.AutoSize = true;
            this.LblTermsConditions.Location = new System.Drawing.Point(10, 540);
            this.LblTermsConditions.Name = "LblTermsConditions";
            this.LblTermsConditions.Size = new System.Drawing.Size(111, 13);
            this.LblTermsConditions.TabIndex = 29;
            this.LblTermsConditions.Text = "Terms and Conditions";
            // 
            // txtTermsAndConditions
            // 
            this.txtTermsAndConditions.Location = new System.Drawing.Point(10, 558);
            this.txtTermsAndConditions.Name = "txtTermsAndConditions";
            this.txtTermsAndConditions.Size = new System.Drawing.Size(530, 70);
            this.txtTermsAndConditions.TabIndex = 30;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.label26.Location = new System.Drawing.Point(10, 638);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(110, 19);
            this.label26.TabIndex = 31;
            this.label26.Text = "Bill Amount :";
            // 
            // LblBillAmount
            // 
            this.LblBillAmount.AutoSize = true;
            this.LblBillAmount.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.LblBillAmount.Location = new System.Drawing.Point(130, 638);
            this.LblBillAmount.Name = "LblBillAmount";
            this.LblBillAmount.Size = new System.Drawing.Size(18, 19);
            this.LblBillAmount.TabIndex = 32;
            this.LblBillAmount.Text = "0";
            // 
            // DgvCalculationDetail
            // 
            this.DgvCalculationDetail.AllowUserToAddRows = false;
            this.DgvCalculationDetail.AllowUserToDeleteRows = false;
            this.DgvCalculationDetail.ColumnHeadersHeight = 24;
            this.DgvCalculationDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.DgvCalculationDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.LblName,
            this.LblPer,
            this.lblAmount,
            this.LblTaxCode});
            this.DgvCalculationDetail.Location = new System.Drawing.Point(560, 445);
            this.DgvCalculationDetail.Name = "DgvCalculationDetail";
            this.DgvCalculationDetail.RowHeadersVisible = false;
            this.DgvCalculationDetail.RowTemplate.Height = 22;
            this.DgvCalculationDetail.Size = new System.Drawing.Size(410, 93);
            this.DgvCalculationDetail.TabIndex = 33;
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
            this.LblName.Width = 236;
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
            this.lblAmount.Width = 110;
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
            this.BtnAddExtraLine.Location = new System.Drawing.Point(560, 538);
            this.BtnAddExtraLine.Name = "BtnAddExtraLine";
            this.BtnAddExtraLine.Size = new System.Drawing.Size(410, 26);
            this.BtnAddExtraLine.TabIndex = 34;
            this.BtnAddExtraLine.Click += new System.EventHandler(this.BtnAddExtraLine_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(0, 1);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(24, 24);
            this.button1.TabIndex = 0;
            this.button1.Text = "+";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(30, 6);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(74, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "Add extra line";
            this.label6.Click += new System.EventHandler(this.label6_Click);
            // 
            // PanelFotter
            // 
            this.PanelFotter.Controls.Add(this.ChkPrintAfterSave);
            this.PanelFotter.Controls.Add(this.panelControl2);
            this.PanelFotter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PanelFotter.Location = new System.Drawing.Point(0, 710);
            this.PanelFotter.Name = "PanelFotter";
            this.PanelFotter.Size = new System.Drawing.Size(1000, 50);
            this.PanelFotter.TabIndex = 2;
            // 
            // ChkPrintAfterSave
            // 
            this.ChkPrintAfterSave.AutoSize = true;
            this.ChkPrintAfterSave.Location = new System.Drawing.Point(10, 16);
            this.ChkPrintAfterSave.Name = "ChkPrintAfterSave";
            this.ChkPrintAfterSave.Size = new System.Drawing.Size(101, 17);
            this.ChkPrintAfterSave.TabIndex = 0;
            this.ChkPrintAfterSave.Text = "Print after save";
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.BtnSave);
            this.panelControl2.Controls.Add(this.BtnClear);
            this.panelControl2.Controls.Add(this.BtnClose);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControl2.Location = new System.Drawing.Point(700, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(300, 50);
            this.panelControl2.TabIndex = 1;
            // 
            // BtnSave
            // 
            this.BtnSave.Location = new System.Drawing.Point(10, 10);
            this.BtnSave.Name = "BtnSave";
            this.BtnSave.Size = new System.Drawing.Size(85, 30);
            this.BtnSave.TabIndex = 0;
            this.BtnSave.Text = "Save";
            this.BtnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // BtnClear
            // 
            this.BtnClear.Location = new System.Drawing.Point(105, 10);
            this.BtnClear.Name = "BtnClear";
            this.BtnClear.Size = new System.Drawing.Size(85, 30);
            this.BtnClear.TabIndex = 1;
            this.BtnClear.Text = "Clear";
            this.BtnClear.Visible = false;
            this.BtnClear.Click += new System.EventHandler(this.BtnClear_Click);
            // 
            // BtnClose
            // 
            this.BtnClose.Location = new System.Drawing.Point(200, 10);
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.Size = new System.Drawing.Size(85, 30);
            this.BtnClose.TabIndex = 2;
            this.BtnClose.Text = "Close";
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // EditValueChanged handlers are attached only here, after every initial text above is
            // set, since they recalculate from the texts of the other boxes.
            // 
            this.txtQuotationNo.EditValueChanged += new System.EventHandler(this.txtQuotationNo_EditValueChanged);
            this.txtDueDays.EditValueChanged += new System.EventHandler(this.txtDueDays_EditValueChanged);
            this.dtpDueDate.EditValueChanged += new System.EventHandler(this.dtpDueDate_EditValueChanged);
            this.sledCustomerName.EditValueChanged += new System.EventHandler(this.sledCustomerName_EditValueChanged);
            this.txtCustomerName.EditValueChanged += new System.EventHandler(this.txtCustomerName_EditValueChanged);
            this.sledItemName.EditValueChanged += new System.EventHandler(this.sledItemName_EditValueChanged);
            this.txtQty.EditValueChanged += new System.EventHandler(this.txtQty_EditValueChanged);
            this.txtRate.EditValueChanged += new System.EventHandler(this.txtRate_EditValueChanged);
            this.txtDiscountPerBeforetax.EditValueChanged += new System.EventHandler(this.txtDiscountPerBeforetax_EditValueChanged);
            this.txtDiscountAmtBeforetax.EditValueChanged += new System.EventHandler(this.txtDiscountAmtBeforetax_EditValueChanged);
            this.ledTaxName.EditValueChanged += new System.EventHandler(this.ledTaxName_EditValueChanged);
            this.txtDiscountPerAfterTax.EditValueChanged += new System.EventHandler(this.txtDiscountPerAfterTax_EditValueChanged);
            this.txtDiscountAmtAfterTax.EditValueChanged += new System.EventHandler(this.txtDiscountAmtAfterTax_EditValueChanged);
            this.txtItemDescription.EditValueChanged += new System.EventHandler(this.txtItemDescription_EditValueChanged);
            // 
            // SalesInvoice
            // 
            this.ClientSize = new System.Drawing.Size(1000, 760);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.PanelFotter);
            this.Controls.Add(this.panelHead);
            this.KeyPreview = true;
            this.Name = "SalesInvoice";
            this.Text = "Sales Invoice";
            this.Load += new System.EventHandler(this.SalesInvoice_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SalesInvoice_KeyDown);
            this.panelHead.ResumeLayout(false);
            this.panelHead.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.PnlCreditCustomer.ResumeLayout(false);
            this.PnlCreditCustomer.PerformLayout();
            this.PnlCashCustomer.ResumeLayout(false);
            this.PnlCashCustomer.PerformLayout();
            this.PnlAvailableBalance.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DgvReceiptAdvanceDetail)).EndInit();
            this.TabLayOut_ItemDetail.ResumeLayout(false);
            this.PopupItemDescription.ResumeLayout(false);
            this.PopupItemDescription.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvItemDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DgvCalculationDetail)).EndInit();
            this.BtnAddExtraLine.ResumeLayout(false);
            this.BtnAddExtraLine.PerformLayout();
            this.PanelFotter.ResumeLayout(false);
            this.PanelFotter.PerformLayout();
            this.panelControl2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
