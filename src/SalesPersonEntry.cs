/*
 * Adds or edits one sales person row. The caller sets PkVal before showing the dialog. Load then
 * fetches that row into mSalesPerson and fills the two boxes. Save either updates the tracked row
 * or adds a new one, writes it with SaveChanges, and closes with DialogResult.OK so the caller can
 * tell a save from a plain close.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DortalixBillingDataModel;

namespace BriraVex
{
    /// <summary>
    /// Sales person dialog: a new sales person, or with PkVal set the sales person to edit.
    /// </summary>
    public class SalesPersonEntry : Form
    {
        #region Declarations
        /// <summary>
        /// One context for the form's whole life, so the row read in Load is still tracked when
        /// Save calls SaveChanges.
        /// </summary>
        DortalixDbEntities db = new DortalixDbEntities();
        /// <summary>
        /// Must be set before Load runs. A value of 0 or less, or an id with no matching row,
        /// leaves the form in new mode, and Save then adds a row.
        /// </summary>
        public int PkVal = 0;
        // The sales person being edited, tracked by db so SaveChanges writes its changes.
        SalesPersonMst mSalesPerson = null;
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components = null;
        private Label LblHead;
        private Label label1;
        private Label label2;
        private TextEdit txtSalesPersonName;
        private TextEdit txtContactNo;
        private SimpleButton BtnSave;
        private SimpleButton BtnClose;
        #endregion

        public SalesPersonEntry()
        {
            InitializeComponent();
        }

        #region Form Event

        private void SalesPersonEntry_Load(object sender, EventArgs e)
        {
            try
            {
                if (PkVal > 0)
                {
                    mSalesPerson = db.SalesPersonMsts.Where(c => c.SalesPersonId == PkVal).FirstOrDefault();
                    if (mSalesPerson != null)
                    {
                        LblHead.Text = "Edit Sales Person";
                        txtSalesPersonName.Text = mSalesPerson.SalesPersonName;
                        txtContactNo.Text = mSalesPerson.ContactNo;
                    }
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region Button Event

        private void BtnSave_Click(object sender, EventArgs e)
        {
            // The name is trimmed first, so a name made only of spaces counts as empty.
            if (txtSalesPersonName.Text.Trim().Length == 0)
            {
                XtraMessageBox.Show("Kindly enter sales person name.!");
                txtSalesPersonName.Focus();
                return;
            }

            try
            {
                // Null means new mode. Once the row is added here the field holds it, so a second
                // click after a failed SaveChanges updates the same pending row instead of adding
                // another.
                if (mSalesPerson == null)
                {
                    mSalesPerson = new SalesPersonMst();
                    db.SalesPersonMsts.AddObject(mSalesPerson);
                }
                mSalesPerson.SalesPersonName = txtSalesPersonName.Text.Trim();
                mSalesPerson.ContactNo = txtContactNo.Text.Trim();
                db.SaveChanges();

                // Reached only after SaveChanges succeeded. On an exception the message is shown
                // and the dialog stays open.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
            }
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            // Leaves without saving and without setting DialogResult. Esc does the same because
            // this button is the CancelButton.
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
            this.txtSalesPersonName = new DevExpress.XtraEditors.TextEdit();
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
            this.LblHead.Text = "New Sales Person";
            //
            // label1
            //
            this.label1.Location = new System.Drawing.Point(12, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 20);
            this.label1.Text = "Sales Person Name";
            //
            // txtSalesPersonName
            //
            this.txtSalesPersonName.Location = new System.Drawing.Point(128, 45);
            this.txtSalesPersonName.Name = "txtSalesPersonName";
            this.txtSalesPersonName.Size = new System.Drawing.Size(244, 20);
            this.txtSalesPersonName.TabIndex = 0;
            //
            // label2
            //
            this.label2.Location = new System.Drawing.Point(12, 76);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(110, 20);
            this.label2.Text = "Contact No";
            //
            // txtContactNo
            //
            this.txtContactNo.Location = new System.Drawing.Point(128, 73);
            this.txtContactNo.Name = "txtContactNo";
            this.txtContactNo.Size = new System.Drawing.Size(244, 20);
            this.txtContactNo.TabIndex = 1;
            //
            // BtnSave
            //
            this.BtnSave.Location = new System.Drawing.Point(216, 108);
            this.BtnSave.Name = "BtnSave";
            this.BtnSave.Size = new System.Drawing.Size(75, 25);
            this.BtnSave.TabIndex = 2;
            this.BtnSave.Text = "&Save";
            this.BtnSave.Click += new System.EventHandler(this.BtnSave_Click);
            //
            // BtnClose
            //
            this.BtnClose.Location = new System.Drawing.Point(297, 108);
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.Size = new System.Drawing.Size(75, 25);
            this.BtnClose.TabIndex = 3;
            this.BtnClose.Text = "&Close";
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            //
            // SalesPersonEntry
            //
            this.ClientSize = new System.Drawing.Size(384, 145);
            this.Controls.Add(this.LblHead);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtSalesPersonName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtContactNo);
            this.Controls.Add(this.BtnSave);
            this.Controls.Add(this.BtnClose);
            this.CancelButton = this.BtnClose;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SalesPersonEntry";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sales Person Entry";
            this.Load += new System.EventHandler(this.SalesPersonEntry_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
