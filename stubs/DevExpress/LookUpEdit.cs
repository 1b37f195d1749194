// Stand-in for DevExpress.XtraEditors.LookUpEdit (DevExpress WinForms, a commercial library that
// cannot be had here), built on a pick-only WinForms ComboBox. A stand-in, not the real
// DevExpress code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class LookUpEdit : ComboBox
    {
        #region Declarations

        private readonly RepositoryItemLookUpEdit mProperties;
        // All rows of the data source (DataRowView for a DataTable, else the list's objects).
        internal readonly List<object> mRows = new List<object>();
        // The chosen row, or null.
        internal object mSelectedRow;
        // True while this code changes the list or the selection itself.
        internal bool mUpdating;

        /// <summary>Raised when the chosen row changes, by the user or by code.</summary>
        public event EventHandler EditValueChanged;

        #endregion

        public LookUpEdit()
            : this(new RepositoryItemLookUpEdit())
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        internal LookUpEdit(RepositoryItemLookUpEdit pProperties)
        {
            mProperties = pProperties;
            mProperties.mOwner = this;
        }

        public RepositoryItemLookUpEdit Properties
        {
            get { return mProperties; }
        }

        /// <summary>The value member of the chosen row, or null; setting it chooses the row whose
        /// value equals it, and null or an unknown value clears the choice.</summary>
        public object EditValue
        {
            get { return mSelectedRow == null ? null : GetMember(mSelectedRow, mProperties.ValueMember); }
            set { ChooseRow(FindRow(value)); }
        }

        /// <summary>The display member of the chosen row, or Properties.NullText.</summary>
        public override string Text
        {
            get { return mSelectedRow == null ? mProperties.NullText : GetDisplayText(mSelectedRow); }
            set { base.Text = value; }
        }

        /// <summary>The ComboBox's own text (what the box shows).</summary>
        internal string BoxText
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        #region Rows

        /// <summary>Reads the rows of Properties.DataSource again, keeping the chosen value if it is
        /// still there.</summary>
        internal void LoadRows()
        {
            object lValue = EditValue;
            object lSource = mProperties.DataSource is IListSource ? ((IListSource)mProperties.DataSource).GetList() : mProperties.DataSource;
            mRows.Clear();
            if (lSource is IEnumerable)
            {
                foreach (object lRow in (IEnumerable)lSource)
                    mRows.Add(lRow);
            }
            mSelectedRow = FindRow(lValue);
            FillItems();
            if (mSelectedRow == null && lValue != null)
                OnEditValueChanged();
        }

        /// <summary>Puts the rows that pass the filter into the list and selects the chosen one.</summary>
        internal virtual void FillItems()
        {
            mUpdating = true;
            BeginUpdate();
            Items.Clear();
            foreach (object lRow in mRows)
            {
                if (IsShown(lRow))
                    Items.Add(new LookUpItem(this, lRow));
            }
            EndUpdate();
            SelectedIndex = IndexOfRow(mSelectedRow);
            mUpdating = false;
        }

        internal virtual bool IsShown(object pRow)
        {
            return true;
        }

        /// <summary>Chooses a row from code (null clears the choice).</summary>
        internal void ChooseRow(object pRow)
        {
            bool lChanged = pRow != mSelectedRow;
            mSelectedRow = pRow;
            ShowChosenRow();
            if (lChanged)
                OnEditValueChanged();
        }

        internal virtual void ShowChosenRow()
        {
            mUpdating = true;
            SelectedIndex = IndexOfRow(mSelectedRow);
            mUpdating = false;
        }

        internal int IndexOfRow(object pRow)
        {
            if (pRow == null)
                return -1;
            for (int i = 0; i < Items.Count; i++)
            {
                if (((LookUpItem)Items[i]).Row == pRow)
                    return i;
            }
            return -1;
        }

        private object FindRow(object pValue)
        {
            if (pValue == null)
                return null;
            foreach (object lRow in mRows)
            {
                if (ValuesEqual(GetMember(lRow, mProperties.ValueMember), pValue))
                    return lRow;
            }
            return null;
        }

        internal string GetDisplayText(object pRow)
        {
            return Convert.ToString(GetMember(pRow, mProperties.DisplayMember));
        }

        /// <summary>Reads a member of a row (a DataRowView column or an object property); DBNull
        /// gives null.</summary>
        private static object GetMember(object pRow, string pMember)
        {
            if (string.IsNullOrEmpty(pMember))
                return pRow;
            PropertyDescriptor lProperty = TypeDescriptor.GetProperties(pRow).Find(pMember, true);
            object lValue = lProperty == null ? null : lProperty.GetValue(pRow);
            return lValue == DBNull.Value ? null : lValue;
        }

        /// <summary>Numbers are equal when their values are, whatever their types.</summary>
        private static bool ValuesEqual(object pA, object pB)
        {
            if (pA == null || pB == null)
                return pA == null && pB == null;
            if (IsNumber(pA) && IsNumber(pB))
                return Convert.ToDecimal(pA) == Convert.ToDecimal(pB);
            return pA.Equals(pB);
        }

        private static bool IsNumber(object pValue)
        {
            switch (Type.GetTypeCode(pValue.GetType()))
            {
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
            }
            return false;
        }

        #endregion

        #region Events

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            // A row picked by the user becomes the choice.
            if (!mUpdating && SelectedIndex >= 0 && ((LookUpItem)SelectedItem).Row != mSelectedRow)
            {
                mSelectedRow = ((LookUpItem)SelectedItem).Row;
                OnEditValueChanged();
            }
            base.OnSelectedIndexChanged(e);
        }

        internal void OnEditValueChanged()
        {
            if (EditValueChanged != null)
                EditValueChanged(this, EventArgs.Empty);
        }

        #endregion

        /// <summary>A list entry: a row shown by its display member.</summary>
        private class LookUpItem
        {
            internal readonly object Row;
            private readonly LookUpEdit mOwner;

            internal LookUpItem(LookUpEdit pOwner, object pRow)
            {
                mOwner = pOwner;
                Row = pRow;
            }

            public override string ToString()
            {
                return mOwner.GetDisplayText(Row);
            }
        }
    }
}
