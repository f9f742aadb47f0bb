/*
 * Resolves a clash between an imported contact (source) and one on the device (destination). It
 * records how the clash is handled in ConflictHandle, chosen with radio buttons, plus the
 * IsSkipSame and IsNoBother options; in Edit mode the user builds the result entry by entry. Two
 * lists show each side's base fields and its phone, email, webpage, QQ, MSN and address entries,
 * each with a comparison icon. Move, Delete and Restore change the working contact m_destination
 * and then rebuild both lists. Only OK in Edit mode writes that working contact into the
 * destination passed in, through Cover.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using M8Device.PocketOutlook;

namespace PriviZo.Dll.AddressBook {
    public partial class MergeForm : DalneVik.PelriRix.QuariNexForm {
        private const string cm_baseInfoKey = "baseInfo";
        private const string cm_baseInfoText = "基本信息";
        private const string cm_phoneKey = "phone";
        private const string cm_phoneText = "电话";
        private const string cm_emailKey = "email";
        private const string cm_emailText = "邮件";
        private const string cm_webpageKey = "webpag";
        private const string cm_webpageText = "网址";
        private const string cm_qqKey = "qq";
        private const string cm_qqText = "QQ";
        private const string cm_msnKey = "msn";
        private const string cm_msnText = "MSN";
        private const string cm_addressKey = "address";
        private const string cm_addressText = "地址";
        private const string cm_LastNameKey = "LastName";
        private const string cm_LastNameText = "姓氏";
        private const string cm_FirstNameKey = "FirstName";
        private const string cm_FirstNameText = "名字";
        private const string cm_CompanyNameKey = "CompanyName";
        private const string cm_CompanyNameText = "公司";
        private const string cm_GroupsKey = "Groups";
        private const string cm_GroupsText = "组别";
        private const string cm_BirthdayKey = "Birthday";
        private const string cm_BirthdayText = "生日";
        private const string cm_NoteKey = "Note";
        private const string cm_NoteText = "备注";

        private bool m_isSkipSame;
        private bool m_isNoBother;

        private DalneVik.Engine.NdSkinEngine ndSkinEngine1;
        private DalneVik.PelriRix.NdRadioButton rbNew;
        private DalneVik.PelriRix.NdRadioButton rbCover;
        private DalneVik.PelriRix.NdRadioButton rbSkip;
        private DalneVik.PelriRix.NdRadioButton rbEdit;
        private Label lblTop;
        private DalneVik.PelriRix.NdButton btnOk;
        private Label lblSourceDis;
        private ListView lvwSource;
        private Label lblDestinationDis;
        private DalneVik.PelriRix.NdButton btnMove;
        private Panel pnlContactInfo;
        private DalneVik.PelriRix.NdButton btnDelete;
        private DalneVik.PelriRix.NdButton btnRestore;
        private ColumnHeader property;
        private ColumnHeader value;
        private ListView lvwDestination;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ImageList ilstState;
        private ListView listView1;
        private Label label1;
        private Label lblMove;
        private DalneVik.PelriRix.NdCheckBox chkSkipSame;
        private DalneVik.PelriRix.NdCheckBox chkNoBother;

        /// <summary>
        /// 忽略相同的联系人：构造时取自参数，确定时取自 chkSkipSame
        /// </summary>
        public bool IsSkipSame {
            get { return m_isSkipSame; }
            set { m_isSkipSame = value; }
        }

        /// <summary>
        /// 不再提示：构造时取自参数，确定时取自 chkNoBother
        /// </summary>
        public bool IsNoBother {
            get { return m_isNoBother; }
            set { m_isNoBother = value; }
        }

        private Contact m_source = null;
        /// <summary>
        /// The working contact that Move, Delete and Restore change; a new Contact filled from
        /// destination by Cover.
        /// </summary>
        private Contact m_destination = null;
        /// <summary>
        /// The contact passed in as destination; nothing is written to it until OK in Edit mode
        /// covers it with m_destination.
        /// </summary>
        private Contact m_oldDestination = null;
        private bool m_isEdit = false;
        /// <summary>
        /// 所选的处理方式：CheckState 按选中的单选按钮记下
        /// </summary>
        public ConflictHandleType ConflictHandle = ConflictHandleType.New;
        private bool lastChecked = false;
        private System.ComponentModel.IContainer components = null;

        public MergeForm(Contact source, Contact destination, ConflictHandleType conflictHandle, bool isSkipSame, bool isNoBother) {
            InitializeComponent();
            m_source = source;
            m_oldDestination = destination;
            // Edits go to this new Contact so the passed-in destination is left as it is until OK,
            // and Restore can refill from it.
            m_destination = new Contact();
            m_destination.Cover(destination);

            switch (conflictHandle) {
                case ConflictHandleType.New:
                    rbNew.Checked = true;
                    break;
                case ConflictHandleType.Cover:
                    rbCover.Checked = true;
                    break;
                case ConflictHandleType.Skip:
                    rbSkip.Checked = true;
                    break;
                case ConflictHandleType.Edit:
                    rbEdit.Checked = true;
                    break;
            }

            // The checkboxes and the properties start from the same values, but the properties
            // take the checkbox states only on OK.
            chkSkipSame.Checked = isSkipSame;
            chkNoBother.Checked = isNoBother;
            m_isSkipSame = isSkipSame;
            m_isNoBother = isNoBother;
            lastChecked = chkNoBother.Checked;

            InitLvw(m_source, m_destination);
            // Records the initial choice and enables the editing panel only for Edit.
            CheckState();
        }

        /// <summary>
        /// Defaults to Edit with both options off.
        /// </summary>
        public MergeForm(Contact source, Contact destination)
            : this(source, destination, ConflictHandleType.Edit, false, false) {
        }

        /// <summary>
        /// 确定：记下处理方式和两个选项；逐项编辑时把编辑后的联系人写回手机上的联系人
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e) {
            // Reads the radio buttons again so ConflictHandle matches what is checked when OK is
            // pressed.
            CheckState();
            m_isSkipSame = chkSkipSame.Checked;
            m_isNoBother = chkNoBother.Checked;
            // Only Edit writes back here; for the other choices the destination passed in is not
            // touched.
            if (ConflictHandle == ConflictHandleType.Edit)
                m_oldDestination.Cover(m_destination);
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// 记下选中的处理方式；只有逐项编辑时可以移动、删除、恢复
        /// </summary>
        private void CheckState() {
            // When none of the other three is checked, the choice falls through to New.
            ConflictHandle = rbCover.Checked ? ConflictHandleType.Cover : rbSkip.Checked ? ConflictHandleType.Skip
                : rbEdit.Checked ? ConflictHandleType.Edit : ConflictHandleType.New;
            pnlContactInfo.Enabled = rbEdit.Checked;
        }

        private void rb_CheckedChanged(object sender, EventArgs e) {
            CheckState();
        }

        /// <summary>
        /// 基本信息的字段：键、显示名称
        /// </summary>
        private static readonly string[][] BaseFields = {
            new string[] { cm_LastNameKey, cm_LastNameText }, new string[] { cm_FirstNameKey, cm_FirstNameText },
            new string[] { cm_CompanyNameKey, cm_CompanyNameText }, new string[] { cm_GroupsKey, cm_GroupsText },
            new string[] { cm_BirthdayKey, cm_BirthdayText }, new string[] { cm_NoteKey, cm_NoteText },
        };

        /// <summary>
        /// 分组：键、显示名称
        /// </summary>
        private static readonly string[][] Groups = {
            new string[] { cm_baseInfoKey, cm_baseInfoText }, new string[] { cm_phoneKey, cm_phoneText },
            new string[] { cm_emailKey, cm_emailText }, new string[] { cm_webpageKey, cm_webpageText },
            new string[] { cm_qqKey, cm_qqText }, new string[] { cm_msnKey, cm_msnText }, new string[] { cm_addressKey, cm_addressText },
        };

        /// <summary>
        /// 左边列出导入的联系人，右边列出手机上的（编辑中的）联系人，图标为比较结果
        /// </summary>
        private void InitLvw(Contact source, Contact destination) {
            // Both lists are rebuilt after every change, so the icons follow the current working
            // contact.
            Fill(lvwSource, source, destination, true);
            Fill(lvwDestination, destination, source, false);
        }

        /// <summary>
        /// isSource tells which side c is: true for the imported contact, whose list is lvwSource.
        /// </summary>
        private void Fill(ListView list, Contact c, Contact other, bool isSource) {
            list.BeginUpdate();
            list.Items.Clear();
            list.Groups.Clear();
            // Groups are recreated on each fill and rows are attached to them by key, so
            // GroupIndex and the order of Groups must agree.
            foreach (string[] g in Groups)
                list.Groups.Add(g[0], g[1]);
            foreach (string[] f in BaseFields) {
                string v = FieldValue(c, f[0]), o = FieldValue(other, f[0]);
                // The arguments are swapped for the right list so the icon is always judged from
                // the imported side; a name found only on the device shows Right in both lists.
                AddRow(list, cm_baseInfoKey, f[1], v, f[0], isSource ? Compare(v, o) : Compare(o, v));
            }
            // others.Contains uses the properties' own equality, so an entry counts as Equals only
            // when that equality finds it on the other side.
            List<Property> others = Properties(other);
            foreach (Property p in Properties(c)) {
                string label;
                if (!ContactDetailEditForm.LabelNames.TryGetValue((M8_CONTACT_LABEL)p.Label, out label))
                    label = string.Empty;
                // Entries found on the other side show Equals; the rest show Left in the source
                // list and Right in the destination list.
                CompareType state = others.Contains(p) ? CompareType.Equals : isSource ? CompareType.Left : CompareType.Right;
                // Rows are tagged with the Property itself, while base-field rows are tagged with
                // their key string; the move and delete handlers tell them apart by type.
                AddRow(list, Groups[GroupIndex(p)][0], label, p is AddressProperty ? p.ToString().Trim() : p.Value, p, state);
            }
            list.EndUpdate();
        }

        private static void AddRow(ListView list, string group, string name, string value, object tag, CompareType state) {
            // The image index is the integer value of the CompareType.
            ListViewItem row = list.Items.Add(new ListViewItem(new string[] { name, value }, (int)state, list.Groups[group]));
            row.Tag = tag;
        }

        /// <summary>
        /// 比较导入的值 a 与手机上的值 b
        /// </summary>
        internal static CompareType Compare(string a, string b) {
            // Examples with a imported and b on the device: '' and '' give Empty, 'Li' and 'Li'
            // give Equals, 'Li' and '' give Left, '' and 'Li' give Right, and 'Li' and 'Wang' give
            // Different.
            if (a.Length == 0 && b.Length == 0)
                return CompareType.Empty;
            if (a == b)
                return CompareType.Equals;
            return b.Length == 0 ? CompareType.Left : a.Length == 0 ? CompareType.Right : CompareType.Different;
        }

        /// <summary>
        /// Null fields read as empty strings so Compare never gets null; any key other than the
        /// first five reads the note, and cm_NoteKey is the only such key in BaseFields.
        /// </summary>
        private static string FieldValue(Contact c, string key) {
            switch (key) {
                case cm_LastNameKey: return c.LastName ?? string.Empty;
                case cm_FirstNameKey: return c.FirstName ?? string.Empty;
                case cm_CompanyNameKey: return c.CompanyName ?? string.Empty;
                case cm_GroupsKey: return c.Groups ?? string.Empty;
                // Same yyyy-MM-dd format as the detail form's birthday box.
                case cm_BirthdayKey: return c.Birthday.HasValue ? c.Birthday.Value.ToString("yyyy-MM-dd") : string.Empty;
                default: return c.Note ?? string.Empty;
            }
        }

        /// <summary>
        /// 把 from 的字段值写入 c；from 为 null 时清空该字段
        /// </summary>
        private static void SetField(Contact c, string key, Contact from) {
            switch (key) {
                case cm_LastNameKey: c.LastName = from == null ? string.Empty : from.LastName; break;
                case cm_FirstNameKey: c.FirstName = from == null ? string.Empty : from.FirstName; break;
                case cm_CompanyNameKey: c.CompanyName = from == null ? string.Empty : from.CompanyName; break;
                case cm_GroupsKey: c.Groups = from == null ? string.Empty : from.Groups; break;
                // Birthday is cleared to null rather than to an empty string.
                case cm_BirthdayKey: c.Birthday = from == null ? null : from.Birthday; break;
                default: c.Note = from == null ? string.Empty : from.Note; break;
            }
        }

        /// <summary>
        /// 联系人的电话、邮件、网址、QQ、MSN、地址，按分组的顺序
        /// </summary>
        private static List<Property> Properties(Contact c) {
            List<Property> all = new List<Property>();
            // The order phone, email, webpage, QQ, MSN, address matches Groups entries 1 to 6 and
            // GroupIndex.
            all.AddRange(c.Phone.ConvertAll(p => (Property)p));
            all.AddRange(c.Email.ConvertAll(p => (Property)p));
            all.AddRange(c.Webpage.ConvertAll(p => (Property)p));
            all.AddRange(c.QQ.ConvertAll(p => (Property)p));
            all.AddRange(c.MSN.ConvertAll(p => (Property)p));
            all.AddRange(c.Address.ConvertAll(p => (Property)p));
            return all;
        }

        private static int GroupIndex(Property p) {
            // Indexes into Groups: 1 for phone up to 6 for address; 0 is the base-info group,
            // which no Property uses.
            return p is PhoneProperty ? 1 : p is EmailProperty ? 2 : p is WebpageProperty ? 3 : p is QQProperty ? 4 : p is MsnProperty ? 5 : 6;
        }

        /// <summary>
        /// 给联系人添加或删除一项
        /// </summary>
        private static void Change(Contact c, Property p, bool add) {
            // Anything that is none of the first five kinds is taken as an address, so any other
            // Property type would fail the final cast.
            if (p is PhoneProperty) { if (add) c.AddPhone((PhoneProperty)p); else c.DeletePhone((PhoneProperty)p); }
            else if (p is EmailProperty) { if (add) c.AddEmail((EmailProperty)p); else c.DeleteEmail((EmailProperty)p); }
            else if (p is WebpageProperty) { if (add) c.AddWebpage((WebpageProperty)p); else c.DeleteWebpage((WebpageProperty)p); }
            else if (p is QQProperty) { if (add) c.AddQQ((QQProperty)p); else c.DeleteQQ((QQProperty)p); }
            else if (p is MsnProperty) { if (add) c.AddMsn((MsnProperty)p); else c.DeleteMsn((MsnProperty)p); }
            else if (add) c.AddAddress((AddressProperty)p); else c.DeleteAddress((AddressProperty)p);
        }

        /// <summary>
        /// 移动：把左边选中的各项写入右边（字段替换，列表项添加）
        /// </summary>
        private void btnMove_Click(object sender, EventArgs e) {
            foreach (ListViewItem row in lvwSource.SelectedItems) {
                Property p = row.Tag as Property;
                // A non-Property Tag is a base-field key, so the destination field is overwritten
                // with the source's value even when that value is empty; a list entry already on
                // the destination is not added again.
                if (p == null)
                    SetField(m_destination, (string)row.Tag, m_source);
                else if (!Properties(m_destination).Contains(p))
                    Change(m_destination, p, true);
            }
            InitLvw(m_source, m_destination);
        }

        /// <summary>
        /// 删除：去掉右边选中的各项（字段清空）
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e) {
            foreach (ListViewItem row in lvwDestination.SelectedItems) {
                Property p = row.Tag as Property;
                // Base fields are emptied through SetField with null; list entries are removed
                // from the working contact.
                if (p == null)
                    SetField(m_destination, (string)row.Tag, null);
                else
                    Change(m_destination, p, false);
            }
            InitLvw(m_source, m_destination);
        }

        /// <summary>
        /// 恢复：右边重新取手机上的联系人
        /// </summary>
        private void btnRestore_Click(object sender, EventArgs e) {
            m_destination = new Contact();
            // Throws away every move and delete made so far by refilling from the destination
            // passed in.
            m_destination.Cover(m_oldDestination);
            InitLvw(m_source, m_destination);
        }

        /// <summary>
        /// 比较结果的图标：空、导入的有、手机上的有、相同、不同
        /// </summary>
        private static Image StateImage(Color color) {
            // A 12×12 bitmap with a 10×10 filled circle inset by one pixel.
            Bitmap image = new Bitmap(12, 12);
            using (Graphics g = Graphics.FromImage(image))
            using (SolidBrush brush = new SolidBrush(color))
                g.FillEllipse(brush, 1, 1, 10, 10);
            return image;
        }
    }
}
