// Stand-in for DevExpress.XtraEditors.SearchLookUpEdit (DevExpress WinForms, a commercial library
// that cannot be had here), built on a WinForms ComboBox the user can type into: the typed text
// filters the drop-down rows. A stand-in, not the real DevExpress code.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class SearchLookUpEdit : LookUpEdit
    {
        // The list was opened or filter text typed since QueryCloseUp was last raised.
        private bool mCloseUpPending;

        public SearchLookUpEdit()
            : base(new RepositoryItemSearchLookUpEdit())
        {
            DropDownStyle = ComboBoxStyle.DropDown;
        }

        public new RepositoryItemSearchLookUpEdit Properties
        {
            get { return (RepositoryItemSearchLookUpEdit)base.Properties; }
        }

        public void ClosePopup()
        {
            DroppedDown = false;
            RaiseQueryCloseUp();
        }

        #region Filter

        /// <summary>Rows whose display text contains the find text (any case) are shown.</summary>
        internal override bool IsShown(object pRow)
        {
            string lFilter = Properties.View.FindFilterText;
            return string.IsNullOrEmpty(lFilter) || GetDisplayText(pRow).IndexOf(lFilter, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>A choice made from code drops the filter; the box shows the row, or nothing.</summary>
        internal override void ShowChosenRow()
        {
            Properties.View.FindFilterText = "";
            FillItems();
            if (mSelectedRow == null)
            {
                mUpdating = true;
                BoxText = "";
                mUpdating = false;
            }
        }

        /// <summary>Typed text becomes the find text, clears the choice and opens the filtered list.</summary>
        private void FilterByTypedText()
        {
            object lOldRow = mSelectedRow;
            Properties.View.FindFilterText = BoxText;
            Properties.View.IsFocusedView = false;
            mCloseUpPending = true;
            mSelectedRow = null;
            FillItems();
            if (Focused && !DroppedDown)
                DroppedDown = true;
            if (lOldRow != null)
                OnEditValueChanged();
        }

        /// <summary>Raises QueryCloseUp once per opening or typing; then the list shows all rows
        /// again.</summary>
        private void RaiseQueryCloseUp()
        {
            if (!mCloseUpPending)
                return;
            mCloseUpPending = false;
            Properties.RaiseQueryCloseUp(this);
            Properties.View.IsFocusedView = false;
            Properties.View.FindFilterText = "";
            if (Items.Count != mRows.Count)
                FillItems();
        }

        #endregion

        #region Events

        protected override void OnTextChanged(EventArgs e)
        {
            // Text that is not the selected row's text was typed by the user.
            if (!mUpdating && (SelectedIndex < 0 || BoxText != GetItemText(SelectedItem)))
                FilterByTypedText();
            base.OnTextChanged(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (!mUpdating && SelectedIndex >= 0)
                Properties.View.FindFilterText = "";
            base.OnSelectedIndexChanged(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (DroppedDown && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.PageUp || e.KeyCode == Keys.PageDown))
                Properties.View.IsFocusedView = true;
            base.OnKeyDown(e);
        }

        protected override void OnDropDown(EventArgs e)
        {
            mCloseUpPending = true;
            base.OnDropDown(e);
        }

        protected override void OnDropDownClosed(EventArgs e)
        {
            RaiseQueryCloseUp();
            base.OnDropDownClosed(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            DroppedDown = false;
            RaiseQueryCloseUp();
            base.OnLeave(e);
        }

        #endregion
    }
}
