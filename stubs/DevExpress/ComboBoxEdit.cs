// Stand-in for DevExpress.XtraEditors.ComboBoxEdit (DevExpress WinForms, a commercial library that
// cannot be had here), built on the WinForms ComboBox. A stand-in, not the real DevExpress code.
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ComboBoxEdit : ComboBox
    {
        private readonly RepositoryItemComboBox mProperties;

        public ComboBoxEdit()
        {
            mProperties = new RepositoryItemComboBox(this);
        }

        public RepositoryItemComboBox Properties
        {
            get { return mProperties; }
        }
    }
}
