// Stand-ins for DevExpress.XtraEditors TextEdit and MemoEdit (DevExpress WinForms, a commercial
// library that cannot be had here), built on the WinForms TextBox. Stand-ins, not the real
// DevExpress code.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class TextEdit : TextBox
    {
        private readonly RepositoryItemTextEdit mProperties = new RepositoryItemTextEdit();

        /// <summary>Raised whenever the text changes, by code or by typing.</summary>
        public event EventHandler EditValueChanged;

        public RepositoryItemTextEdit Properties
        {
            get { return mProperties; }
        }

        /// <summary>The text; setting null gives "".</summary>
        public object EditValue
        {
            get { return Text; }
            set { Text = value == null ? "" : value.ToString(); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (EditValueChanged != null)
                EditValueChanged(this, e);
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
        }
    }
}
