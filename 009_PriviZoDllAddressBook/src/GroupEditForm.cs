/*
 * Edits the device's contact groups as a list of rows, each a name box and a delete button bound
 * to an EditGroupInfo that records its state. Load adds one Normal row per existing group, and Add
 * appends a New empty row. Typing turns a Normal row into Update; delete marks a row Delete or,
 * for a New row, drops it. Every change revalidates all rows through CheckGroups, and OK applies
 * deletions, renames and additions to ContactCollection.Instance only when no row has an error.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using M8Device.PocketOutlook;

namespace PriviZo.Dll.AddressBook {
    public partial class GroupEditForm : DalneVik.PelriRix.QuariNexForm {
        /// <summary>
        /// Set on Load; btnOk_Click relies on Load having run.
        /// </summary>
        private ContactCollection m_contactCollection;
        private DalneVik.Engine.NdSkinEngine ndSkinEngine1;
        private FlowLayoutPanel flowLayoutPanel;
        private DalneVik.PelriRix.NdButton btnClose;
        private DalneVik.PelriRix.NdButton btnOk;
        private DalneVik.PelriRix.NdButton btnAdd;
        private ErrorProvider errorTip;
        /// <summary>
        /// Also keeps deleted existing groups, marked Delete, so OK can still delete them after
        /// their rows have left the panel.
        /// </summary>
        private List<EditGroupInfo> m_editGroupInfo = new List<EditGroupInfo>();
        /// <summary>
        /// Result of the last CheckGroups; true when the name in any visible row failed.
        /// </summary>
        private bool haveError = false;
        private System.ComponentModel.IContainer components = null;

        public GroupEditForm() {
            InitializeComponent();
            DialogResult = DialogResult.Cancel;
        }

        private void btnAdd_Click(object sender, EventArgs e) {
            AddGroup(null);
        }

        /// <summary>
        /// 分组名中不能有的字符（联系人的分组以“, ”连接）
        /// </summary>
        private static readonly char[] IllegalChars = { ',', ';' };

        private void GroupEditForm_Load(object sender, EventArgs e) {
            m_contactCollection = ContactCollection.Instance;
            foreach (GroupInfo group in m_contactCollection.GetGroups())
                AddGroup(group);
        }

        /// <summary>
        /// 添加一行分组：名称框和删除按钮；group 为 null 时是一个新的空分组
        /// </summary>
        private void AddGroup(GroupInfo group) {
            // Existing groups start as Normal and keep their GroupInfo; a new row is New with a
            // null GroupInfo.
            EditGroupInfo info = group == null ? new EditGroupInfo(null) : new EditGroupInfo(EditGroupState.Normal, group);
            m_editGroupInfo.Add(info);
            Panel row = new Panel();
            row.Size = new System.Drawing.Size(flowLayoutPanel.ClientSize.Width - 24, 28);
            DalneVik.PelriRix.NdTextBox box = new DalneVik.PelriRix.NdTextBox();
            box.Name = "box";
            box.Bounds = new System.Drawing.Rectangle(0, 2, row.Width - 90, 23);
            box.Text = group == null ? string.Empty : group.GroupName;
            // Set before the TextChanged handler is attached, so filling the box does not mark the
            // row as updated.
            info.NewGroupName = box.Text;
            box.TextChanged += delegate {
                info.NewGroupName = box.Text;
                // A New row stays New when typed in, so OK adds it rather than trying to rename a
                // group that doesn't exist yet.
                if (info.State == EditGroupState.Normal)
                    info.State = EditGroupState.Update;
                CheckGroups();
            };
            DalneVik.PelriRix.NdButton delete = new DalneVik.PelriRix.NdButton();
            delete.Bounds = new System.Drawing.Rectangle(row.Width - 64, 2, 60, 23);
            delete.SkinControlText = "删除";
            delete.Click += delegate {
                // A New row was never on the device, so it is forgotten; an existing group is kept
                // as Delete for OK.
                if (info.State == EditGroupState.New)
                    m_editGroupInfo.Remove(info);
                else
                    info.State = EditGroupState.Delete;
                // Clears the error mark on the removed box, which CheckGroups no longer visits.
                errorTip.SetError(box, string.Empty);
                flowLayoutPanel.Controls.Remove(row);
                CheckGroups();
            };
            row.Controls.Add(box);
            row.Controls.Add(delete);
            row.Tag = info;
            flowLayoutPanel.Controls.Add(row);
            if (group == null)
                box.Focus();
        }

        /// <summary>
        /// 检查分组名：不能为空、不能重名（与其他未删除的分组比较）、不能含非法字符
        /// </summary>
        internal static CheckState CheckGroupName(string name, IEnumerable<string> others) {
            // The checks run in this order, so a blank name reports empty before any clash, and
            // 'a,b' fails as IllegalCharacter even if another group is also named 'a,b'.
            if (name == null)
                return CheckState.Null;
            if (name.Trim().Length == 0)
                return CheckState.StringEmpty;
            if (name.IndexOfAny(IllegalChars) >= 0)
                return CheckState.IllegalCharacter;
            // Names are compared trimmed and ignoring case, so 'Work' and ' work ' clash and both
            // rows get the error.
            foreach (string other in others)
                if (string.Equals(other.Trim(), name.Trim(), StringComparison.OrdinalIgnoreCase))
                    return CheckState.NoUnique;
            return CheckState.Success;
        }

        internal static string CheckMessage(CheckState state) {
            switch (state) {
                case CheckState.Null:
                case CheckState.StringEmpty:
                    return "分组名称不能为空";
                case CheckState.NoUnique:
                    return "分组名称已经存在";
                case CheckState.IllegalCharacter:
                    return "分组名称不能含有逗号或分号";
            }
            // Success maps to an empty message, which clears the error mark.
            return string.Empty;
        }

        /// <summary>
        /// 检查每一行的名称，在出错的行旁显示原因
        /// </summary>
        private void CheckGroups() {
            haveError = false;
            // Only rows still in the panel are checked, but each is compared with every
            // non-deleted info, New ones included.
            foreach (Control row in flowLayoutPanel.Controls) {
                EditGroupInfo info = (EditGroupInfo)row.Tag;
                List<string> others = new List<string>();
                foreach (EditGroupInfo other in m_editGroupInfo)
                    if (other != info && other.State != EditGroupState.Delete)
                        others.Add(other.NewGroupName);
                CheckState state = CheckGroupName(info.NewGroupName, others);
                // The name box is found through the Name "box" given to it in AddGroup.
                errorTip.SetError(row.Controls["box"], CheckMessage(state));
                haveError |= state != CheckState.Success;
            }
        }

        /// <summary>
        /// 确定：名称都合法时在手机上删除、改名、添加分组
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e) {
            CheckGroups();
            // On any error the form stays open with the error marks shown, and nothing is sent to
            // the device.
            if (haveError)
                return;
            List<string> deleted = new List<string>();
            List<string> added = new List<string>();
            foreach (EditGroupInfo info in m_editGroupInfo) {
                if (info.State == EditGroupState.Delete)
                    deleted.Add(info.GroupInfo.GroupName);
                else if (info.State == EditGroupState.New)
                    added.Add(info.NewGroupName.Trim());
            }
            // Deletions go first: the name check ignores deleted rows, so a rename or a new group
            // may reuse a deleted group's name, and removing that group first frees the name
            // before it is used again.
            if (deleted.Count > 0)
                m_contactCollection.DeleteGroup(deleted);
            // A row marked Update whose trimmed name equals the original (typed and changed back)
            // is skipped; the original SortID and ContactCount go along with the new name.
            foreach (EditGroupInfo info in m_editGroupInfo)
                if (info.State == EditGroupState.Update && info.NewGroupName.Trim() != info.GroupInfo.GroupName)
                    m_contactCollection.UpdateGroup(info.GroupInfo.GroupName, info.GroupInfo.SortID, info.NewGroupName.Trim(), info.GroupInfo.ContactCount);
            if (added.Count > 0)
                m_contactCollection.AddGroup(added);
            DialogResult = DialogResult.OK;
        }

        private void btnClose_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
        }

        internal class EditGroupInfo {
            private EditGroupState m_state;
            private GroupInfo m_groupInfo = null;
            private string m_newGroupName = string.Empty;

            internal EditGroupState State {
                get { return m_state; }
                set { m_state = value; }
            }

            internal GroupInfo GroupInfo {
                get { return m_groupInfo; }
                set { m_groupInfo = value; }
            }

            public string NewGroupName {
                get { return m_newGroupName; }
                set { m_newGroupName = value; }
            }

            internal EditGroupInfo(GroupInfo group)
                : this(EditGroupState.New, group) {
            }

            internal EditGroupInfo(EditGroupState state, GroupInfo group) {
                m_state = state;
                m_groupInfo = group;
            }
        }

        internal enum CheckState {
            Success = 0,
            Null = 1,
            StringEmpty = 2,
            NoUnique = 3,
            IllegalCharacter = 4,
        }

        internal enum EditGroupState {
            Normal = 0,
            New = 1,
            Delete = 2,
            Update = 3,
        }
    }
}
