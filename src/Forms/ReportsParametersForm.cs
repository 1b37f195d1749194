/*
 * Load turns each listed parameter into a labelled input, stacking rows 30 pixels apart and sizing
 * the dialog to fit. OK writes every input to ReportParameter on the shared
 * CommonFunction.CommanSqlCeConnection. It then rewrites the query so each parameter becomes a
 * subquery that reads the stored value when the report runs. Callers set mParameterslist, and
 * optionally mQuerystring and mConditionsString, before showing the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace BriraVex.Forms
{
    /// <summary>
    /// Asks for the values of a report's parameters (mParameterslist, comma-separated): @Date_X a
    /// date (stored as its day, yyyy-MM-dd, while the program stores dates with a time: conditions
    /// compare date(column) with it, so a From..To range takes both whole days), @Lkp_X one of the
    /// values of column X of tblInvoiceMaster, others text. OK stores the
    /// values in ReportParameter and, for a query report, leaves in CommonReports.lStrQuery the query
    /// with its conditions, each parameter read back from ReportParameter.
    /// </summary>
    public partial class ReportsParametersForm : Form
    {
        #region Declarations
        /// <summary>
        /// GetParameters drops blank entries and surrounding spaces; a name listed twice gets two
        /// inputs that write the same row.
        /// </summary>
        public string mParameterslist = string.Empty;
        /// <summary>
        /// Joined to mConditionsString with a space; if left empty, CommonReports.lStrQuery is not
        /// changed.
        /// </summary>
        public string mQuerystring = string.Empty;
        public string mConditionsString = string.Empty;
        public string mPivotScript = string.Empty;
        public string mIsPivot = string.Empty;
        // One input per listed parameter, its Tag the parameter name.
        List<Control> mInputs = new List<Control>();
        #endregion
        #region Controls
        private SimpleButton BtnOk;
        private SimpleButton BtnCancel;
        #endregion

        public ReportsParametersForm()
        {
            InitializeComponent();
        }

        private void ReportsParametersForm_Load(object sender, EventArgs e)
        {
            // Worked layout: three parameters give rows at 12, 42 and 72, lTop ends at 102, the
            // buttons sit at 112 and the client height is 147.
            int lTop = 12;
            foreach (string lStrParameter in GetParameters())
            {
                Control ldInput;
                // The prefix test is case-sensitive, and any name without either prefix gets a
                // plain text input.
                if (lStrParameter.StartsWith("@Date_"))
                {
                    ldInput = new DateEdit();
                }
                else if (lStrParameter.StartsWith("@Lkp_"))
                {
                    ComboBoxEdit ldCombo = new ComboBoxEdit();
                    // Hiding the text editor limits entry to the listed values.
                    ldCombo.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
                    // The text after the prefix is the column name, so "@Lkp_ReceiveStatus" lists
                    // the values of column ReceiveStatus.
                    ldCombo.Properties.Items.AddRange(GetLookupValues(lStrParameter.Substring("@Lkp_".Length)));
                    ldInput = ldCombo;
                }
                else
                {
                    ldInput = new TextEdit();
                }
                Label ldLabel = new Label();
                ldLabel.AutoSize = true;
                ldLabel.Location = new System.Drawing.Point(12, lTop + 3);
                // "@Date_From" gives "From". A name with no underscore gives IndexOf -1, so the
                // label is the whole name with its @ trimmed: "@Customer" gives "Customer".
                ldLabel.Text = lStrParameter.Substring(lStrParameter.IndexOf('_') + 1).TrimStart('@');
                ldInput.Location = new System.Drawing.Point(130, lTop);
                ldInput.Size = new System.Drawing.Size(200, 20);
                // This full name, @ included, is what OK stores as ReportParameter.Name and what
                // the query rewrite matches.
                ldInput.Tag = lStrParameter;
                ldInput.TabIndex = mInputs.Count;
                Controls.Add(ldLabel);
                Controls.Add(ldInput);
                mInputs.Add(ldInput);
                lTop += 30;
            }
            BtnOk.Location = new System.Drawing.Point(174, lTop + 10);
            BtnCancel.Location = new System.Drawing.Point(255, lTop + 10);
            BtnOk.TabIndex = mInputs.Count;
            BtnCancel.TabIndex = mInputs.Count + 1;
            ClientSize = new System.Drawing.Size(345, lTop + 45);
        }

        private string[] GetParameters()
        {
            return (mParameterslist ?? string.Empty).Split(',').Select(p => p.Trim()).Where(p => p.Length > 0).ToArray();
        }

        /// <summary>The distinct non-null values of a column of tblInvoiceMaster.</summary>
        private object[] GetLookupValues(string pColumn)
        {
            // Fill opens a closed connection and closes it again, so this needs no open
            // connection.
            DataTable ldtbl = new DataTable();
            using (SqlCeCommand cmd = new SqlCeCommand("SELECT DISTINCT [" + pColumn + "] FROM tblInvoiceMaster WHERE [" + pColumn + "] IS NOT NULL ORDER BY 1", CommonFunction.CommanSqlCeConnection))
            using (SqlCeDataAdapter da = new SqlCeDataAdapter(cmd))
                da.Fill(ldtbl);
            return ldtbl.Rows.Cast<DataRow>().Select(r => (object)Convert.ToString(r[0])).ToArray();
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            SqlCeConnection lConnection = CommonFunction.CommanSqlCeConnection;
            // Opens only a connection found not open, and the finally closes only that one, so a
            // connection the caller holds open stays open.
            bool lOpened = lConnection.State != ConnectionState.Open;
            if (lOpened)
                lConnection.Open();
            try
            {
                foreach (Control ldInput in mInputs)
                {
                    // The invariant culture keeps digits and separators independent of the user's
                    // locale; other inputs give their text untrimmed.
                    string lStrValue = ldInput is DateEdit
                        ? ((DateEdit)ldInput).DateTime.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
                        : ldInput.Text;
                    using (SqlCeCommand cmd = new SqlCeCommand("INSERT OR REPLACE INTO ReportParameter (Name, Value) VALUES (@Name, @Value)", lConnection))
                    {
                        cmd.Parameters.AddWithValue("@Name", (string)ldInput.Tag);
                        cmd.Parameters.AddWithValue("@Value", lStrValue);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            finally
            {
                if (lOpened)
                    lConnection.Close();
            }

            // Runs after all values are stored; the rewritten query reads them from
            // ReportParameter when it is executed, not now.
            if (!string.IsNullOrEmpty(mQuerystring))
                CommonReports.lStrQuery = ReadParametersFromTable(mQuerystring + " " + mConditionsString);

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Replaces each listed parameter name in the SQL by a read of its stored value, in one pass,
        /// longest names first, so a name that starts another is not replaced inside it.
        /// </summary>
        private string ReadParametersFromTable(string pStrSql)
        {
            // For example, "@Date_From" becomes (SELECT Value FROM ReportParameter WHERE Name =
            // '@Date_From'). Matching has no word boundary, so a listed name also matches at the
            // start of a longer unlisted word.
            string[] lParameters = GetParameters().OrderByDescending(p => p.Length).ToArray();
            // Without this check, joining no names gives an empty pattern, which matches at every
            // position of the SQL.
            if (lParameters.Length == 0)
                return pStrSql;
            string lStrPattern = string.Join("|", lParameters.Select(p => Regex.Escape(p)));
            // Quotes in a name are doubled so it stays one SQL string literal.
            return Regex.Replace(pStrSql, lStrPattern, m => "(SELECT Value FROM ReportParameter WHERE Name = '" + m.Value.Replace("'", "''") + "')");
        }

        private void InitializeComponent()
        {
            this.BtnOk = new DevExpress.XtraEditors.SimpleButton();
            this.BtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // BtnOk
            // 
            this.BtnOk.Name = "BtnOk";
            this.BtnOk.Size = new System.Drawing.Size(75, 25);
            this.BtnOk.Text = "OK";
            this.BtnOk.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // BtnCancel
            // 
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(75, 25);
            this.BtnCancel.Text = "Cancel";
            // 
            // ReportsParametersForm
            // 
            this.AcceptButton = this.BtnOk;
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size(345, 80);
            this.Controls.Add(this.BtnOk);
            this.Controls.Add(this.BtnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReportsParametersForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Report Parameters";
            this.Load += new System.EventHandler(this.ReportsParametersForm_Load);
            this.ResumeLayout(false);
        }
    }
}
