/*
 * Edits the numbering fields of one existing SerialMst row, chosen by the book name in
 * mTransactionType. The caller sets that name before showing the form. Load finds the row, keeps
 * it tracked in mSerial and fills the four editors. Save checks the mode and starting number, then
 * copies the trimmed values back onto the same tracked row and writes them with SaveChanges. No
 * row is ever added here; a book that does not exist can only be viewed.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DortalixBillingDataModel;

namespace BriraVex
{
    /// <summary>
    /// Number settings of one book (the SerialMst row whose TransactionName is mTransactionType):
    /// number mode ("A" automatic, "M" manual), prefix, starting number and title. The entry forms'
    /// GetBillSeries builds the next number from these.
    /// </summary>
    public class SerialNumberUpdater : Form
    {
        #region Declarations
        /// <summary>
        /// Lives as long as the form, so mSerial stays tracked from Load to Save.
        /// </summary>
        DortalixDbEntities db = new DortalixDbEntities();
        /// <summary>
        /// Must be set before Load runs. It is compared exactly against TransactionName.
        /// </summary>
        public string mTransactionType = string.Empty;
        // The book being edited, tracked by db so SaveChanges writes its changes.
        SerialMst mSerial = null;
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components = null;
        private Label LblHead;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private ComboBoxEdit cmbNumberMode;
        private TextEdit txtPrefix;
        private TextEdit txtNumber;
        private TextEdit txtTitle;
        private SimpleButton BtnSave;
        private SimpleButton BtnClose;
        #endregion

        public SerialNumberUpdater()
        {
            InitializeComponent();
        }

        #region Form Event

        private void SerialNumberUpdater_Load(object sender, EventArgs e)
        {
            try
            {
                // The heading names the book even when no row is found, so the user can see which
                // book is missing.
                LblHead.Text = "Number Settings - " + mTransactionType;
                mSerial = db.SerialMsts.Where(c => c.TransactionName == mTransactionType).FirstOrDefault();
                if (mSerial == null)
                {
                    // No such book: there is nothing to save.
                    BtnSave.Enabled = false;
                    return;
                }
                // The stored mode is trimmed and upper-cased, so a stored "a " shows as "A", one
                // of the two combo items.
                cmbNumberMode.Text = Convert.ToString(mSerial.NumberMode).Trim().ToUpper();
                txtPrefix.Text = mSerial.Prefix;
                txtNumber.Text = mSerial.Number;
                txtTitle.Text = mSerial.CustomBookTitle;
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
            // The combo's text editor is hidden, so the user can only pick A or M. Empty text
            // therefore means no mode has been picked, for example when the stored mode was blank.
            if (cmbNumberMode.Text.Length == 0)
            {
                XtraMessageBox.Show("Kindly select number mode.!");
                cmbNumberMode.Focus();
                return;
            }
            // GetBillSeries converts the number with Convert.ToInt64, so only digits are taken.
            long lNumber;
            // TryParse rejects letters and anything beyond the long range; the sign check then
            // rejects values like "-5". The trimmed text, not lNumber, is what gets saved, so
            // "0012" passes and is stored as "0012" with its zeros.
            if (!long.TryParse(txtNumber.Text.Trim(), out lNumber) || lNumber < 0)
            {
                XtraMessageBox.Show("Kindly enter starting number in digits.!");
                txtNumber.Focus();
                return;
            }

            try
            {
                // These writes go only to the row Load found. The mode is stored exactly as
                // picked, so it is always "A" or "M".
                mSerial.NumberMode = cmbNumberMode.Text;
                mSerial.Prefix = txtPrefix.Text.Trim();
                mSerial.Number = txtNumber.Text.Trim();
                mSerial.CustomBookTitle = txtTitle.Text.Trim();
                db.SaveChanges();

                // Set only after SaveChanges succeeded, so the caller can reload the settings on
                // OK.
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
            this.cmbNumberMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtPrefix = new DevExpress.XtraEditors.TextEdit();
            this.txtNumber = new DevExpress.XtraEditors.TextEdit();
            this.txtTitle = new DevExpress.XtraEditors.TextEdit();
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
            this.LblHead.Text = "Number Settings";
            //
            // label1
            //
            this.label1.Location = new System.Drawing.Point(12, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.Text = "Number Mode";
            //
            // cmbNumberMode
            //
            this.cmbNumberMode.Location = new System.Drawing.Point(118, 45);
            this.cmbNumberMode.Name = "cmbNumberMode";
            this.cmbNumberMode.Properties.Items.AddRange(new object[] { "A", "M" });
            this.cmbNumberMode.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.cmbNumberMode.Size = new System.Drawing.Size(60, 21);
            this.cmbNumberMode.TabIndex = 0;
            //
            // label2
            //
            this.label2.Location = new System.Drawing.Point(184, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(188, 20);
            this.label2.Text = "A = Automatic, M = Manual";
            //
            // label3
            //
            this.label3.Location = new System.Drawing.Point(12, 76);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 20);
            this.label3.Text = "Prefix";
            //
            // txtPrefix
            //
            this.txtPrefix.Location = new System.Drawing.Point(118, 73);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Size = new System.Drawing.Size(100, 20);
            this.txtPrefix.TabIndex = 1;
            //
            // label4
            //
            this.label4.Location = new System.Drawing.Point(12, 104);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 20);
            this.label4.Text = "Starting Number";
            //
            // txtNumber
            //
            this.txtNumber.Location = new System.Drawing.Point(118, 101);
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Size = new System.Drawing.Size(100, 20);
            this.txtNumber.TabIndex = 2;
            //
            // label5
            //
            this.label5.Location = new System.Drawing.Point(12, 132);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 20);
            this.label5.Text = "Title";
            //
            // txtTitle
            //
            this.txtTitle.Location = new System.Drawing.Point(118, 129);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(254, 20);
            this.txtTitle.TabIndex = 3;
            //
            // BtnSave
            //
            this.BtnSave.Location = new System.Drawing.Point(216, 164);
            this.BtnSave.Name = "BtnSave";
            this.BtnSave.Size = new System.Drawing.Size(75, 25);
            this.BtnSave.TabIndex = 4;
            this.BtnSave.Text = "&Save";
            this.BtnSave.Click += new System.EventHandler(this.BtnSave_Click);
            //
            // BtnClose
            //
            this.BtnClose.Location = new System.Drawing.Point(297, 164);
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.Size = new System.Drawing.Size(75, 25);
            this.BtnClose.TabIndex = 5;
            this.BtnClose.Text = "&Close";
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            //
            // SerialNumberUpdater
            //
            this.ClientSize = new System.Drawing.Size(384, 201);
            this.Controls.Add(this.LblHead);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbNumberMode);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtPrefix);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtNumber);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.BtnSave);
            this.Controls.Add(this.BtnClose);
            this.CancelButton = this.BtnClose;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SerialNumberUpdater";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Number Settings";
            this.Load += new System.EventHandler(this.SerialNumberUpdater_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
