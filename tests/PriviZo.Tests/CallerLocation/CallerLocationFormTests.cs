using System.Windows.Forms;
using DalneVik.PelriRix;
using PriviZo.Dll.CallerLocation;
using Xunit;

namespace PriviZoTests.CallerLocation
{
    public class CallerLocationFormTests
    {
        [Fact]
        public void Search_fills_the_boxes_and_a_failed_search_says_so_and_clears_them()
        {
            // The number given to the constructor is searched on the first click, so the boxes
            // fill without typing into the search box.
            using (CallerLocationForm form = new CallerLocationForm("13905911234"))
            using (Dialogs.Answer(DialogResult.OK))
            {
                form.Show();
                Dialogs.Invoke(form, "ndSearch_OnSearchClick");
                Assert.Equal("福建 福州", Dialogs.Field<NdTextBox>(form, "txtLocation").Text);
                Assert.Equal("350000", Dialogs.Field<NdTextBox>(form, "txtZipCode").Text);

                // Each of the three bad inputs (empty, not all digits, unknown) must answer
                // exactly one dialog and leave the carrier box empty.
                int answered = Dialogs.Answered.Count;
                foreach (string number in new[] { "", "12a4", "99999" })
                {
                    Dialogs.Field<NdSearchBox>(form, "ndSearch").Text = number;
                    Dialogs.Invoke(form, "ndSearch_OnSearchClick");
                    Assert.Equal("", Dialogs.Field<NdTextBox>(form, "txtCarriers").Text);
                }
                Assert.Equal(answered + 3, Dialogs.Answered.Count);

                Dialogs.Field<NdSearchBox>(form, "ndSearch").Text = "021";
                Dialogs.Invoke(form, "ndSearch_OnSearchClick");
                // Clearing the search text also empties the result boxes that the "021" search
                // filled.
                Dialogs.Invoke(form, "ndSearch_OnClearTextClick");
                Assert.Equal("", Dialogs.Field<NdTextBox>(form, "txtAreaCode").Text);
                form.Close();
            }
            // An area code alone, with no mobile number, still fills the area code box.
            using (CallerLocationForm again = new CallerLocationForm("0592"))
            {
                again.Show();
                Dialogs.Invoke(again, "ndSearch_OnSearchClick");
                Assert.Equal("0592", Dialogs.Field<NdTextBox>(again, "txtAreaCode").Text);
                again.Close();
            }
        }
    }
}
