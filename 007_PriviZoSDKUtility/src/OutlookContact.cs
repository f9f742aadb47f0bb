/*
 * Reads and writes contacts in Outlook's default Contacts folder through late-bound COM calls,
 * converting between Outlook contact items and the PocketOutlook Contact type. The ContactFolder
 * property opens the Outlook application, the MAPI namespace and the folder on first use. Count,
 * the indexer and Add all share those objects, and Dispose releases them in reverse order. Two
 * label-to-property tables drive the mapping of phones and addresses in both directions. Get and
 * Set wrap CallByName so that null strings become empty ones.
 */
using System;
using Microsoft.Win32;
using Microsoft.VisualBasic;
using M8Device.PocketOutlook;


namespace PriviZo.SDK.Utility
{
    /// <summary>
    ///     OutlookContact 聯繫人名片提取工具
    /// </summary>
    public partial class OutlookContact
        : IDisposable
    {
        private object objOutlook;
        private object objOutlookNamespace;
        private object objContactFolders;
        /// <summary>
        /// Makes Dispose run its releases at most once.
        /// </summary>
        protected bool disposed;

        public OutlookContact()
        {
            objOutlook = null;
            objOutlookNamespace = null;
            objContactFolders = null;
            disposed = false;
        }

        /// <summary>
        ///     電話標籤與Outlook聯繫人的電話屬性
        /// </summary>
        private static readonly object[,] PhoneFields = {
            { M8_CONTACT_LABEL.MOBILE, "MobileTelephoneNumber" }, { M8_CONTACT_LABEL.HOME, "HomeTelephoneNumber" },
            { M8_CONTACT_LABEL.WORK, "BusinessTelephoneNumber" }, { M8_CONTACT_LABEL.FAX, "BusinessFaxNumber" },
            { M8_CONTACT_LABEL.PERSONAL, "Home2TelephoneNumber" }, { M8_CONTACT_LABEL.OTHER, "OtherTelephoneNumber" } };

        /// <summary>
        ///     地址標籤與Outlook地址屬性的前綴（其後接Street、City、State、PostalCode、Country）
        /// </summary>
        private static readonly object[,] AddressFields = {
            { M8_CONTACT_LABEL.HOME, "HomeAddress" }, { M8_CONTACT_LABEL.WORK, "BusinessAddress" }, { M8_CONTACT_LABEL.OTHER, "OtherAddress" } };

        /// <summary>
        /// Suffixes appended to an AddressFields prefix; reading and writing both pair index j with
        /// the same suffix.
        /// </summary>
        private static readonly string[] AddressParts = { "Street", "City", "State", "PostalCode", "Country" };

        /// <summary>
        ///     Outlook的默認聯繫人文件夾（第一次用到時啟動Outlook）
        /// </summary>
        private dynamic ContactFolder
        {
            get
            {
                // The folder reference is the only test, so the application, the namespace and the
                // folder are created together the first time any member needs them.
                if (objContactFolders == null)
                {
                    objOutlook = Interaction.CreateObject("Outlook.Application", "");
                    objOutlookNamespace = ((dynamic)objOutlook).GetNamespace("MAPI");
                    objContactFolders = ((dynamic)objOutlookNamespace).GetDefaultFolder((int)OlDefaultFolders.olFolderContacts);
                }
                return objContactFolders;
            }
        }

        /// <summary>
        ///     文件夹总数
        /// </summary>
        public int Count
        {
            // The number of items in the folder; the indexer accepts 0 to Count - 1.
            get { return ContactFolder.Items.Count; }
        }


        /// <summary>
        ///     子文件夹总数属性
        /// </summary>
        public int FoldersCountProperty
        {
            get { return ContactFolder.Folders.Count; }
        }


        /// <summary>
        ///     指定联系人属性
        /// </summary>
        public M8Device.PocketOutlook.Contact this[int ItemIndex]
        {
            get
            {
                // Outlook collections start at 1, so index 0 reads the first item.
                object item = ContactFolder.Items.Item(ItemIndex + 1);
                Contact contact = new Contact();
                contact.FirstName = Get(item, "FirstName");
                contact.LastName = Get(item, "LastName");
                contact.DisplayAs = Get(item, "FileAs");
                // FileAs falls back to the last name followed by the first name with no separator,
                // so "Doe" and "Jane" give "DoeJane".
                if (contact.DisplayAs.Length == 0)
                    contact.DisplayAs = contact.LastName + contact.FirstName;
                contact.CompanyName = Get(item, "CompanyName");
                contact.Note = Get(item, "Body");
                // Birthday is read with CallByName rather than Get so that the value keeps its
                // DateTime type; Date then drops any time of day.
                object birthday = Interaction.CallByName(item, "Birthday", CallType.Get);
                // Outlook以4501-01-01表示沒有生日
                if (birthday is DateTime && ((DateTime)birthday).Year < 4501)
                    contact.Birthday = ((DateTime)birthday).Date;
                // Each table row whose Outlook field is non-empty adds one phone with that row's
                // label; the field is read once to test it and again to store it.
                for (int i = 0; i < PhoneFields.GetLength(0); i++)
                    if (Get(item, (string)PhoneFields[i, 1]).Length > 0)
                        contact.AddPhone((M8_CONTACT_LABEL)PhoneFields[i, 0], Get(item, (string)PhoneFields[i, 1]));
                // Email1Address to Email3Address are all stored with the OTHER label, so the
                // original slot number is not kept.
                for (int i = 1; i <= 3; i++)
                    if (Get(item, "Email" + i + "Address").Length > 0)
                        contact.AddEmail(M8_CONTACT_LABEL.OTHER, Get(item, "Email" + i + "Address"));
                if (Get(item, "WebPage").Length > 0)
                    contact.AddWebpage(M8_CONTACT_LABEL.OTHER, Get(item, "WebPage"));
                // Each address property name is built as prefix plus suffix; for example,
                // HomeAddress with City reads HomeAddressCity.
                for (int i = 0; i < AddressFields.GetLength(0); i++)
                {
                    string[] parts = new string[AddressParts.Length];
                    for (int j = 0; j < parts.Length; j++)
                        parts[j] = Get(item, AddressFields[i, 1] + AddressParts[j]);
                    // An address type is added only when at least one of its five parts is
                    // non-empty; the argument list passes parts[4], Country, before parts[3],
                    // PostalCode.
                    if (string.Concat(parts).Length > 0)
                        contact.AddAddress((M8_CONTACT_LABEL)AddressFields[i, 0], parts[0], parts[1], parts[2], parts[4], parts[3]);
                }
                return contact;
            }
        }

        /// <summary>
        ///     把聯繫人作為新的Outlook聯繫人保存到聯繫人文件夾
        /// </summary>
        public void Add(Contact contact)
        {
            // Items.Add creates a new contact item; nothing is stored in the folder until Save is
            // called below.
            object item = ContactFolder.Items.Add((int)OlItemType.olContactItem);
            Set(item, "FirstName", contact.FirstName);
            Set(item, "LastName", contact.LastName);
            Set(item, "FileAs", contact.DisplayAs);
            Set(item, "CompanyName", contact.CompanyName);
            Set(item, "Body", contact.Note);
            // A contact without a birthday leaves the Outlook property untouched.
            if (contact.Birthday.HasValue)
                Interaction.CallByName(item, "Birthday", CallType.Let, contact.Birthday.Value);
            // Each label appears once in PhoneFields, so a phone fills at most one Outlook field.
            // A second phone with the same label is dropped because that field is no longer empty,
            // and labels missing from the table are dropped too.
            foreach (PhoneProperty phone in contact.Phone)
                for (int i = 0; i < PhoneFields.GetLength(0); i++)
                    if (phone.Label == (int)(M8_CONTACT_LABEL)PhoneFields[i, 0] && Get(item, (string)PhoneFields[i, 1]).Length == 0)
                        Set(item, (string)PhoneFields[i, 1], phone.PhoneNumber);
            // At most three e-mail addresses are written, in list order, to Email1Address through
            // Email3Address; any further ones are ignored.
            for (int i = 0; i < 3 && i < contact.Email.Count; i++)
                Set(item, "Email" + (i + 1) + "Address", contact.Email[i].Email);
            // Only the first web page is kept.
            if (contact.Webpage.Count > 0)
                Set(item, "WebPage", contact.Webpage[0].Webpage);
            // Unlike phones, a later address with the same label overwrites all five parts written
            // by an earlier one.
            foreach (AddressProperty address in contact.Address)
                for (int i = 0; i < AddressFields.GetLength(0); i++)
                    if (address.Label == (int)(M8_CONTACT_LABEL)AddressFields[i, 0])
                    {
                        string[] parts = { address.Street, address.City, address.State, address.PostalCode, address.Country };
                        for (int j = 0; j < parts.Length; j++)
                            Set(item, AddressFields[i, 1] + AddressParts[j], parts[j]);
                    }
            Interaction.CallByName(item, "Save", CallType.Method);
            // The item is not kept in a field, so Dispose would not reach it; it is released here
            // after saving.
            CommonPlus.ReleaseComObject(ref item);
        }

        private static string Get(object item, string name)
        {
            // A null property value comes back as an empty string, so callers can test Length
            // directly.
            return Convert.ToString(Interaction.CallByName(item, name, CallType.Get)) ?? string.Empty;
        }

        private static void Set(object item, string name, string value)
        {
            // Null is written as an empty string, so a null field on the Contact clears the
            // Outlook property.
            Interaction.CallByName(item, name, CallType.Let, value ?? string.Empty);
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        protected virtual void Dispose(bool disposing)
        {
            // The contact folder is released before the namespace and the application it was
            // opened through.
            if (!disposed)
            {
                // 先釋放聯繫人文件夾，再釋放MAPI命名空間和Outlook程序
                CommonPlus.ReleaseComObject(ref objContactFolders);
                CommonPlus.ReleaseComObject(ref objOutlookNamespace);
                CommonPlus.ReleaseComObject(ref objOutlook);
                disposed = true;
            }
        }

        /// <summary>
        ///     枚举文件夹内所有Item
        /// </summary>
        private enum OlDefaultFolders
        {
            olFolderDrafts = 16,
            olFolderInbox = 6,
            olFolderSentMail = 5,

            olFolderDeletedItems = 3,
            olFolderOutbox = 4,
            olFolderJunk = 23,
            olFolderTasks = 13,
            olFolderCalendar = 9,
            //约会，开会等都叫约会项
            olFolderContacts = 10,
            olFolderJournal = 11,

            olFolderNotes = 12,

            olFolderConflicts = 19,
            olFolderSyncIssues = 20,
            olFolderLocalFailures = 21,
            olFolderServerFailures = 22,

            olFolderRssFeeds = 25,
            olFolderToDo = 28,

            olFolderManagedEmail = 29,
            olPublicFoldersAllPublicFolders = 18
        }

        /// <summary>
        ///     枚举Item类型
        /// </summary>
        private enum OlItemType
        {
            olMailItem = 0,
            olAppointmentItem,
            /// <summary>
            /// Implicit numbering from olMailItem = 0 gives olContactItem the value 2, which Add
            /// passes to Items.Add.
            /// </summary>
            olContactItem,
            olTaskItem,
            olJournalItem,
            olNoteItem,
            olPostItem,
            olDistributionListItem
        }
    }
}
