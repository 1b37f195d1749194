// Stand-in for DevExpress.XtraEditors.DateEdit (DevExpress WinForms, a commercial library that
// cannot be had here), built on the WinForms DateTimePicker in short date format. A stand-in, not
// the real DevExpress code.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class DateEdit : DateTimePicker
    {
        private readonly RepositoryItemDateEdit mProperties = new RepositoryItemDateEdit();

        /// <summary>Raised when the date changes.</summary>
        public event EventHandler EditValueChanged;

        public DateEdit()
        {
            Format = DateTimePickerFormat.Short;
        }

        public RepositoryItemDateEdit Properties
        {
            get { return mProperties; }
        }

        /// <summary>The date; takes a DateTime or anything Convert.ToDateTime takes.</summary>
        public object EditValue
        {
            get { return Value; }
            set { Value = Convert.ToDateTime(value); }
        }

        public DateTime DateTime
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>The short date string; setting it parses it into the date.</summary>
        public override string Text
        {
            get { return Value.ToShortDateString(); }
            set { Value = Convert.ToDateTime(value); }
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            base.OnValueChanged(eventargs);
            if (EditValueChanged != null)
                EditValueChanged(this, eventargs);
        }
    }
}
