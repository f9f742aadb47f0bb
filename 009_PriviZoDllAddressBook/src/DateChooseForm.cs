using System;
using System.Windows.Forms;

namespace PriviZo.Dll.AddressBook {
    public partial class DateChooseForm : DalneVik.PelriRix.QuariNexForm {
        DateTime date;
        
        /// <param name="dt"></param>
        public DateChooseForm(DateTime dt) {
            InitializeComponent();
            // Starts as Cancel so that closing the window without confirming reports a cancel to
            // the caller.
            DialogResult = DialogResult.Cancel;
            date = dt;
            // SetDate throws if dt falls outside MinDate 1970-01-01 or MaxDate 2030-12-31 set by
            // the designer.
            mCalendar.SetDate(date);
        }

        #region Public Property

        #endregion
    }
}
