/*
 * Keeps the contacts of the connected device in one shared collection and moves them between the
 * device, XML files and this in-memory list. DoBulkRead clears the list and fills it from
 * length-prefixed records that the device returns. DoBulkUpdate writes each new or changed contact
 * as a flag, its ID and property-tag/value pairs into one buffer, sends it, and applies the IDs
 * the device sends back. DoBulkDelete sends the IDs of marked items and removes those items
 * locally once the device accepts. Group methods rewrite each contact's Groups string, whose names
 * are separated by ", ", before sending group commands. Export and import use one DataSet table
 * per contact, and phone lookup compares numbers after stripping them down to digits.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Drawing.Imaging;
using System.Drawing;
using System.IO;

namespace M8Device.PocketOutlook
{
    /// <summary>
    /// Instance lazily creates the one object, and the private constructor means no other instance
    /// can be made. The single event subscription in the constructor therefore happens once.
    /// </summary>
    public class ContactCollection : PimItemCollection
    {
        /// <summary>
        /// Holds the one shared collection, created the first time Instance is read.
        /// </summary>
        private static ContactCollection s_m_contactCollection = null;

        /// <summary>
        /// temporary picture location
        /// </summary>
        private string mTmpLocationFolder = string.Empty;
        /// <summary>
        /// Folder on the device that receives exported contact photos. DoBulkUpdate appends a
        /// generated file name to it, and the result becomes the contact's Picture path.
        /// </summary>
        private string mDeviceContactPhotoFolder = string.Empty;

        /// <summary>
        /// Used only to copy the temporary JPEG from the PC to the device in DoBulkUpdate.
        /// </summary>
        private FileHelper mFileHelper = null;
        /// <summary>
        /// Init ContactCollection
        /// </summary>
        private ContactCollection()
        {
            // Trailing and leading backslashes are trimmed before the subfolder is appended, so
            // the separator is never doubled. For example, "C:\Temp\" becomes
            // "C:\Temp\M8ContactPhoto\".
            this.mTmpLocationFolder = Path.GetTempPath().Trim(new char[] { '\\' }) + "\\M8ContactPhoto\\";
            this.mDeviceContactPhotoFolder = DeviceDirectory.ContactPhotoFolder;
            mFileHelper = new FileHelper();

            // The handler stays attached for the life of the singleton, because nothing in this
            // class detaches it.
            SocketMessage.Instance.ContactNofity += new SocketMessage.DBNotify(Instance_ContactNofity);
        }        

        /// <summary>
        /// Instance  contactcollection
        /// </summary>
        public static ContactCollection Instance
        {
            get
            {
                // The first caller creates the collection. Every later call returns that same
                // object.
                if (s_m_contactCollection == null)
                {
                    s_m_contactCollection = new ContactCollection();
                }
                return s_m_contactCollection;
            }
        }

        #region private virtual method
        /// <summary>
        /// Reads the device's reply to UpdateContact as a run of 32-bit integers, and turns each
        /// one into a DataResult ID in the order received. If ByteReader throws partway through,
        /// the partial list is discarded and null is returned, which DoBulkUpdate treats the same
        /// as an empty reply.
        /// </summary>
        private List<DataResult> TryParseResult(ref byte[] result)
        {
            List<DataResult> dataResults = new List<DataResult>();
            ByteReader r = new ByteReader(ref result);
            try
            {
                while (!r.IsEnd)
                {
                    DataResult dataResult = new DataResult();
                    dataResult.ID = r.ReadInt32();
                    dataResults.Add(dataResult);
                }
                return dataResults;
            }
            catch
            {

            }
            // Reached only when reading threw.
            return null;
        }
        /// <summary>
        /// Get all contacts from the device
        /// </summary>
        /// <returns>Get the results of the success</returns>
        internal override bool DoBulkRead()
        {
            // The list is emptied before the device call, so a failed or empty read leaves the
            // collection empty. The method still returns true in that case.
            this.Clear();
            Console.WriteLine("GetAllContact " + DateTime.Now.ToString());
            byte[] result;
            // Any nonzero return lets parsing go ahead here. DoBulkUpdate and DoBulkDelete read
            // their results differently.
            int count = Device.Instance.Command.Invoke(M8Device.Function.GetAllContact, null, out result);
            Console.WriteLine("GetAllContact " + DateTime.Now.ToString());
            if (count != 0)
            {
                if (result != null && result.Length > 0)
                {
                    // The reply is a sequence of records, each laid out as an int32 length
                    // followed by that many bytes of one serialized contact.
                    ByteReader r = new ByteReader(ref result);
                    while (!r.IsEnd)
                    {
                        int length = 0;
                        length = r.ReadInt32();
                        byte[] buffer = r.ReadByte(length);
                        // A zero-length record produces no contact, and the loop moves on to the
                        // next length prefix.
                        if (buffer != null && buffer.Length > 0)
                        {
                            Contact newContact = new Contact();

                            // Contacts loaded from the device are marked as existing. A later
                            // DoBulkUpdate then sends them with flag 1 (update) rather than 0
                            // (new).
                            newContact.isNew = false;
                            newContact.TryParse(buffer);
                            // This goes through the Add overload in this class. If two records in
                            // one reply share a DisplayAs, the second one reaches the DataConflict
                            // handler.
                            this.Add(newContact);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Update contacts on the device
        /// </summary>
        /// <returns>Get the results of the success</returns>
        internal override bool DoBulkUpdate()
        {
            // Positions in the list are recorded rather than IDs, because the IDs the device
            // returns are matched back to items by position in the same order.
            List<int> updateSelections = new List<int>();
            for (int index = 0; index < this.Count; index++)
            {
                if (this[index].isChanged || this[index].isNew)
                {
                    updateSelections.Add(index);
                }
            }
            if (updateSelections.Count > 0)
            {
                // The outer writer gathers every contact's record into the single payload for
                // UpdateContact.
                ByteWriter writer = new ByteWriter();
                foreach (int selection in updateSelections)
                {

                    // An item that is not a Contact writes nothing, but its index stays in
                    // updateSelections. The result count can then differ from the selection count,
                    // and in that case no IDs are applied.
                    Contact contact = this[selection] as Contact;
                    if (contact != null)
                    {
                        ByteWriter w = new ByteWriter();
                        ByteWriter ww = null;
                        // Each record starts with a flag (0 for new, 1 for update) and the ItemId.
                        // After that come pairs of a property tag and its value, always in the
                        // order written below.
                        if (contact.isNew)
                        {
                            w.Write(0);//isNew
                        }
                        else
                        {
                            w.Write(1);//isUpdate
                        }
                        w.Write(contact.ItemId);
                        w.Write((Int32)M8_CONTACT_PROPERTY.GROUPS);
                        w.Write(contact.Groups);
                        w.Write((Int32)M8_CONTACT_PROPERTY.COMPANYNAME);
                        w.Write(contact.CompanyName);
                        w.Write((Int32)M8_CONTACT_PROPERTY.RINGTONE);
                        w.Write(contact.RingTone);
                        // A photo is exported only when an image is held in memory and Picture is
                        // empty or names no file that exists on the device. Otherwise the current
                        // Picture path is sent unchanged.
                        if (contact.PictureImage != null &&
                            (string.IsNullOrEmpty(contact.Picture) ||
                            !FileDevice.Exists(contact.Picture)))
                        {
                            // Any failure while saving or copying is swallowed. The contact is
                            // then sent with whatever Picture it had before.
                            try
                            {
                                if (!Directory.Exists(this.mTmpLocationFolder))
                                {
                                    Directory.CreateDirectory(this.mTmpLocationFolder);
                                }
                                // A GUID file name keeps repeated exports from overwriting each
                                // other. The same name is used in the temporary folder and the
                                // device folder.
                                string pFileName = Guid.NewGuid().ToString() + ".jpg";
                                string locationFileName = this.mTmpLocationFolder + pFileName;
                                string deviceFileName = this.mDeviceContactPhotoFolder + pFileName;
                                using (Bitmap bmp = new Bitmap(contact.PictureImage))
                                {
                                    // A new Bitmap copy of PictureImage is saved as JPEG and
                                    // disposed as soon as the file is written.
                                    bmp.Save(locationFileName, ImageFormat.Jpeg);
                                }
                                if (System.IO.File.Exists(locationFileName))
                                {
                                    // Picture is repointed only if the copy succeeds. The
                                    // temporary file is deleted in both cases.
                                    if (this.mFileHelper.CopyToDevice(locationFileName, deviceFileName))
                                    {
                                        contact.Picture = deviceFileName;
                                    }
                                    System.IO.File.Delete(locationFileName);
                                }
                            }
                            catch
                            { }
                        }
                        w.Write((Int32)M8_CONTACT_PROPERTY.PICTURE);
                        w.Write(contact.Picture);
                        w.Write((Int32)M8_CONTACT_PROPERTY.FIRSTNAME);
                        w.Write(contact.FirstName);
                        w.Write((Int32)M8_CONTACT_PROPERTY.LASTNAME);
                        w.Write(contact.LastName);
                        w.Write((Int32)M8_CONTACT_PROPERTY.DISPLAYAS);
                        w.Write(contact.DisplayAs);
                        w.Write((Int32)M8_CONTACT_PROPERTY.BIRTHDAY);
                        // The BIRTHDAY tag is followed either by the date value or by an empty
                        // string when no birthday is set.
                        if (contact.Birthday.HasValue)
                            w.Write(contact.Birthday.Value);
                        else
                            w.Write(string.Empty);
                        w.Write((Int32)M8_CONTACT_PROPERTY.NOTE);
                        // The note is converted to RTF with the code-page-936 encoding, and the
                        // resulting bytes are written as the NOTE value.
                        Encoding enc = Encoding.GetEncoding(936);
                        using (MemoryStream stream = new MemoryStream())
                        {
                            Net.Sgoliver.NRtfTree.Core.RTFWriter rtfWriter = new Net.Sgoliver.NRtfTree.Core.RTFWriter(stream, enc);
                            rtfWriter.Writer(contact.Note);
                            w.Write(stream.ToArray());
                        }
                        // Each multi-value list is written as a tag, an item count and then one
                        // buffer of label/value pairs. An empty list writes nothing at all. For
                        // example, two phones produce PHONE, 2 and then a buffer holding label1,
                        // number1, label2, number2.
                        if (contact.Phone.Count > 0)
                        {
                            w.Write((Int32)M8_CONTACT_PROPERTY.PHONE);
                            w.Write(contact.Phone.Count);
                            ww = new ByteWriter();
                            foreach (PhoneProperty phone in contact.Phone)
                            {
                                ww.Write(phone.Label);
                                ww.Write(phone.PhoneNumber);
                            }
                            w.Write(ww.Buffer);
                        }

                        if (contact.Email.Count > 0)
                        {
                            w.Write((Int32)M8_CONTACT_PROPERTY.EMAIL);
                            w.Write(contact.Email.Count);
                            ww = new ByteWriter();
                            foreach (EmailProperty email in contact.Email)
                            {
                                ww.Write(email.Label);
                                ww.Write(email.Email);
                            }
                            w.Write(ww.Buffer);
                        }

                        if (contact.Webpage.Count > 0)
                        {
                            w.Write((Int32)M8_CONTACT_PROPERTY.WEBPAGE);
                            w.Write(contact.Webpage.Count);
                            ww = new ByteWriter();
                            foreach (WebpageProperty webpage in contact.Webpage)
                            {
                                ww.Write(webpage.Label);
                                ww.Write(webpage.Webpage);
                            }
                            w.Write(ww.Buffer);
                        }

                        // Each address contributes six strings: label, city, state, country,
                        // street and postal code, in that order.
                        if (contact.Address.Count > 0)
                        {
                            w.Write((Int32)M8_CONTACT_PROPERTY.ADDRESS);
                            w.Write(contact.Address.Count);
                            ww = new ByteWriter();
                            foreach (AddressProperty address in contact.Address)
                            {
                                ww.Write(address.Label);
                                ww.Write(address.City);
                                ww.Write(address.State);
                                ww.Write(address.Country);
                                ww.Write(address.Street);
                                ww.Write(address.PostalCode);
                            }
                            w.Write(ww.Buffer);
                        }

                        if (contact.QQ.Count > 0)
                        {
                            w.Write((Int32)M8_CONTACT_PROPERTY.QQ);
                            w.Write(contact.QQ.Count);
                            ww = new ByteWriter();
                            foreach (QQProperty qq in contact.QQ)
                            {
                                ww.Write(qq.Label);
                                ww.Write(qq.QQ);
                            }
                            w.Write(ww.Buffer);
                        }

                        if (contact.MSN.Count > 0)
                        {
                            w.Write((Int32)M8_CONTACT_PROPERTY.MSN);
                            w.Write(contact.MSN.Count);
                            ww = new ByteWriter();
                            foreach (MsnProperty msn in contact.MSN)
                            {
                                ww.Write(msn.Label);
                                ww.Write(msn.MSN);
                            }
                            w.Write(ww.Buffer);
                        }

                        // Appends the finished contact record to the combined payload.
                        writer.Write(w.Buffer);
                    }
                }
                Console.WriteLine(this.Count);
                Console.WriteLine(DateTime.Now.ToString());
                byte[] result;
                // All selected contacts go to the device in one call, and a return of 0 is treated
                // as success here.
                int ret = Device.Instance.Command.Invoke(M8Device.Function.UpdateContact, writer.Buffer, out result);
                Console.WriteLine(DateTime.Now.ToString());
                if (ret == 0)
                {
                    if (result != null && result.Length > 0)
                    {
                        List<DataResult> results = this.TryParseResult(ref result);
                        if (results != null && results.Count > 0)
                        {
                            // IDs are applied only when the reply has exactly one ID per selected
                            // index. For example, with selections [2, 5, 7] and IDs [40, 41, 42],
                            // item 2 gets 40, item 5 gets 41 and item 7 gets 42. With any other
                            // count, every ID stays unchanged.
                            if (updateSelections.Count == results.Count)
                            {
                                int r = 0;
                                foreach (int index in updateSelections)
                                {
                                    if (this[index].ItemId != results[r].ID)
                                        this[index].ItemId = results[r].ID;
                                    r++;
                                }
                            }
                        }

                        // The base update runs after the new IDs are in place and before the isNew
                        // flags are cleared.
                        base.DoBulkUpdate();
                        // Once isNew is cleared, later updates send these items with flag 1.
                        foreach (PimItem item in this)
                        {
                            if (item.isNew)
                            {
                                item.isNew = false;
                            }
                        }
                    }
                }
                // Returns true whenever anything was selected, even when the device call or the
                // reply failed. It returns false only when nothing needed sending.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Delete contacts on the device
        /// </summary>
        /// <returns>Get the results of the success</returns>
        internal override bool DoBulkDelete()
        {
            // Unlike DoBulkUpdate, this collects ItemIds rather than positions, because the device
            // identifies deleted contacts only by ID.
            List<int> deleteSelections = new List<int>();
            foreach (PimItem item in this)
            {
                if (item.isDeleted)
                {
                    deleteSelections.Add(item.ItemId);
                }
            }
            if (deleteSelections.Count > 0)
            {
                ByteWriter writer = new ByteWriter();
                foreach (int id in deleteSelections)
                {
                    // The payload is just the marked IDs, one int32 each, with no count or other
                    // header.
                    writer.Write(id);
                }
                byte[] result;
                Console.WriteLine(DateTime.Now.ToString());
                int r = Device.Instance.Command.Invoke(M8Device.Function.DeleteContact, writer.Buffer, out result);
                Console.WriteLine(DateTime.Now.ToString());

                // Local removal goes ahead only when the device reports success (Error.NoError);
                // any other result keeps the contacts and returns false.
                if (r == (int)Error.NoError)
                {
                    base.DoBulkDelete();

                    lock (this)
                    {
                        // Walking backwards keeps RemoveAt from shifting items that have not been
                        // checked yet.
                        for (int index = this.Count - 1; index >= 0; index--)
                        {
                            if (this[index].isDeleted)
                            {
                                this.RemoveAt(index);
                            }
                        }
                    }
                }
                else
                    return false;
            }
            // Also returns true when no item was marked for deletion, without contacting the
            // device.
            return true;
        }
        #endregion
       
        /// <summary>
        /// Replace the new group name
        /// </summary>
        /// <param name="groups">old groups</param>
        /// <param name="oldGroupName">the old group name</param>
        /// <param name="replaceGroupName">the new group name</param>
        private string ReplaceGroupName(string groups, string oldGroupName, string replaceGroupName)
        {
            // Rebuilds the group string and swaps in the replacement wherever a name matches
            // exactly (case-sensitive). For example, "A, B, C" with old "B" and new "X" becomes
            // "A, X, C". A null or empty string is returned as it is.
            if (string.IsNullOrEmpty(groups)) return groups;

            string newGroup = string.Empty;
            string[] _groups = SplitGroups(groups);
            if (_groups != null)
            {
                foreach (string g in _groups)
                {
                    if (!g.Equals(oldGroupName))
                    {
                        newGroup = UniteGroups(newGroup, g);
                    }
                    else
                    {
                        newGroup = UniteGroups(newGroup, replaceGroupName);
                    }

                }
            }
            return newGroup;
        }

        /// <summary>
        /// Remove the group name from string
        /// </summary>
        /// <param name="oldGroups">old groups</param>
        /// <param name="deletedGroupName">should delete the group name</param>
        private string DeleteGroupName(string oldGroups, params string[] deletedGroupName)
        {
            // Rebuilds the group string without the listed names, matching exactly. For example,
            // "A, B, C" with "B" removed gives "A, C", and removing every name gives an empty
            // string.
            if (string.IsNullOrEmpty(oldGroups) || deletedGroupName == null) return oldGroups;

            string newGroups = string.Empty;
            string[] _groups = SplitGroups(oldGroups);
            // Duplicate names in the delete list are collapsed, which does not change the result.
            List<string> _deleteList = new List<string>();
            foreach (string _dg in deletedGroupName)
            {
                if (!_deleteList.Contains(_dg))
                {
                    _deleteList.Add(_dg);
                }
            }
            if (_groups != null)
            {
                foreach (string _g in _groups)
                {
                    if (!_deleteList.Contains(_g))
                    {
                        newGroups = UniteGroups(newGroups, _g);
                    }
                }
            }

            return newGroups;
        }

        /// <summary>
        /// Two numbers match when their normalized forms are equal strings. For example, "+86
        /// 138-0000-0000" and "13800000000" both normalize to "13800000000".
        /// </summary>
        private bool ComparePhoneNumber(string telNum1, string telNum2)
        {
            if (PhoneNumberFormat(telNum1, true).Equals(PhoneNumberFormat(telNum2, true)))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Regex.Replace keeps only digits and the characters '&amp;', '^' and '+'. The first
        /// matching prefix from the fixed list is then removed. A null number makes Regex.Replace
        /// throw.
        /// </summary>
        private string PhoneNumberFormat(string telNum, bool isTrimPresixion)
        {
            string pn = telNum;
            pn = System.Text.RegularExpressions.Regex.Replace(pn, "[^0-9&^+]", "");
            string newPN = pn;
            string[] trimStrs =
                new string[] { 
                "12593","17909","79458","11618","197202",
                "12591","17911","17951","17996","11808",
                "10131","10193","12520",
                "106","+86","+852","+886","+853","+1",
                "+7","+44","+61"
                };
            pn = TrimStart(newPN, trimStrs);

            return pn;
        }
        /// <summary>
        /// Only the first entry in array order that the string starts with is removed, and only
        /// once. For example, "10612345" does not match the five-digit entries but matches "106",
        /// giving "12345". A string with no matching prefix is returned unchanged.
        /// </summary>
        private string TrimStart(string str, string[] trimString)
        {
            string newStr = str;
            foreach (string trim in trimString)
            {
                if (str.ToLower().StartsWith(trim))
                {
                    newStr = str.Substring(trim.Length);
                    return newStr;
                }
            }

            return newStr;
        }

        #region public

        /// <summary>
        /// Raised by Add when an incoming contact has the same DisplayAs as an existing one. The
        /// handler picks the outcome by setting HandleType.
        /// </summary>
        public event EventHandler<DataConflictEventArgs> DataConflict;
        /// <summary>
        /// Raised after group commands that the device reports as successful, and also at the end
        /// of the dictionary UpdateGroup.
        /// </summary>
        public event EventHandler GroupChanged;


        #region public virtual method
        /// <summary>
        /// Add a new item into ContactCollection
        /// </summary>
        /// <param name="newItem"></param>
        public void Add(PimItem newItem)
        {
            // An item that is not a Contact skips the conflict check and is appended, because
            // HandleType keeps its default of New.
            Contact _contact = newItem as Contact;
            Contact conflict = null;
            Contact mergeData = null;
            DataConflictEventArgs args = new DataConflictEventArgs();
            // With no handler attached, or no DisplayAs match, the item is simply appended.
            args.HandleType = ConflictHandleType.New;//add contact for PDA
            if (DataConflict != null)
            {
                // check is conflict?
                if (_contact != null)
                {
                    // Only the first existing contact with an equal DisplayAs is passed to the
                    // handler.
                    foreach (Contact contact in this)
                    {
                        if (contact.DisplayAs.Equals(_contact.DisplayAs))
                        {
                            args.SrcData = _contact;
                            args.TagData = contact;
                            conflict = contact;
                            this.DataConflict(this, args);
                            mergeData = args.TagData;
                            break;
                        }
                    }
                }
            }
            // HandleType can differ from New only after the handler has run, and the handler runs
            // only after conflict was set, so conflict is non-null in the Cover and Edit cases.
            // Cover copies the new data into the existing contact. Cover and Edit push an Update
            // only when that contact already exists on the device. Skip adds nothing.
            switch (args.HandleType)
            {
                case ConflictHandleType.New:
                    base.Add(newItem);
                    break;
                case ConflictHandleType.Cover:
                    conflict.Cover(_contact, false);
                    if (!conflict.isNew)
                        conflict.Update();
                    break;
                case ConflictHandleType.Skip:
                    newItem = null;
                    break;
                case ConflictHandleType.Edit:
                    if (!conflict.isNew)
                        conflict.Update();
                    break;
            }
        }
        /// <summary>
        /// Add a new contact into ContactCollection
        /// </summary>
        public new Contact AddNew()
        {

            // A new Contact is routed through Add, so it can also trigger DataConflict. When
            // AllowNew is false, the base AddNew result is cast to Contact.
            if (this.AllowNew)
            {
                Contact newContact = new Contact();
                this.Add(newContact);
                return newContact;
            }
            return (Contact)base.AddNew();
        }

        /// <summary>
        /// Check if the database contains the specified item.
        /// </summary>
        /// <param name="id"> item ID.</param>
        /// <returns>FALSE if the device does not contain the item in specified id. </returns>
        public bool Contains(int id)
        {
            // A linear scan by ItemId, holding the same lock on this that GetContactByID uses.
            lock (this)
            {
                foreach (Contact item in this)
                {
                    if (item.ItemId == id)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        ///  Clears the items in the current collection and populates the collection with the items from the mobile device.
        /// </summary>
        /// <returns>If the operation fails it will return FALSE.</returns>
        public override bool Refresh()
        {
            // Same as DoBulkRead: clears the collection and reloads it from the device, returning
            // true even when the device sends nothing.
            return this.DoBulkRead();
        }
        #endregion
        #region public  contact function

        public List<GroupInfo> GetGroups()
        {
            List<GroupInfo> groupNameList = new List<GroupInfo>();
            byte[] result;
            // For GetGroup, a return value of 1 counts as success. Any other value yields an empty
            // list, never null.
            int r = Device.Instance.Command.Invoke(M8Device.Function.GetGroup, null, out result);
            if (r == 1)
            {
                if (result != null && result.Length > 0)
                {
                    ByteReader re = new ByteReader(ref result);
                    // The leading count is read so the reader moves past it. The loop then relies
                    // on IsEnd rather than on this count.
                    int count = re.ReadInt32();
                    while (!re.IsEnd)
                    {
                        int length = 0;
                        length = re.ReadInt32();
                        byte[] buffer = re.ReadByte(length);
                        if (buffer != null && buffer.Length > 0)
                        {
                            // Each length-prefixed block can hold several group entries, each laid
                            // out as isSystem, itemId, name and sortId. isSystem is read but not
                            // stored in GroupInfo.
                            ByteReader reGroup = new ByteReader(ref buffer);
                            while (reGroup != null && !reGroup.IsEnd)
                            {
                                int isSystemGroup = reGroup.ReadInt32();
                                int itemId = reGroup.ReadInt32();
                                string groupName = reGroup.ReadString();
                                int sortId = reGroup.ReadInt32();
                                groupNameList.Add(new GroupInfo(itemId, groupName, sortId));
                            }
                        }
                    }
                }
            }
            return groupNameList;
        }

        /// <summary>
        /// Add a group to the device
        /// </summary>
        /// <param name="groupNames"></param>
        public bool AddGroup(params string[] groupNames)
        {
            // Each name becomes one entry of four fields. The itemId is -1 and both isSystem and
            // sortId are 0. A null or empty array returns false without contacting the device.
            if (groupNames != null && groupNames.Length > 0)
            {
                int newItemId = -1;
                byte[] result;
                ByteWriter w = new ByteWriter();
                foreach (string g in groupNames)
                {
                    w.Write(0);//isSystem
                    w.Write(newItemId);//itemId
                    w.Write(g);//groupName
                    w.Write(0);//sortId
                }
                int r = Device.Instance.Command.Invoke(M8Device.Function.UpdateGroup, w.Buffer, out result);
                // Success needs a return of 1 and a non-empty reply. The reply's first int32 is
                // only printed, and GroupChanged fires once for the whole batch.
                if (r == 1)
                {
                    if (result != null && result.Length > 0)
                    {
                        ByteReader re = new ByteReader(ref result);
                        Console.WriteLine(re.ReadInt32());
                        if (this.GroupChanged != null)
                        {
                            this.GroupChanged(this, new EventArgs());
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Copies the list into an array so that the params overload can send all the names in one
        /// call.
        /// </summary>
        public bool AddGroup(List<string> groupNameList)
        {
            if (groupNameList != null && groupNameList.Count > 0)
            {
                string[] strArray = new string[groupNameList.Count];
                for (int i = 0; i < strArray.Length; i++)
                {
                    strArray[i] = groupNameList[i];
                }
                return this.AddGroup(strArray);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Add a new group name
        /// </summary>
        /// <param name="groupName">
        /// the new group should add on the device
        /// </param>
        /// <param name="sortId">
        /// the new group sortId on the device,don't use it, this parameter is preparative for future.
        /// </param>
        public bool AddGroup(string groupName, int sortId)
        {
            byte[] result;
            ByteWriter w = new ByteWriter();
            w.Write(0);//isSystem
            w.Write(sortId);//itemId
            w.Write(groupName);//groupName
            w.Write(0);//sortId
            // Uses the same success rule as the params overload: a return of 1, a non-empty reply,
            // then GroupChanged.
            int r = Device.Instance.Command.Invoke(M8Device.Function.UpdateGroup, w.Buffer, out result);
            if (r == 1)
            {
                if (result != null && result.Length > 0)
                {
                    ByteReader re = new ByteReader(ref result);
                    Console.WriteLine(re.ReadInt32());
                    if (this.GroupChanged != null)
                    {
                        this.GroupChanged(this, new EventArgs());
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Update the group to the new group name
        /// </summary>
        /// <param name="oldGroupName">old group name</param>
        /// <param name="sortId">session</param>
        /// <param name="replaceGroupName">new group name</param>
        /// <param name="contactCount">group count number</param>
        public bool UpdateGroup(string oldGroupName, int sortId, string replaceGroupName, int contactCount)
        {
            // Renames the group inside each member contact's Groups string and then sends (ItemId,
            // Groups) pairs. These local changes stay in place even if the device call fails.
            // sortId and contactCount are not read.
            byte[] result;
            ByteWriter w = new ByteWriter();

            foreach (Contact contact in this)
            {
                if (contact.IsBelongToGroup(oldGroupName))
                {
                    contact.Groups = ReplaceGroupName(contact.Groups, oldGroupName, replaceGroupName);
                    w.Write(contact.ItemId);
                    w.Write(contact.Groups);
                }
            }
            Console.WriteLine(DateTime.Now.ToString());
            int _result = Device.Instance.Command.Invoke(M8Device.Function.UpdateContactGroup, w.Buffer, out result);
            Console.WriteLine(DateTime.Now.ToString());

            // UpdateContactGroup counts as successful on 0 with a non-empty reply, unlike the
            // group commands, which need 1.
            if (_result == 0)
            {
                if (result != null && result.Length > 0)
                {

                    // No contact holds the old name any more, so DeleteGroup finds nothing to
                    // rewrite and goes straight to its DeleteGroup command.
                    if (this.DeleteGroup(oldGroupName))
                    {
                        //update groupName
                        List<GroupInfo> localGroupName = this.GetGroups();
                        bool isSameGroupName = false;
                        foreach (GroupInfo groupInfo in localGroupName)
                        {
                            if (groupInfo.GroupName == replaceGroupName)
                            {
                                isSameGroupName = true;
                                break;
                            }
                        }
                        if (!isSameGroupName)
                        {
                            // The new name is added only if no current group has it.
                            // This call goes to the params overload, which sends itemId -1.
                            this.AddGroup(replaceGroupName);
                        }

                        // GroupChanged can fire several times in one rename: from DeleteGroup,
                        // from AddGroup, and here. True is returned even if AddGroup failed.
                        if (this.GroupChanged != null)
                        {
                            this.GroupChanged(this, new EventArgs());
                        }
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Update all groups
        /// </summary>
        /// <param name="updateGroupNameList">
        /// Dictionary const oldGroupName ,string newGroupName
        /// </param>
        public bool UpdateGroup(Dictionary<string, string> updateGroupNameList)
        {
            // Each key is an old group name. Keys with member contacts are renamed inside those
            // contacts and queued for deletion. Keys without members are queued to be added as new
            // groups. Three device steps then run in order, each only if the one before succeeded.
            if (updateGroupNameList != null && updateGroupNameList.Count > 0)
            {
                List<int> contactIDList = new List<int>();
                List<string> addGroupNameList = new List<string>();
                List<string> deleteGroupList = new List<string>();
                int _result = 0;
                bool isSuccess = true;
                byte[] result = null;
                ByteWriter writer = null;

                foreach (string oldGroupName in updateGroupNameList.Keys)
                {
                    bool isNew = true;
                    foreach (Contact contact in this)
                    {
                        if (contact.IsBelongToGroup(oldGroupName))
                        {
                            isNew = false;
                            // A contact in two renamed groups has its ID recorded twice. Both
                            // records read its current Groups through GetContactByID, so the
                            // device receives the final string both times.
                            contact.Groups = ReplaceGroupName(contact.Groups, oldGroupName, updateGroupNameList[oldGroupName]);
                            contactIDList.Add(contact.ItemId);
                        }
                    }
                    if (isNew)
                    {
                        addGroupNameList.Add(oldGroupName);
                    }
                    else
                    {
                        deleteGroupList.Add(oldGroupName);
                    }
                }
                if (contactIDList.Count > 0)
                {
                    writer = new ByteWriter();
                    foreach (int contactID in contactIDList)
                    {
                        writer.Write(contactID);
                        writer.Write(this.GetContactByID(contactID).Groups);
                    }
                    Console.WriteLine("UpdateGroup-updateContactGroup" + DateTime.Now.ToString());
                    _result = Device.Instance.Command.Invoke(M8Device.Function.UpdateContactGroup, writer.Buffer, out result);
                    Console.WriteLine("UpdateGroup-updateContactGroup" + DateTime.Now.ToString());
                    // Contact groups count as successful here on 0. The DeleteGroup and
                    // UpdateGroup steps below need 1.
                    if (_result != 0)
                    {
                        isSuccess = false;
                    }
                }
                if (isSuccess)
                {
                    if (deleteGroupList.Count > 0)
                    {
                        writer = new ByteWriter();
                        foreach (string g in deleteGroupList)
                        {
                            writer.Write(g);
                        }

                        Console.WriteLine("UpdateGroup-deleteGroup" + DateTime.Now.ToString());
                        _result = Device.Instance.Command.Invoke(M8Device.Function.DeleteGroup, writer.Buffer, out result);
                        Console.WriteLine("UpdateGroup-deleteGroup" + DateTime.Now.ToString());
                        if (_result != 1)
                        {
                            isSuccess = false;
                        }
                    }
                }
                if (isSuccess)
                {
                    if (addGroupNameList.Count > 0)
                    {
                        writer = new ByteWriter();
                        foreach (string oldGroupName in addGroupNameList)
                        {
                            // Each entry sent here has five fields, with the old name in the
                            // second field and the new name in the fourth.
                            writer.Write(1);//isSystem
                            writer.Write(oldGroupName);//itemId
                            writer.Write(0);//session
                            writer.Write(updateGroupNameList[oldGroupName]);//groupName
                            writer.Write(0);//count
                        }

                        Console.WriteLine("UpdateGroup-updateGroup" + DateTime.Now.ToString());
                        _result = Device.Instance.Command.Invoke(M8Device.Function.UpdateGroup, writer.Buffer, out result);
                        Console.WriteLine("UpdateGroup-updateGroup" + DateTime.Now.ToString());
                        if (_result != 1)
                        {
                            isSuccess = false;
                        }
                    }
                }
                // Raised whether or not the steps succeeded.
                if (this.GroupChanged != null)
                {
                    this.GroupChanged(this, new EventArgs());
                }
                return isSuccess;
            }
            // A null or empty dictionary returns true.
            return true;
        }

        /// <summary>
        /// Delete the specified group from device
        /// </summary>
        /// <param name="groupName"></param>
        public bool DeleteGroup(params string[] groupName)
        {
            // Only contacts whose Groups string actually changes are sent. If none change, the
            // buffer is empty and the DeleteGroup command runs directly.
            if (groupName != null && groupName.Length > 0)
            {

                byte[] result = null;
                int r = 0;
                ByteWriter Deletewriter = new ByteWriter();
                foreach (Contact contact in this)
                {
                    string newGroup = DeleteGroupName(contact.Groups, groupName);
                    if (!newGroup.Equals(contact.Groups))
                    {
                        contact.Groups = newGroup;
                        Deletewriter.Write(contact.ItemId);
                        Deletewriter.Write(contact.Groups);
                    }
                }

                if ((Deletewriter.Buffer.Length > 0))
                {
                    Console.WriteLine(DateTime.Now.ToString());
                    r = Device.Instance.Command.Invoke(M8Device.Function.UpdateContactGroup, Deletewriter.Buffer, out result);
                    Console.WriteLine(DateTime.Now.ToString());
                }
                // The group itself is deleted only when no contact needed rewriting, or when
                // UpdateContactGroup returned 0 with a non-empty reply. For example, if one
                // contact drops "B" and the device answers 1, the groups are left in place and
                // false is returned, although the local contacts were already changed.
                if (Deletewriter.Buffer.Length == 0 || (r == 0 && result != null && result.Length > 0))
                {
                    Deletewriter = new ByteWriter();
                    foreach (string s in groupName)
                    {
                        Deletewriter.Write(s);
                    }

                    Console.WriteLine(DateTime.Now.ToString());
                    r = Device.Instance.Command.Invoke(M8Device.Function.DeleteGroup, Deletewriter.Buffer, out result);
                    Console.WriteLine(DateTime.Now.ToString());
                    // DeleteGroup succeeds only with a return of 1 and a non-empty reply.
                    // GroupChanged fires before true is returned.
                    if (r == 1)
                    {
                        if (result != null && result.Length > 0)
                        {
                            ByteReader rr = new ByteReader(ref result);
                            if (this.GroupChanged != null)
                            {
                                this.GroupChanged(this, new EventArgs());
                            }
                            return true;
                        }
                    }
                }

            }
            return false;
        }

        /// <summary>
        /// Copies the list into an array so the params overload runs, with its null and empty
        /// checks.
        /// </summary>
        public bool DeleteGroup(List<string> groupNameList)
        {
            if (groupNameList != null && groupNameList.Count > 0)
            {

                string[] groupItems = new string[groupNameList.Count];
                for (int i = 0; i < groupNameList.Count; i++)
                {
                    groupItems[i] = groupNameList[i];
                }
                return this.DeleteGroup(groupItems);
            }
            return false;
        }

        /// <summary>
        /// Get the name of the call display
        /// </summary>
        /// <param name="telNumber"></param>
        /// <param name="disReplaceUnknow"></param>
        public string GetNamesByTelNumber(string telNumber, string disReplaceUnknow)
        {
            // Each ';'-separated number becomes the matching contact's DisplayAs, or
            // disReplaceUnknow when no contact matches. Every entry is followed by a space, so the
            // result ends with one. For example, "111;222" where only 111 matches gives that
            // contact's DisplayAs, a space, disReplaceUnknow and a space. A null telNumber throws
            // at Split.
            string newTelNumber = string.Empty;
            string[] telNumbers = telNumber.Split(';');
            if (telNumbers.Length > 0)
            {
                Contact contactTem;
                foreach (string number in telNumbers)
                {
                    contactTem = this.GetContactByTelNumber(number);
                    if (contactTem != null)
                    {
                        newTelNumber += contactTem.DisplayAs + " ";
                    }
                    else
                    {
                        newTelNumber += disReplaceUnknow + " ";
                    }
                }
            }
            return newTelNumber;
        }

        /// <summary>
        /// Works like the other overload, except that a matched contact is shown as LastName
        /// followed directly by FirstName with no separator. A number with no match is echoed back
        /// unchanged.
        /// </summary>
        public string GetNamesByTelNumber(string telNumber)
        {
            string newTelNumber = string.Empty;
            string[] telNumbers = telNumber.Split(';');
            if (telNumbers.Length > 0)
            {
                Contact contactTem;
                foreach (string number in telNumbers)
                {
                    contactTem = this.GetContactByTelNumber(number);
                    if (contactTem != null)
                    {
                        newTelNumber += contactTem.LastName + contactTem.FirstName + " ";
                    }
                    else
                    {
                        newTelNumber += number + " ";
                    }
                }
            }
            return newTelNumber;
        }

        /// <summary>
        /// Get the contact from the devices by telephone number
        /// </summary>
        /// <param name="telNumber">Telephone number</param>
        /// <returns>if don't find the contact in device return NULL</returns>
        public Contact GetContactByTelNumber(string telNumber)
        {
            // Returns the first contact, in list order, that has any phone comparing equal, or
            // null if none does. Each comparison normalizes both numbers again, so the cost grows
            // with contacts times phones.
            bool isAdd = false;
            foreach (Contact contact in this)
            {
                isAdd = false;
                foreach (PhoneProperty _phone in contact.Phone)
                {
                    isAdd = isAdd || this.ComparePhoneNumber(telNumber, _phone.PhoneNumber);
                    if (isAdd)
                        break;
                }
                if (isAdd)
                {
                    return contact;
                }
            }
            return null;
        }

        /// <summary>
        /// Get the contact from the devices by id
        /// </summary>
        /// <param name="id">Contact item id</param>
        /// <returns>if don't find the contact in device return NULL</returns>
        public Contact GetContactByID(int id)
        {
            // Locks the collection for the scan and returns the first contact with the ID, or
            // null.
            lock (this)
            {
                foreach (Contact contact in this)
                {
                    if (contact.ItemId == id)
                    {
                        return contact;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// To judge whether the same item by two Contact
        /// </summary>
        /// <param name="contactA">A Contact</param>
        /// <param name="contactB">B Contact</param>
        /// <returns>if they are same items, return true</returns>
        public static bool IsSameItem(Contact contactA, Contact contactB)
        {
            // Two nulls count as the same item, and one null does not. Otherwise the contacts
            // match if Equals says so or if they share an ItemId. A zero ItemId never counts as a
            // match, so two contacts that both have ItemId 0 are the same only through Equals.
            if (contactA == null && contactB == null)
            {
                return true;
            }
            if (contactA == null || contactB == null)
            {
                return false;
            }
            if (contactA.Equals(contactB)
                ||
                (contactA.ItemId != 0 &&
                contactA.ItemId.Equals(contactB.ItemId)))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// comparer to contacts
        /// </summary>
        /// <param name="contactA">contact 1</param>
        /// <param name="contactB">contact 2</param>
        public static bool Compare(Contact contactA, Contact contactB)
        {
            // Compares every field, including ItemId.
            return Compare(contactA, contactB, true);
        }

        /// <param name="contactA">contact 1</param>
        /// <param name="contactB">contact 2</param>
        /// <param name="isCompareItemId">Is compare to itemid </param>
        public static bool Compare(Contact contactA, Contact contactB, bool isCompareItemId)
        {
            // Stops at the first field that differs, and skips ItemId when isCompareItemId is
            // false. Birthday is compared as a nullable value, so two missing birthdays are equal.
            if (contactA == null && contactB == null)
            {
                return true;
            }
            if (contactA == null || contactB == null)
            {
                return false;
            }

            bool isSame = true;
            if (isCompareItemId && contactA.ItemId != contactB.ItemId)
            {
                isSame = false;
            }
            else if (!contactA.LastName.Equals(contactB.LastName))
            {
                isSame = false;
            }
            else if (!contactA.FirstName.Equals(contactB.FirstName))
            {
                isSame = false;
            }
            else if (!contactA.DisplayAs.Equals(contactB.DisplayAs))
            {
                isSame = false;
            }
            else if (!contactA.CompanyName.Equals(contactB.CompanyName))
            {
                isSame = false;
            }
            else if (!contactA.Groups.Equals(contactB.Groups))
            {
                isSame = false;
            }
            else if (!contactA.Birthday.Equals(contactB.Birthday))
            {
                isSame = false;
            }
            else if (!contactA.Note.Equals(contactB.Note))
            {
                isSame = false;
            }
            else if (!contactA.RingTone.Equals(contactB.RingTone))
            {
                isSame = false;
            }
            else if (!contactA.Picture.Equals(contactB.Picture))
            {
                isSame = false;
            }
            else if (contactA.propertyList.Count != contactB.propertyList.Count)
            {
                isSame = false;
            }
            else
            {
                // Both lists are sorted in place so that order does not matter. For example,
                // [email, phone] and [phone, email] compare equal. This reorders the callers' own
                // contacts as a side effect.
                contactA.propertyList.Sort();
                contactB.propertyList.Sort();
                for (int i = 0; i < contactB.propertyList.Count; i++)
                {
                    if (!contactA.propertyList[i].Equals(contactB.propertyList[i]))
                    {
                        isSame = false;
                        break;
                    }

                }
            }
            return isSame;
        }

        /// <summary>
        /// Outputs the contents of the contact collection into an XML file.
        /// </summary>
        /// <param name="fileName">The name of the XML file.</param>
        /// <returns>FALSE if the method fails to save the file.</returns>
        public bool WriteToXml(string fileName, List<Contact> lstContact)
        {
            // Builds one DataTable per contact, with columns Property, Label and Value.
            // ReadFromXml reads these back by position, as 0, 1 and 2. A null list returns false
            // and nothing is written.
            if (lstContact == null) return false;
            try
            {
                using (DataSet ds = new DataSet())
                {
                    int index = 0;
                    // Progress is reported through one shared args object: Count is the total,
                    // Index is 1-based, and Tag is the current contact.
                    ImOrExportEventArgs args = new ImOrExportEventArgs();
                    args.Count = lstContact.Count;
                    foreach (Contact cons in lstContact)
                    {
                        index++;
                        args.Index = index;
                        DataTable dt = new DataTable();
                        dt.Columns.Add("Property");
                        dt.Columns.Add("Label");
                        dt.Columns.Add("Value");
                        // CONTACTID is always written. Scalar fields are written only when
                        // non-empty, so a blank field produces no row at all.
                        dt.Rows.Add(M8_CONTACT_PROPERTY.CONTACTID, string.Empty, cons.ItemId);
                        if (!string.IsNullOrEmpty(cons.Groups))
                        {
                            dt.Rows.Add(M8_CONTACT_PROPERTY.GROUPS, string.Empty, cons.Groups);
                        }
                        if (!string.IsNullOrEmpty(cons.CompanyName))
                        {
                            dt.Rows.Add(M8_CONTACT_PROPERTY.COMPANYNAME, string.Empty, cons.CompanyName);
                        }

                        if (!string.IsNullOrEmpty(cons.RingTone))
                        {
                            dt.Rows.Add(M8_CONTACT_PROPERTY.RINGTONE, string.Empty, cons.RingTone);
                        }

                        if (!string.IsNullOrEmpty(cons.Picture))
                        {
                            dt.Rows.Add(M8_CONTACT_PROPERTY.PICTURE, string.Empty, cons.Picture);
                            // The image is reloaded before it is embedded. It goes into the
                            // PICTUREIMAGE row as base64 JPEG, and a failed conversion still adds
                            // that row with an empty value.
                            cons.RefreshPictureImage();
                            if (cons.PictureImage != null)
                            {

                                string pcImage = string.Empty;
                                try
                                {
                                    pcImage = ImageToBase64(new Bitmap(cons.PictureImage), ImageFormat.Jpeg);
                                }
                                catch
                                { }
                                dt.Rows.Add(M8_CONTACT_PROPERTY.PICTUREIMAGE, string.Empty, pcImage);
                            }
                        }
                        if (!string.IsNullOrEmpty(cons.FirstName))
                        {
                            dt.Rows.Add(M8_CONTACT_PROPERTY.FIRSTNAME, string.Empty, cons.FirstName);
                        }
                        if (!string.IsNullOrEmpty(cons.LastName))
                        {
                            dt.Rows.Add(M8_CONTACT_PROPERTY.LASTNAME, string.Empty, cons.LastName);
                        }
                        if (!string.IsNullOrEmpty(cons.DisplayAs))
                        {
                            dt.Rows.Add(M8_CONTACT_PROPERTY.DISPLAYAS, string.Empty, cons.DisplayAs);
                        }
                        if (cons.Birthday.HasValue)
                        {
                            dt.Rows.Add(M8_CONTACT_PROPERTY.BIRTHDAY, string.Empty, cons.Birthday);
                        }
                        if (!string.IsNullOrEmpty(cons.Note))
                        {
                            dt.Rows.Add(M8_CONTACT_PROPERTY.NOTE, string.Empty, cons.Note);
                        }
                        // Each list item gets its own row with its label in the Label column.
                        // ReadFromXml reads that label back with Convert.ToInt32.
                        foreach (PhoneProperty item in cons.Phone)
                        {
                            dt.Rows.Add(M8_CONTACT_PROPERTY.PHONE, item.Label, item.PhoneNumber);
                        }

                        foreach (EmailProperty item in cons.Email)
                        {
                            dt.Rows.Add(M8_CONTACT_PROPERTY.EMAIL, item.Label, item.Email);
                        }
                        foreach (WebpageProperty item in cons.Webpage)
                        {
                            dt.Rows.Add(M8_CONTACT_PROPERTY.WEBPAGE, item.Label, item.Webpage);
                        }
                        foreach (AddressProperty item in cons.Address)
                        {
                            StringBuilder address = new StringBuilder();
                            // The five address parts are joined by CRLF in the order City, State,
                            // Country, Street, PostalCode. A part that itself contains CRLF would
                            // shift the split on import.
                            address.AppendFormat("{0}\r\n{1}\r\n{2}\r\n{3}\r\n{4}", item.City,
                                item.State, item.Country, item.Street, item.PostalCode);
                            dt.Rows.Add(M8_CONTACT_PROPERTY.ADDRESS, item.Label, address);
                        }
                        foreach (QQProperty item in cons.QQ)
                        {
                            dt.Rows.Add(M8_CONTACT_PROPERTY.QQ, item.Label, item.QQ);
                        }
                        foreach (MsnProperty item in cons.MSN)
                        {
                            dt.Rows.Add(M8_CONTACT_PROPERTY.MSN, item.Label, item.MSN);
                        }
                        args.Tag = cons;
                        // The cancel check comes before the table is added and before anything is
                        // saved, so a cancelled export writes no file.
                        this.RaiseExportEvent(lstContact, args);
                        if(args.Cancel)
                        {
                            return false;
                        }
                        ds.Tables.Add(dt);
                    }
                    try
                    {
                        // The schema is written along with the data so that the same tables and
                        // columns come back on import. A failure while writing returns false.
                        ds.WriteXml(fileName, XmlWriteMode.WriteSchema);
                        return true;
                    }
                    catch
                    { }
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Outputs the contents of the contact collection into an XML file.
        /// </summary>
        /// <param name="fileName">The name of the XML file.</param>
        /// <returns>FALSE if the method fails to save the file.</returns>
        public override bool WriteXml(string fileName)
        {
            // Copies every item into a plain list and exports them all through WriteToXml.
            List<Contact> cons = new List<Contact>();
            foreach (Contact con in this)
            {
                cons.Add(con);
            }
            return this.WriteToXml(fileName, cons);
        }

        /// <summary>
        /// Imports the contacts from an XML file.
        /// </summary>
        /// <param name="fileName">The name of the XML file.</param>
        /// <returns>Get the results of the success</returns>
        public List<Contact> ReadFromXml(string fileName)
        {
            // Returns null when the file is missing, when reading fails, or when a handler
            // cancels. In those cases the contacts parsed so far are discarded.
            if (!File.Exists(fileName)) return null;
            List<Contact> conList = new List<Contact>();
            DataSet ds = new DataSet();
            ImOrExportEventArgs args = new ImOrExportEventArgs();
            int index = 0;
            try
            {
                ds.ReadXml(fileName);
                // Count is the number of tables, one per contact. Tables that make empty contacts
                // are skipped but still advance Index.
                args.Count = ds.Tables.Count;
                foreach (DataTable dt in ds.Tables)
                {
                    index++;
                    args.Index = index;
                    Contact con = new Contact();
                    foreach (DataRow dr in dt.Rows)
                    {
                        try
                        {
                            // A row with an unknown property name, a non-numeric label or an
                            // unparsable value throws. The inner catch then drops only that row
                            // and keeps the rest of the contact.
                            M8_CONTACT_PROPERTY property = (M8_CONTACT_PROPERTY)Enum.Parse(typeof(M8_CONTACT_PROPERTY), dr[0].ToString());
                            int label = 0;
                            string value = string.Empty;
                            switch (property)
                            {
                                case M8_CONTACT_PROPERTY.CONTACTID:
                                    // The exported ItemId is restored, so an imported contact
                                    // keeps the ID it had on export.
                                    con.ItemId = Convert.ToInt32(dr[2]);
                                    break;
                                case M8_CONTACT_PROPERTY.GROUPS:
                                    con.Groups = dr[2].ToString();
                                    break;
                                case M8_CONTACT_PROPERTY.COMPANYNAME:
                                    con.CompanyName = dr[2].ToString();
                                    break;
                                case M8_CONTACT_PROPERTY.RINGTONE:
                                    con.RingTone = dr[2].ToString();
                                    break;
                                case M8_CONTACT_PROPERTY.PICTURE:
                                    con.Picture = dr[2].ToString();
                                    break;
                                case M8_CONTACT_PROPERTY.PICTUREIMAGE:
                                    try
                                    {
                                        con.PictureImage = Base64ToImage(dr[2].ToString());
                                    }
                                    catch
                                    { }
                                    break;
                                case M8_CONTACT_PROPERTY.FIRSTNAME:
                                    con.FirstName = dr[2].ToString();
                                    break;
                                case M8_CONTACT_PROPERTY.LASTNAME:
                                    con.LastName = dr[2].ToString();
                                    break;
                                case M8_CONTACT_PROPERTY.DISPLAYAS:
                                    con.DisplayAs = dr[2].ToString();
                                    break;
                                case M8_CONTACT_PROPERTY.BIRTHDAY:
                                    // The stored text is converted with Convert.ToDateTime, and a
                                    // failure drops only this row.
                                    con.Birthday = Convert.ToDateTime(dr[2].ToString());
                                    break;
                                case M8_CONTACT_PROPERTY.NOTE:
                                    con.Note = dr[2].ToString();
                                    break;
                                case M8_CONTACT_PROPERTY.PHONE:
                                    label = Convert.ToInt32(dr[1]);
                                    value = dr[2].ToString();
                                    con.AddPhone(new PhoneProperty((M8_CONTACT_LABEL)label, value));
                                    break;
                                case M8_CONTACT_PROPERTY.EMAIL:
                                    label = Convert.ToInt32(dr[1]);
                                    value = dr[2].ToString();
                                    con.AddEmail(new EmailProperty((M8_CONTACT_LABEL)label, value));
                                    break;
                                case M8_CONTACT_PROPERTY.WEBPAGE:
                                    label = Convert.ToInt32(dr[1]);
                                    value = dr[2].ToString();
                                    con.AddWebpage(new WebpageProperty((M8_CONTACT_LABEL)label, value));
                                    break;
                                case M8_CONTACT_PROPERTY.ADDRESS:
                                    label = Convert.ToInt32(dr[1]);
                                    value = dr[2].ToString();
                                    string[] split = new string[] { "\r\n" };
                                    string[] values = value.Split(split, StringSplitOptions.None);
                                    // An address with fewer than five CRLF-separated parts is
                                    // skipped. The parts are passed as street, city, state,
                                    // country and postal code, in that order.
                                    if (values != null && values.Length >= 5)
                                    {
                                        con.AddAddress((M8_CONTACT_LABEL)label, values[3], values[0], values[1], values[2], values[4]);
                                    }
                                    break;
                                case M8_CONTACT_PROPERTY.QQ:
                                    label = Convert.ToInt32(dr[1]);
                                    value = dr[2].ToString();
                                    con.AddQQ(new QQProperty((M8_CONTACT_LABEL)label, value));
                                    break;
                                case M8_CONTACT_PROPERTY.MSN:
                                    label = Convert.ToInt32(dr[1]);
                                    value = dr[2].ToString();
                                    con.AddMsn(new MsnProperty((M8_CONTACT_LABEL)label, value));
                                    break;
                            } 
                        }
                        catch
                        {
                        }
                    }
                    // The import event sees the list built so far, and setting Cancel discards the
                    // whole import.
                    if (!Contact.IsNullOrEmpty(con))
                    {
                        args.Tag = con;
                        this.RaiseImportEvent(conList, args);
                        if(args.Cancel)
                        {
                            return null;
                        }
                        conList.Add(con);
                    }
                }
            }
            catch { return null; }
            Console.WriteLine(DateTime.Now.ToString() + ".");
            return conList;
        }

        /// <summary>
        /// Imports the contacts from an XML file.
        /// </summary>
        /// <param name="fileName">The name of the XML file.</param>
        /// <returns>Get the results of the success</returns>
        public override bool ReadXml(string fileName)
        {
            // Imported contacts are appended through Add without clearing the list first. Each one
            // can therefore raise DataConflict against the contacts already present.
            List<Contact> list = this.ReadFromXml(fileName);
            if (list == null)
            {
                return false;
            }
            foreach (Contact c in list)
            {
                this.Add(c);
            }
            return true;
        }

        #region static
        /// <summary>
        /// separate group name
        /// </summary>
        /// <param name="groupNames">
        /// like A, B, C
        /// </param>
        public static string[] SplitGroups(string groupNames)
        {
            // Splits only on the exact separator ", ". For example, "A, B" gives two names, but
            // "A,B" stays one name. Null or empty input gives an empty array, never null.
            if (string.IsNullOrEmpty(groupNames)) return new string[0];
            return groupNames.Split(new string[] { ", " }, StringSplitOptions.None);
        }

        /// <summary>
        /// merger to group name
        /// </summary>
        /// <param name="groupItems">
        /// [A,B,C,D]
        /// </param>
        public static string UniteGroups(params string[] groupItems)
        {
            // Joins the items with ", ". Empty items are dropped only while the result is still
            // empty. For example, ("", "A") gives "A", but ("A", "") gives "A, ".
            if (groupItems == null || groupItems.Length <= 0) return string.Empty;
            string result = string.Empty;
            foreach (string item in groupItems)
            {
                if (string.IsNullOrEmpty(result))
                {
                    result = item;
                }
                else
                {
                    result += ", " + item;
                }
            }
            return result;
        }
        #endregion
        #endregion

        #endregion

        #region Event


        private void Instance_ContactNofity(object sender, SocketMessage.DBEventArgs args)
        {
        }
        #endregion

        #region tools
        /// <summary>
        /// Encodes the image in the given format into memory and returns those bytes as a base64
        /// string.
        /// </summary>
        private String ImageToBase64(Image image, System.Drawing.Imaging.ImageFormat format)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, format);
                byte[] arr = new byte[ms.Length];
                ms.Position = 0;
                ms.Read(arr, 0, arr.Length);
                ms.Close();
                return Convert.ToBase64String(arr);
            }
        }

        /// <summary>
        /// An invalid base64 string throws FormatException, which ReadFromXml catches. The stream
        /// is not closed, because an Image created with Image.FromStream needs its stream to stay
        /// open for as long as the image is in use.
        /// </summary>
        private Image Base64ToImage(string base64String)
        {
            byte[] arr = Convert.FromBase64String(base64String);
            MemoryStream ms = new MemoryStream(arr, 0, arr.Length);
            ms.Write(arr, 0, arr.Length);
            return Image.FromStream(ms, true);
        }
        #endregion
    }
}
