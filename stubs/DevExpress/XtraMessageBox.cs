// Stand-in for DevExpress.XtraEditors.XtraMessageBox (DevExpress WinForms, a commercial library that
// cannot be had here): shows the ordinary WinForms MessageBox. A stand-in, not the real DevExpress code.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(text, caption, buttons);
        }
    }
}
