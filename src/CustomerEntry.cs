/*
 * Checks that a customer name was typed, inserts one CustomerMst row through a new
 * DortalixDbEntities context, and closes with DialogResult.OK only after SaveChanges succeeds. Any
 * other close leaves the result unset, which a modal dialog reports as Cancel, so callers can act
 * on OK alone.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DortalixBillingDataModel;

namespace BriraVex
{
    /// <summary>
    /// New customer dialog, opened from the entry forms (button, F12, or an unknown name typed in
    /// the customer lookup, which comes in through txtCustomerName).
    /// </summary>
    public class CustomerEntry : Form
    {
        #region Controls
        private System.ComponentModel.IContainer components = null;
        private Label LblHead;
        private Label label1;
        private Label label2;
        private Label label3;
        /// <summary>
        /// Public so a caller can fill in the name before showing the dialog.
        /// </summary>
        public TextEdit txtCustomerName;
        private MemoEdit txtAddress;
        private TextEdit txtContactNo;
        private SimpleButton BtnSave;
        private SimpleButton BtnClose;
        #endregion

        public CustomerEntry()
        {
            InitializeComponent();
        }

        #region Button Event

        private void BtnSave_Click(object sender, EventArgs e)
        {
            // A name of spaces alone counts as empty; nothing is saved and the dialog stays open.
            if (txtCustomerName.Text.Trim().Length == 0)
            {
                XtraMessageBox.Show("Kindly enter customer name.!");
                txtCustomerName.Focus();
                return;
            }

            try
            {
                DortalixDbEntities db = new DortalixDbEntities();
                CustomerMst lCustomer = new CustomerMst();
                // All three values are trimmed, so an empty address or contact is stored as an
                // empty string.
                lCustomer.CustomerName = txtCustomerName.Text.Trim();
                lCustomer.Address = txtAddress.Text.Trim();
                lCustomer.ContactNo = txtContactNo.Text.Trim();
                db.CustomerMsts.AddObject(lCustomer);
                db.SaveChanges();

                // Set before Close so ShowDialog returns OK.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // On a failed save the dialog stays open with the typed values kept, so the user
                // can correct them and retry.
                XtraMessageBox.Show(ex.Message);
            }
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.LblHead = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtCustomerName = new DevExpress.XtraEditors.TextEdit();
            this.txtAddress = new DevExpress.XtraEditors.MemoEdit();
            this.txtContactNo = new DevExpress.XtraEditors.TextEdit();
            this.BtnSave = new DevExpress.XtraEditors.SimpleButton();
            this.BtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            //
            // LblHead
            //
            this.LblHead.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.LblHead.Location = new System.Drawing.Point(12, 9);
            this.LblHead.Name = "LblHead";
            this.LblHead.Size = new System.Drawing.Size(360, 24);
            this.LblHead.Text = "New Customer Entry";
            //
            // label1
            //
            this.label1.Location = new System.Drawing.Point(12, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.Text = "Customer Name";
            //
            // txtCustomerName
            //
            this.txtCustomerName.Location = new System.Drawing.Point(118, 45);
            this.txtCustomerName.Name = "txtCustomerName";
            this.txtCustomerName.Size = new System.Drawing.Size(254, 20);
            this.txtCustomerName.TabIndex = 0;
            //
            // label2
            //
            this.label2.Location = new System.Drawing.Point(12, 76);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 20);
            this.label2.Text = "Address";
            //
            // txtAddress
            //
            this.txtAddress.Location = new System.Drawing.Point(118, 73);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(254, 60);
            this.txtAddress.TabIndex = 1;
            //
            // label3
            //
            this.label3.Location = new System.Drawing.Point(12, 144);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 20);
            this.label3.Text = "Contact No";
            //
            // txtContactNo
            //
            this.txtContactNo.Location = new System.Drawing.Point(118, 141);
            this.txtContactNo.Name = "txtContactNo";
            this.txtContactNo.Size = new System.Drawing.Size(254, 20);
            this.txtContactNo.TabIndex = 2;
            //
            // BtnSave
            //
            this.BtnSave.Location = new System.Drawing.Point(216, 176);
            this.BtnSave.Name = "BtnSave";
            this.BtnSave.Size = new System.Drawing.Size(75, 25);
            this.BtnSave.TabIndex = 3;
            this.BtnSave.Text = "&Save";
            this.BtnSave.Click += new System.EventHandler(this.BtnSave_Click);
            //
            // BtnClose
            //
            this.BtnClose.Location = new System.Drawing.Point(297, 176);
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.Size = new System.Drawing.Size(75, 25);
            this.BtnClose.TabIndex = 4;
            this.BtnClose.Text = "&Close";
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            //
            // CustomerEntry
            //
            this.ClientSize = new System.Drawing.Size(384, 213);
            this.Controls.Add(this.LblHead);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtCustomerName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtContactNo);
            this.Controls.Add(this.BtnSave);
            this.Controls.Add(this.BtnClose);
            this.CancelButton = this.BtnClose;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomerEntry";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Customer Entry";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
