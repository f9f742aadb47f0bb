/*
 * Looks up a typed phone number and shows its four result fields. The search handler trims the
 * input, rejects empty or non-digit text, then calls Search on the lookup object that the
 * constructor takes from M8Computer.CallerLocation.Instance. The lookup object is disposed when
 * the form closes. Clearing the search box empties the four text boxes.
 */
using System;
using System.Windows.Forms;

namespace PriviZo.Dll.CallerLocation
{
    public partial class CallerLocationForm : DalneVik.PelriRix.QuariNexForm
    {
        private M8Computer.CallerLocation callerLocationClass = null;
        
        public CallerLocationForm()
        {
            InitializeComponent();
            this.callerLocationClass=M8Computer.CallerLocation.Instance;
        }

        /// <summary>
        /// Chaining to this() builds the controls first, so ndSearch exists before it is prefilled;
        /// prefilling does not start a search.
        /// </summary>
        public CallerLocationForm(string displayNumber):this()
        {
            if (!string.IsNullOrEmpty(displayNumber))
            {
                this.ndSearch.Text = displayNumber;
            } 
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void CallerLocationForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.callerLocationClass.Dispose();
        }

        private void ndSearch_OnSearchClick(object sender, EventArgs e)
        {
            string number = this.ndSearch.Text.Trim();
            // Starting every field empty means a rejected input or a failed lookup blanks out the
            // previous result instead of leaving it on screen.
            string location = string.Empty, carriers = string.Empty, areaCode = string.Empty, zipCode = string.Empty;
            string reason = null;
            if (number.Length == 0)
            {
                reason = "请输入要查询的电话号码。";
            }
            else if (!Array.TrueForAll(number.ToCharArray(), char.IsDigit))
            {
                reason = "电话号码只能由数字组成。";
            }
            else if (!this.callerLocationClass.Search(number, out location, out carriers, out areaCode, out zipCode))
            {
                reason = "没有找到该号码的归属地。";
            }
            // Runs before the message box, so stale values are already gone while the user reads
            // the reason.
            this.ShowLocation(location, carriers, areaCode, zipCode);
            if (reason != null)
            {
                new DalneVik.PelriRix.NdMessageBox(reason, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information,
                    MessageBoxDefaultButton.Button1).ShowDialog(this);
            }
        }

        private void ndSearch_OnClearTextClick(object sender, EventArgs e)
        {
            this.ShowLocation(string.Empty, string.Empty, string.Empty, string.Empty);
        }

        private void ShowLocation(string location, string carriers, string areaCode, string zipCode)
        {
            this.txtLocation.Text = location;
            this.txtCarriers.Text = carriers;
            this.txtAreaCode.Text = areaCode;
            this.txtZipCode.Text = zipCode;
        }
    }
}
