// Stand-ins for the DevExpress.XtraEditors.Repository items (DevExpress WinForms, a commercial
// library that cannot be had here): the Properties objects of the editor stand-ins. Stand-ins, not
// the real DevExpress code.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTextEdit
    {
    }

    public class RepositoryItemDateEdit
    {
    }

    public class RepositoryItemComboBox
    {
        private readonly ComboBoxEdit mOwner;
        private TextEditStyles mTextEditStyle;

        internal RepositoryItemComboBox(ComboBoxEdit pOwner)
        {
            mOwner = pOwner;
        }

        /// <summary>The combo's own items.</summary>
        public ComboBox.ObjectCollection Items
        {
            get { return mOwner.Items; }
        }

        /// <summary>Standard lets the user type; the other styles make the combo pick-only.</summary>
        public TextEditStyles TextEditStyle
        {
            get { return mTextEditStyle; }
            set
            {
                mTextEditStyle = value;
                mOwner.DropDownStyle = value == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            }
        }
    }

    public class RepositoryItemLookUpEdit
    {
        private object mDataSource;
        internal LookUpEdit mOwner;

        public RepositoryItemLookUpEdit()
        {
            NullText = "";
        }

        /// <summary>A DataTable or a list of objects; assigning it reloads the rows.</summary>
        public object DataSource
        {
            get { return mDataSource; }
            set
            {
                mDataSource = value;
                if (mOwner != null)
                    mOwner.LoadRows();
            }
        }

        public string ValueMember { get; set; }

        public string DisplayMember { get; set; }

        /// <summary>The editor's Text while no row is chosen.</summary>
        public string NullText { get; set; }
    }

    public class RepositoryItemSearchLookUpEdit : RepositoryItemLookUpEdit
    {
        /// <summary>Raised when the drop-down closes (also when focus leaves while it is open or
        /// while filter text is typed), before the editor's Leave event.</summary>
        public event CancelEventHandler QueryCloseUp;

        public RepositoryItemSearchLookUpEdit()
        {
            View = new GridView();
        }

        public GridView View { get; set; }

        public string NullValuePrompt { get; set; }

        public bool NullValuePromptShowForEmptyValue { get; set; }

        internal void RaiseQueryCloseUp(object sender)
        {
            if (QueryCloseUp != null)
                QueryCloseUp(sender, new CancelEventArgs());
        }
    }
}
