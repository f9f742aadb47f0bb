using System;
using System.Collections.Generic;
using System.Windows.Forms;
using M8Device.PocketOutlook;

namespace PriviZo.Dll.AddressBook {
    public partial class GroupEditForm : DalneVik.PelriRix.QuariNexForm {
        private ContactCollection m_contactCollection;
        private DalneVik.Engine.NdSkinEngine ndSkinEngine1;
        private FlowLayoutPanel flowLayoutPanel;
        private DalneVik.PelriRix.NdButton btnClose;
        private DalneVik.PelriRix.NdButton btnOk;
        private DalneVik.PelriRix.NdButton btnAdd;
        private ErrorProvider errorTip;
        private List<EditGroupInfo> m_editGroupInfo = new List<EditGroupInfo>();
        /// <summary>
        /// Starts false and is held per form instance.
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
        /// Pairs a GroupInfo with the edit it is waiting on. m_newGroupName starts empty, not null.
        /// </summary>
        internal class EditGroupInfo {
            private EditGroupState m_state;
            private GroupInfo m_groupInfo = null;
            private string m_newGroupName = string.Empty;

            internal EditGroupState State {
                set { m_state = value; }
            }

            internal GroupInfo GroupInfo {
                set { m_groupInfo = value; }
            }

            public string NewGroupName {
                set { m_newGroupName = value; }
            }

            /// <summary>
            /// The one-argument form always marks the entry as New.
            /// </summary>
            internal EditGroupInfo(GroupInfo group)
                : this(EditGroupState.New, group) {
            }

            /// <summary>
            /// Both constructors set m_state explicitly, so the enum default Normal (0) never
            /// applies here.
            /// </summary>
            internal EditGroupInfo(EditGroupState state, GroupInfo group) {
                m_state = state;
                m_groupInfo = group;
            }
        }

        /// <summary>
        /// Named results of a name check. Only Success is 0, and the other values are distinct
        /// non-zero codes.
        /// </summary>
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
