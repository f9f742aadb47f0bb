using System;
using System.Windows.Forms;
using M8Device.PocketOutlook;

namespace PriviZo.Dll.AddressBook
{
    // The dialog calls of the main form and the detail view (the partial methods they declare).

    public partial class ContactManagementForm
    {
        /// <summary>
        /// 编辑分组；分组改变时 GroupChanged 重建分组树
        /// </summary>
        partial void EditGroups()
        {
            using (GroupEditForm form = new GroupEditForm())
            {
                form.ShowDialog(this);
            }
        }
    }

    public partial class ContactDetailEditForm
    {
        /// <summary>
        /// 选择联系人所属的分组
        /// </summary>
        partial void SelectCategories()
        {
            using (CategoriesForm form = new CategoriesForm())
            {
                form.Categories = txtCategories.Text;
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    txtCategories.Text = form.Categories;
                }
            }
        }

        /// <summary>
        /// 选择或清除生日
        /// </summary>
        partial void PickDate()
        {
            DateTime birthday;
            if (!DateTime.TryParseExact(txtBirthday.Text.Trim(), BirthdayFormat, System.Globalization.CultureInfo.InvariantCulture,
                System.Globalization.DateTimeStyles.None, out birthday))
            {
                birthday = DateTime.Today;
            }
            using (DateChooseForm form = new DateChooseForm(birthday))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    txtBirthday.Text = form.Date.HasValue ? form.Date.Value.ToString(BirthdayFormat) : string.Empty;
                }
            }
        }

        /// <summary>
        /// 编辑地址行所持有的地址
        /// </summary>
        partial void EditAddress(ContactItem item)
        {
            using (AddressEditForm form = new AddressEditForm())
            {
                form.Address = (AddressProperty)item.Value;
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    item.Value = form.Address;
                    item.Text = form.Address.ToString().Trim();
                    BeginEdit();
                }
            }
        }
    }
}
