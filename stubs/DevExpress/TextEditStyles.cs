// Stand-in for DevExpress.XtraEditors.Controls.TextEditStyles (DevExpress WinForms, a commercial
// library that cannot be had here). A stand-in, not the real DevExpress code.
namespace DevExpress.XtraEditors.Controls
{
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
}
