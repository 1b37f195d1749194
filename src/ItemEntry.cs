/*
 * Fills the tax lookup on load. On Save it checks the item name, converts the price, inserts one
 * ItemMst row through a new DortalixDbEntities context and closes with DialogResult.OK once
 * SaveChanges succeeds. Any failure shows its message and keeps the dialog open with the entered
 * values.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DortalixBillingDataModel;

namespace BriraVex
{
    /// <summary>
    /// New item dialog: name, price, unit, tax, description and whether the price includes tax.
    /// </summary>
    public class ItemEntry : Form
    {
        #region Controls
        private System.ComponentModel.IContainer components = null;
        private Label LblHead;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private TextEdit txtItemName;
        private TextEdit txtPrice;
        private TextEdit txtUnit;
        private LookUpEdit ledTax;
        private MemoEdit txtItemDescription;
        private CheckEdit ChkPriceIncludeTax;
        private SimpleButton BtnSave;
        private SimpleButton BtnClose;
        #endregion

        public ItemEntry()
        {
            InitializeComponent();
        }

        #region Form Event

        private void ItemEntry_Load(object sender, EventArgs e)
        {
            try
            {
                // If filling fails, the dialog still opens with an empty tax list, and an item can
                // still be saved with no tax.
                new CommonFunction().FunFillLookUpEditFromTaxMstEntityObject(ledTax);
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
            // A name of spaces alone counts as empty, and nothing is saved.
            if (txtItemName.Text.Trim().Length == 0)
            {
                XtraMessageBox.Show("Kindly enter item name.!");
                txtItemName.Focus();
                return;
            }

            try
            {
                // An empty price is saved as 0; text that is not a number is refused by
                // Convert and its message shown.
                decimal ldPrice = txtPrice.Text.Trim().Length > 0 ? Convert.ToDecimal(txtPrice.Text.Trim()) : 0;

                DortalixDbEntities db = new DortalixDbEntities();
                ItemMst lItem = new ItemMst();
                lItem.ItemName = txtItemName.Text.Trim();
                // Convert.ToDecimal reads the text in the current culture, so the decimal
                // separator it accepts depends on the user's locale.
                lItem.Price = ldPrice;
                lItem.Unit = txtUnit.Text.Trim();
                // With no selection, EditValue is null and TaxId is saved as null; otherwise the
                // lookup's value must convert to an int.
                lItem.TaxId = ledTax.EditValue == null ? (int?)null : Convert.ToInt32(ledTax.EditValue);
                lItem.ItemDescription = txtItemDescription.Text.Trim();
                // The entry forms check the box only for "1".
                lItem.PriceIncludeTax = ChkPriceIncludeTax.Checked ? "1" : "0";
                db.ItemMsts.AddObject(lItem);
                db.SaveChanges();

                // Set before Close so the caller sees OK only after a successful save.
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
            // Leaves DialogResult unset, which ShowDialog reports as Cancel.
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
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtItemName = new DevExpress.XtraEditors.TextEdit();
            this.txtPrice = new DevExpress.XtraEditors.TextEdit();
            this.txtUnit = new DevExpress.XtraEditors.TextEdit();
            this.ledTax = new DevExpress.XtraEditors.LookUpEdit();
            this.txtItemDescription = new DevExpress.XtraEditors.MemoEdit();
            this.ChkPriceIncludeTax = new DevExpress.XtraEditors.CheckEdit();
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
            this.LblHead.Text = "New Item Entry";
            //
            // label1
            //
            this.label1.Location = new System.Drawing.Point(12, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.Text = "Item Name";
            //
            // txtItemName
            //
            this.txtItemName.Location = new System.Drawing.Point(118, 45);
            this.txtItemName.Name = "txtItemName";
            this.txtItemName.Size = new System.Drawing.Size(254, 20);
            this.txtItemName.TabIndex = 0;
            //
            // label2
            //
            this.label2.Location = new System.Drawing.Point(12, 76);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 20);
            this.label2.Text = "Price";
            //
            // txtPrice
            //
            this.txtPrice.Location = new System.Drawing.Point(118, 73);
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Size = new System.Drawing.Size(100, 20);
            this.txtPrice.TabIndex = 1;
            //
            // label3
            //
            this.label3.Location = new System.Drawing.Point(12, 104);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 20);
            this.label3.Text = "Unit";
            //
            // txtUnit
            //
            this.txtUnit.Location = new System.Drawing.Point(118, 101);
            this.txtUnit.Name = "txtUnit";
            this.txtUnit.Size = new System.Drawing.Size(100, 20);
            this.txtUnit.TabIndex = 2;
            //
            // label4
            //
            this.label4.Location = new System.Drawing.Point(12, 132);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 20);
            this.label4.Text = "Tax";
            //
            // ledTax
            //
            this.ledTax.Location = new System.Drawing.Point(118, 129);
            this.ledTax.Name = "ledTax";
            this.ledTax.Properties.NullText = "Select Tax";
            this.ledTax.Size = new System.Drawing.Size(160, 21);
            this.ledTax.TabIndex = 3;
            //
            // ChkPriceIncludeTax
            //
            this.ChkPriceIncludeTax.Location = new System.Drawing.Point(118, 157);
            this.ChkPriceIncludeTax.Name = "ChkPriceIncludeTax";
            this.ChkPriceIncludeTax.Size = new System.Drawing.Size(200, 20);
            this.ChkPriceIncludeTax.TabIndex = 4;
            this.ChkPriceIncludeTax.Text = "Price includes tax";
            //
            // label5
            //
            this.label5.Location = new System.Drawing.Point(12, 188);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 20);
            this.label5.Text = "Description";
            //
            // txtItemDescription
            //
            this.txtItemDescription.Location = new System.Drawing.Point(118, 185);
            this.txtItemDescription.Name = "txtItemDescription";
            this.txtItemDescription.Size = new System.Drawing.Size(254, 60);
            this.txtItemDescription.TabIndex = 5;
            //
            // BtnSave
            //
            this.BtnSave.Location = new System.Drawing.Point(216, 256);
            this.BtnSave.Name = "BtnSave";
            this.BtnSave.Size = new System.Drawing.Size(75, 25);
            this.BtnSave.TabIndex = 6;
            this.BtnSave.Text = "&Save";
            this.BtnSave.Click += new System.EventHandler(this.BtnSave_Click);
            //
            // BtnClose
            //
            this.BtnClose.Location = new System.Drawing.Point(297, 256);
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.Size = new System.Drawing.Size(75, 25);
            this.BtnClose.TabIndex = 7;
            this.BtnClose.Text = "&Close";
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            //
            // ItemEntry
            //
            this.ClientSize = new System.Drawing.Size(384, 293);
            this.Controls.Add(this.LblHead);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtItemName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtPrice);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtUnit);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.ledTax);
            this.Controls.Add(this.ChkPriceIncludeTax);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtItemDescription);
            this.Controls.Add(this.BtnSave);
            this.Controls.Add(this.BtnClose);
            this.CancelButton = this.BtnClose;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ItemEntry";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Item Entry";
            this.Load += new System.EventHandler(this.ItemEntry_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
