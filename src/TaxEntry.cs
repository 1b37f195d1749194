/*
 * Creates one new tax, either plain or a group made of existing plain taxes. Load lists the plain
 * taxes in the check list and keeps the matching objects in mPlainTaxes at the same positions.
 * Save maps the ticked positions back through that list and inserts the TaxesMst row. For a group
 * it then saves a second time, to point MainTaxId at the new TaxId and to add the TaxesGroupDetail
 * rows. Each handler opens its own context; Save reads only TaxId and TaxPer from the listed
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DortalixBillingDataModel;

namespace BriraVex
{
    /// <summary>
    /// New tax dialog. With no member ticked the tax is a plain tax at the typed percent. With
    /// members ticked it is a tax group: its MainTaxId is its own TaxId and TaxesGroupDetail holds
    /// one row per member tax, which the bill calculation applies one by one.
    /// </summary>
    public class TaxEntry : Form
    {
        #region Declarations
        // The plain taxes shown in chklstGroupTaxes, in the same order.
        List<TaxesMst> mPlainTaxes = new List<TaxesMst>();
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components = null;
        private Label LblHead;
        private Label label1;
        private Label label2;
        private Label label3;
        private TextEdit txtTaxName;
        private TextEdit txtTaxPer;
        private CheckedListBox chklstGroupTaxes;
        private SimpleButton BtnSave;
        private SimpleButton BtnClose;
        #endregion

        public TaxEntry()
        {
            InitializeComponent();
        }

        #region Form Event

        private void TaxEntry_Load(object sender, EventArgs e)
        {
            try
            {
                // A context used only for this read; Save opens a separate one.
                DortalixDbEntities db = new DortalixDbEntities();
                // Plain taxes are those with MainTaxId null or 0. A group's MainTaxId equals its
                // own TaxId, so groups are left out and cannot be ticked as members of another
                // group. Ordering by TaxId fixes the list order.
                mPlainTaxes = db.TaxesMsts.Where(c => c.MainTaxId == null || c.MainTaxId == 0).OrderBy(c => c.TaxId).ToList();
                chklstGroupTaxes.Items.Clear();
                // For example, a tax with TaxPer 5 shows as its name followed by "(5%)"; a null
                // TaxPer shows as 0%.
                foreach (TaxesMst ldTax in mPlainTaxes)
                    chklstGroupTaxes.Items.Add(ldTax.TaxName + " (" + Convert.ToDecimal(ldTax.TaxPer) + "%)");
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
            if (txtTaxName.Text.Trim().Length == 0)
            {
                XtraMessageBox.Show("Kindly enter tax name.!");
                txtTaxName.Focus();
                return;
            }

            try
            {
                List<TaxesMst> lMembers = new List<TaxesMst>();
                // Position i in the check list is position i in mPlainTaxes because Load filled
                // both in the same loop. If Load failed, both are empty and the new tax is plain.
                for (int i = 0; i < chklstGroupTaxes.Items.Count; i++)
                {
                    if (chklstGroupTaxes.GetItemChecked(i))
                        lMembers.Add(mPlainTaxes[i]);
                }

                DortalixDbEntities db = new DortalixDbEntities();
                TaxesMst lTax = new TaxesMst();
                lTax.TaxName = txtTaxName.Text.Trim();
                // Starting at 0 keeps the tax plain, so it appears in later lists, unless the
                // group branch below changes it.
                lTax.MainTaxId = 0;
                // The percent box is read only when nothing is ticked; for a group whatever was
                // typed there is ignored. For example, two ticked members at 2.5 each give the
                // group 5.
                if (lMembers.Count == 0)
                {
                    // An empty percent is saved as 0; text that is not a number is refused by
                    // Convert and its message shown.
                    lTax.TaxPer = txtTaxPer.Text.Trim().Length > 0 ? Convert.ToDecimal(txtTaxPer.Text.Trim()) : 0;
                }
                else
                {
                    // A group's own percent is the sum of its members, which is what a price
                    // including this tax is divided by.
                    lTax.TaxPer = lMembers.Sum(c => Convert.ToDecimal(c.TaxPer));
                }
                db.TaxesMsts.AddObject(lTax);
                // This first save inserts the tax row. For a plain tax it is the only write.
                db.SaveChanges();

                if (lMembers.Count > 0)
                {
                    // The new TaxId is known only after the first save; a group points at itself.
                    lTax.MainTaxId = lTax.TaxId;
                    // Members are numbered 1, 2, 3… in list order, which is TaxId order.
                    int lSrNo = 1;
                    foreach (TaxesMst ldMember in lMembers)
                    {
                        TaxesGroupDetail lDetail = new TaxesGroupDetail();
                        lDetail.MainTaxId = lTax.TaxId;
                        lDetail.ReferenceTaxId = ldMember.TaxId;
                        lDetail.SrNo = lSrNo++;
                        db.TaxesGroupDetails.AddObject(lDetail);
                    }
                    // Writes the new MainTaxId and all the detail rows in one call.
                    db.SaveChanges();
                }

                // Reached only after every save succeeded. On an exception the message is shown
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
            // Leaves without saving. Esc does the same because this button is the CancelButton.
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
            this.txtTaxName = new DevExpress.XtraEditors.TextEdit();
            this.txtTaxPer = new DevExpress.XtraEditors.TextEdit();
            this.chklstGroupTaxes = new System.Windows.Forms.CheckedListBox();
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
            this.LblHead.Text = "New Tax Entry";
            //
            // label1
            //
            this.label1.Location = new System.Drawing.Point(12, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.Text = "Tax Name";
            //
            // txtTaxName
            //
            this.txtTaxName.Location = new System.Drawing.Point(118, 45);
            this.txtTaxName.Name = "txtTaxName";
            this.txtTaxName.Size = new System.Drawing.Size(254, 20);
            this.txtTaxName.TabIndex = 0;
            //
            // label2
            //
            this.label2.Location = new System.Drawing.Point(12, 76);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 20);
            this.label2.Text = "Tax %";
            //
            // txtTaxPer
            //
            this.txtTaxPer.Location = new System.Drawing.Point(118, 73);
            this.txtTaxPer.Name = "txtTaxPer";
            this.txtTaxPer.Size = new System.Drawing.Size(100, 20);
            this.txtTaxPer.TabIndex = 1;
            //
            // label3
            //
            this.label3.Location = new System.Drawing.Point(12, 104);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(360, 20);
            this.label3.Text = "Group of taxes (tick the taxes this tax is made of)";
            //
            // chklstGroupTaxes
            //
            this.chklstGroupTaxes.CheckOnClick = true;
            this.chklstGroupTaxes.Location = new System.Drawing.Point(12, 127);
            this.chklstGroupTaxes.Name = "chklstGroupTaxes";
            this.chklstGroupTaxes.Size = new System.Drawing.Size(360, 94);
            this.chklstGroupTaxes.TabIndex = 2;
            //
            // BtnSave
            //
            this.BtnSave.Location = new System.Drawing.Point(216, 232);
            this.BtnSave.Name = "BtnSave";
            this.BtnSave.Size = new System.Drawing.Size(75, 25);
            this.BtnSave.TabIndex = 3;
            this.BtnSave.Text = "&Save";
            this.BtnSave.Click += new System.EventHandler(this.BtnSave_Click);
            //
            // BtnClose
            //
            this.BtnClose.Location = new System.Drawing.Point(297, 232);
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.Size = new System.Drawing.Size(75, 25);
            this.BtnClose.TabIndex = 4;
            this.BtnClose.Text = "&Close";
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            //
            // TaxEntry
            //
            this.ClientSize = new System.Drawing.Size(384, 269);
            this.Controls.Add(this.LblHead);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtTaxName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtTaxPer);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.chklstGroupTaxes);
            this.Controls.Add(this.BtnSave);
            this.Controls.Add(this.BtnClose);
            this.CancelButton = this.BtnClose;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TaxEntry";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Tax Entry";
            this.Load += new System.EventHandler(this.TaxEntry_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
