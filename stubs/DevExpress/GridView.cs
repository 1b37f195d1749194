// Stand-in for DevExpress.XtraGrid.Views.Grid.GridView (DevExpress WinForms, a commercial library
// that cannot be had here), only as the view of a SearchLookUpEdit's drop-down list. A stand-in,
// not the real DevExpress code.
namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView
    {
        /// <summary>The text typed to filter the drop-down rows.</summary>
        public string FindFilterText { get; set; }

        /// <summary>True only while the user moves through the rows of the open list.</summary>
        public bool IsFocusedView { get; internal set; }

        public GridView()
        {
            FindFilterText = "";
        }
    }
}
