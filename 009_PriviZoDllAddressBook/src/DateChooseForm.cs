/*
 * A modal date picker. OK returns the calendar's selected date through Date, Clear returns a null
 * Date, and both end with an OK result; closing the form any other way keeps the Cancel set in the
 * constructor.
 */
using System;
using System.Windows.Forms;

namespace PriviZo.Dll.AddressBook {
    public partial class DateChooseForm : DalneVik.PelriRix.QuariNexForm {
        DateTime date;
        
        /// <param name="dt"></param>
        public DateChooseForm(DateTime dt) {
            InitializeComponent();
            DialogResult = DialogResult.Cancel;
            date = dt;
            // The designer's range starts at 1900, so birthdays before 1970 can be shown.
            mCalendar.SetDate(date);
        }

        #region Public Property

        /// <summary>
        /// 选中的日期；清除时为 null
        /// </summary>
        public DateTime? Date {
            // Until OK is pressed, this is the date passed to the constructor.
            get { return isCleared ? (DateTime?)null : date; }
        }

        #endregion

        bool isCleared = false;

        private void btnOk_Click(object sender, EventArgs e) {
            // .Date drops any time part of the selection.
            date = mCalendar.SelectionStart.Date;
            DialogResult = DialogResult.OK;
        }

        private void btnClear_Click(object sender, EventArgs e) {
            isCleared = true;
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
