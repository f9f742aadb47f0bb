/*
 * Models one phone-book contact and moves it to and from the connected device. Single-valued
 * fields live in private members. Phones, emails, web pages, addresses, QQ and MSN entries share
 * one propertyList and are told apart by their property id, and each typed getter filters that
 * list into a fresh copy. TryParse rebuilds the contact from a device byte record, and Update
 * serialises it back in the matching id-tagged layout, uploading a local picture first when
 * needed. While the parent collection is being edited, Update and Delete act only locally;
 * otherwise they call the device.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Net.Sockets;
using System.Collections.Generic;
using Net.Sgoliver.NRtfTree;
using Net.Sgoliver.NRtfTree.Core;


namespace M8Device.PocketOutlook
{
    /// <summary>
    /// 联系人
    /// </summary>
    public class Contact : PimItem
    {
        /// <summary>
        /// 联系人属性集合
        /// </summary>
        internal List<Property> propertyList = new List<Property>();

        #region Public Properties

        /// <summary>
        /// 生日
        /// </summary>
        private DateTime? birthday = null;
        /// <summary>
        /// 生日
        /// </summary>
        public DateTime? Birthday
        {
            get { return birthday; }
            set { birthday = value; }
        }

        /// <summary>
        /// 分组
        /// </summary>
        private string groups = string.Empty;
        /// <summary>
        /// 分组
        /// </summary>
        public string Groups
        {
            get { return groups; }
            set { groups = value; }
        }

        /// <summary>
        /// 公司
        /// </summary>
        private string companyName = string.Empty;
        /// <summary>
        /// 公司
        /// </summary>
        public string CompanyName
        {
            get { return companyName; }
            set { companyName = value; }
        }

        /// <summary>
        /// 显示名
        /// </summary>
        private string displayAs = string.Empty;
        /// <summary>
        /// 显示名
        /// </summary>
        public string DisplayAs
        {
            get { return displayAs; }
            set { displayAs = value; }
        }

        /// <summary>
        /// 姓
        /// </summary>
        private string firstName = string.Empty;
        /// <summary>
        /// 姓
        /// </summary>
        public string FirstName
        {
            get { return firstName; }
            set { firstName = value; }
        }

        /// <summary>
        /// 名
        /// </summary>
        private string lastName = string.Empty;
        /// <summary>
        /// 名
        /// </summary>
        public string LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        private string note = string.Empty;
        /// <summary>
        /// 备注
        /// </summary>
        public string Note
        {
            get { return note; }
            set { note = value; }
        }

        /// <summary>
        /// 头像
        /// </summary>
        private string picture = string.Empty;
        /// <summary>
        /// 头像
        /// </summary>
        public string Picture
        {
            get { return picture; }
            set { picture = value; }
        }

        /// <summary>
        /// 头像图片
        /// </summary>
        private Image pictureImage = null;
        /// <summary>
        /// 头像图片
        /// </summary>
        public Image PictureImage
        {
            get { return pictureImage; }
            set { pictureImage = value; }
        }

        /// <summary>
        /// 铃声
        /// </summary>
        private string ringTone = string.Empty;
        /// <summary>
        /// 铃声
        /// </summary>
        public string RingTone
        {
            get { return ringTone; }
            set { ringTone = value; }
        }

        /// <summary>
        /// 电话
        /// </summary>
        public List<PhoneProperty> Phone
        {
            // Builds a new list on every read by scanning propertyList for the PHONE id and
            // casting. Adding to or removing from the returned list does not touch the contact, so
            // use AddPhone and DeletePhone instead. The cast depends on every PHONE-id entry being
            // a PhoneProperty.
            get
            {
                List<PhoneProperty> ret = new List<PhoneProperty>();
                foreach (Property property in this.propertyList)
                {
                    if (property.PropertyID == ((int)M8_CONTACT_PROPERTY.PHONE))
                    {
                        ret.Add((PhoneProperty)property);
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// 邮箱
        /// </summary>
        public List<EmailProperty> Email
        {
            // Filters by the EMAIL id in the same way as Phone. Each read costs a full pass over
            // propertyList, so callers that need the list several times should keep one copy.
            get
            {
                List<EmailProperty> ret = new List<EmailProperty>();
                foreach (Property property in this.propertyList)
                {
                    if (property.PropertyID == ((int)M8_CONTACT_PROPERTY.EMAIL))
                    {
                        ret.Add((EmailProperty)property);
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// 主页
        /// </summary>
        public List<WebpageProperty> Webpage
        {
            // Filters by the WEBPAGE id. Results keep the order in which entries were added or
            // parsed.
            get
            {
                List<WebpageProperty> ret = new List<WebpageProperty>();
                foreach (Property property in this.propertyList)
                {
                    if (property.PropertyID == ((int)M8_CONTACT_PROPERTY.WEBPAGE))
                    {
                        ret.Add((WebpageProperty)property);
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// 住址
        /// </summary>
        public List<AddressProperty> Address
        {
            // Filters by the ADDRESS id. The list is new, but its entries are the contact's own
            // AddressProperty objects, so changing a field on one changes the contact.
            get
            {
                List<AddressProperty> ret = new List<AddressProperty>();
                foreach (Property property in this.propertyList)
                {
                    if (property.PropertyID == ((int)M8_CONTACT_PROPERTY.ADDRESS))
                    {
                        ret.Add((AddressProperty)property);
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// QQ号
        /// </summary>
        public List<QQProperty> QQ
        {
            // Filters by the QQ id into a new list. Entries are the stored objects, not copies.
            get
            {
                List<QQProperty> ret = new List<QQProperty>();
                foreach (Property property in this.propertyList)
                {
                    if (property.PropertyID == ((int)M8_CONTACT_PROPERTY.QQ))
                    {
                        ret.Add((QQProperty)property);
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// Msn号
        /// </summary>
        public List<MsnProperty> MSN
        {
            // Filters by the MSN id into a new list. Entries are the stored objects, not copies.
            get
            {
                List<MsnProperty> ret = new List<MsnProperty>();
                foreach (Property property in this.propertyList)
                {
                    if (property.PropertyID == ((int)M8_CONTACT_PROPERTY.MSN))
                    {
                        ret.Add((MsnProperty)property);
                    }
                }
                return ret;
            }
        }
        #endregion

        #region Public Method

        /// <summary>
        /// 添加电话
        /// </summary>
        /// <param name="label">标签</param>
        /// <param name="phoneNumber">电话号码</param>
        /// <returns></returns>
        public bool AddPhone(M8_CONTACT_LABEL label, string phoneNumber)
        {
            // Wraps the label and number in a new PhoneProperty and hands it to the overload
            // below.
            return AddPhone(new PhoneProperty(label, phoneNumber));
        }

        /// <summary>
        /// 添加电话
        /// </summary>
        /// <param name="phone">电话</param>
        /// <returns></returns>
        public bool AddPhone(PhoneProperty phone)
        {
            // Appends with no duplicate check, so the same label and number can be stored twice.
            // Call ContainPhone first to avoid that. The result is true once the entry is in the
            // list.
            try
            {
                propertyList.Add(phone);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 判断是否存在指定电话
        /// </summary>
        /// <param name="phone">电话</param>
        /// <returns></returns>
        public bool ContainPhone(PhoneProperty phone)
        {
            // Matches by label and number with string ==, not by reference, so a freshly built
            // PhoneProperty with the same values is found. For example, a stored entry with label
            // 1 and number "123" matches new PhoneProperty((M8_CONTACT_LABEL)1, "123").
            foreach (PhoneProperty p in Phone)
            {
                if (p.Label == phone.Label && p.PhoneNumber == phone.PhoneNumber)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 删除电话
        /// </summary>
        /// <param name="phone">电话</param>
        /// <returns></returns>
        public bool DeletePhone(PhoneProperty phone)
        {
            // Contains and Remove compare with Property.Equals. So the first entry with the same
            // id, label and number is removed, even if it is a different object, and only one is
            // removed per call. The result is true whether or not anything matched.
            try
            {
                if (propertyList.Contains(phone))
                    propertyList.Remove(phone);
                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// 添加电子邮件
        /// </summary>
        /// <param name="label">标签</param>
        /// <param name="email">Email地址</param>
        /// <returns></returns>
        public bool AddEmail(M8_CONTACT_LABEL label, string email)
        {
            // Wraps the label and address in a new EmailProperty and passes it on.
            return AddEmail(new EmailProperty(label, email));
        }

        /// <summary>
        /// 添加电子邮件
        /// </summary>
        /// <param name="email">Email</param>
        /// <returns></returns>
        public bool AddEmail(EmailProperty email)
        {
            // Appends without checking for an equal entry, like AddPhone.
            try
            {
                propertyList.Add(email);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 判断是否存在指定邮箱
        /// </summary>
        /// <param name="email">email</param>
        /// <returns></returns>
        public bool ContainEmail(EmailProperty email)
        {
            // Compares label and address text, so an equal but separately built EmailProperty is
            // found.
            foreach (EmailProperty e in Email)
            {
                if (e.Label == email.Label && e.Email == email.Email)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 删除邮箱
        /// </summary>
        /// <param name="email">邮箱</param>
        /// <returns></returns>
        public bool DeleteEmail(EmailProperty email)
        {
            // Removes the first value-equal entry; the result is true even when none was present.
            try
            {
                if (propertyList.Contains(email))
                    propertyList.Remove(email);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 添加网站
        /// </summary>
        /// <param name="label">标签</param>
        /// <param name="webpage">网站</param>
        /// <returns></returns>
        public bool AddWebpage(M8_CONTACT_LABEL label, string webpage)
        {
            // Wraps the label and address in a new WebpageProperty and passes it on.
            return AddWebpage(new WebpageProperty(label, webpage));
        }

        /// <summary>
        /// 添加网站
        /// </summary>
        /// <param name="webpage">网站</param>
        /// <returns></returns>
        public bool AddWebpage(WebpageProperty webpage)
        {
            // Appends without a duplicate check; use ContainWebpage first if repeats matter.
            try
            {
                propertyList.Add(webpage);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 判断是否含有某网站
        /// </summary>
        /// <param name="webpage">网站</param>
        /// <returns></returns>
        public bool ContainWebpage(WebpageProperty webpage)
        {
            // Matches by label and web address text, not by object identity.
            foreach (WebpageProperty w in Webpage)
            {
                if (w.Label == webpage.Label && w.Webpage == webpage.Webpage)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 删除网站
        /// </summary>
        /// <param name="webpage">网站</param>
        /// <returns></returns>
        public bool DeleteWebpage(WebpageProperty webpage)
        {
            // Removes at most one value-equal entry and reports true whether or not one existed.
            try
            {
                if (propertyList.Contains(webpage))
                    propertyList.Remove(webpage);
                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// 添加QQ号
        /// </summary>
        /// <param name="label">标签</param>
        /// <param name="qq">QQ号</param>
        /// <returns></returns>
        public bool AddQQ(M8_CONTACT_LABEL label, string qq)
        {
            // Wraps the label and number in a new QQProperty and passes it on.
            return AddQQ(new QQProperty(label, qq));
        }

        /// <summary>
        /// 添加QQ号
        /// </summary>
        /// <param name="qq">qq</param>
        /// <returns></returns>
        public bool AddQQ(QQProperty qq)
        {
            // Appends without a duplicate check.
            try
            {
                propertyList.Add(qq);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 判断是否存在指定QQ
        /// </summary>
        /// <param name="qq">QQ</param>
        /// <returns></returns>
        public bool ContainQq(QQProperty qq)
        {
            // Compares label and number text of each stored QQ entry.
            foreach (QQProperty q in QQ)
            {
                if (q.Label == qq.Label && q.QQ == qq.QQ)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 删除QQ
        /// </summary>
        /// <param name="qq">QQ</param>
        /// <returns></returns>
        public bool DeleteQQ(QQProperty qq)
        {
            // Removes the first entry equal by id, label and value; true even if nothing matched.
            try
            {
                if (propertyList.Contains(qq))
                    propertyList.Remove(qq);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 添加Msn
        /// </summary>
        /// <param name="label">标签</param>
        /// <param name="msn">msn</param>
        /// <returns></returns>
        public bool AddMsn(M8_CONTACT_LABEL label, string msn)
        {
            // Wraps the label and account in a new MsnProperty and passes it on.
            return AddMsn(new MsnProperty(label, msn));
        }

        /// <summary>
        /// 添加Msn
        /// </summary>
        /// <param name="msn">msn</param>
        /// <returns></returns>
        public bool AddMsn(MsnProperty msn)
        {
            // Appends without a duplicate check.
            try
            {
                propertyList.Add(msn);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 判断是否存在指定Msn
        /// </summary>
        /// <param name="msn">msn</param>
        /// <returns></returns>
        public bool ContainMsn(MsnProperty msn)
        {
            // Compares label and account text of each stored MSN entry.
            foreach (MsnProperty m in MSN)
            {
                if (m.Label == msn.Label && m.MSN == msn.MSN)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 删除Msn
        /// </summary>
        /// <param name="msn"></param>
        /// <returns></returns>
        public bool DeleteMsn(MsnProperty msn)
        {
            // Removes the first value-equal entry; true even if nothing matched.
            try
            {
                if (propertyList.Contains(msn))
                    propertyList.Remove(msn);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 添加住址
        /// </summary>
        /// <param name="label">标签</param>
        /// <param name="street">街道</param>
        /// <param name="city">城市</param>
        /// <param name="state">州/省</param>
        /// <param name="country">国家</param>
        /// <param name="postalCode">邮政编码</param>
        public bool AddAddress(M8_CONTACT_LABEL label, string street, string city, string state, string country, string postalCode)
        {
            // Street comes first here and in the AddressProperty constructor, while the device
            // record lists city first. TryParse reorders the fields before calling this.
            return AddAddress(new AddressProperty(label, street, city, state, country, postalCode));
        }
        /// <summary>
        /// 添加住址
        /// </summary>
        /// <param name="address">住址</param>
        public bool AddAddress(AddressProperty address)
        {
            try
            {
                // Appends without a duplicate check; ContainAddress can be used first.
                propertyList.Add(address);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 判断是否存在指定地址
        /// </summary>
        /// <param name="address">地址</param>
        /// <returns></returns>
        public bool ContainAddress(AddressProperty address)
        {
            // Unlike the other Contain methods, this calls string.Equals on the stored entry's
            // fields. The stored entries' Country, City, State, Street and PostalCode must
            // therefore be non-null, while a null field on the argument simply fails the match.
            foreach (AddressProperty a in Address)
            {
                if (a.Label == address.Label && a.Country.Equals(address.Country) &&
                    a.City.Equals(address.City) && a.State.Equals(address.State) &&
                    a.Street.Equals(address.Street) && a.PostalCode.Equals(address.PostalCode))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 删除地址
        /// </summary>
        /// <param name="address">地址</param>
        /// <returns></returns>
        public bool DeleteAddress(AddressProperty address)
        {
            try
            {
                // Matching goes through AddressProperty.Equals, so the label and all five fields
                // must agree before an entry is removed.
                if (propertyList.Contains(address))
                    propertyList.Remove(address);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 是否属于某分组
        /// </summary>
        /// <param name="groupName">分组名称</param>
        /// <returns></returns>
        public bool IsBelongToGroup(string groupName)
        {
            bool isBelongToSpecifyGroup = false;
            // A null or empty group name asks whether the contact has no group at all. It returns
            // true only when groups is also null or empty.
            if (string.IsNullOrEmpty(groupName))
            {
                if (string.IsNullOrEmpty(groups))
                {
                    isBelongToSpecifyGroup = true;
                }
            }
            else
            {
                // Otherwise the stored group text is split by ContactCollection.SplitGroups. Each
                // part is compared exactly and case-sensitively with groupName, and the first hit
                // stops the loop.
                string[] groupArray = ContactCollection.SplitGroups(groups);
                if (groupArray != null && groupArray.Length > 0)
                {
                    foreach (string group in groupArray)
                    {
                        if (group.Equals(groupName))
                        {
                            isBelongToSpecifyGroup = true;
                            break;
                        }
                    }
                }
            }

            return isBelongToSpecifyGroup;
        }

        /// <summary>
        /// 清空联系人数据
        /// </summary>
        public void Clear()
        {
            // Resets every field to its initial value and empties propertyList. ItemId is left as
            // it was, so a following TryParse keeps it unless the record carries a CONTACTID
            // entry.
            birthday = null;
            groups = string.Empty;
            companyName = string.Empty;
            displayAs = string.Empty;
            firstName = string.Empty;
            lastName = string.Empty;
            note = string.Empty;
            picture = string.Empty;
            pictureImage = null;
            ringTone = string.Empty;
            propertyList.Clear();
        }

        #endregion

        #region Override Method
        public override bool Delete()
        {
            // While the parent collection is in edit mode, only the local copy is removed, found
            // by its index in the parent, and the device is not contacted.
            if (parent != null && parent.IsBeingEdited)
            {
                int index = parent.IndexOf(this);
                Delete(index);
                return true;
            }
            else
            {
                byte[] outData;
                ByteWriter bw = new ByteWriter();
                // The delete request carries only this contact's Poomid.
                bw.Write(this.Poomid);
                int ret = Device.Instance.Command.Invoke(Function.DeleteContact, bw.Buffer, out outData);
                // Any return code but Error.NoError from the device counts as failure; success
                // removes the contact locally.
                if (ret != (int)Error.NoError)
                {
                    return false;
                }
                else
                {
                    // Only after the device confirms is the contact also removed from its parent,
                    // if it has one.
                    if (parent != null)
                    {
                        int index = parent.IndexOf(this);
                        Delete(index);
                    }
                    return true;
                }
            }
        }

        #endregion

        #region Update Member
        /// <summary>
        /// 刷新项目信息
        /// </summary>
        public void Refresh(int oid)
        {
            // Asks the device for the contact with the given id. On a non-negative result with
            // data, it reads a length-prefixed block and hands it to TryParse, which first clears
            // all local fields.
            byte[] bytes;
            ByteWriter writer = new ByteWriter();
            writer.Write(oid);
            int result = Device.Instance.Command.Invoke(Function.GetContactInfo, writer.Buffer, out bytes);
            // A negative result or an empty reply leaves every local field untouched.
            if (result >= 0 && bytes != null && bytes.Length > 0)
            {
                ByteReader reader = new ByteReader(ref bytes);
                if (!reader.IsEnd)
                {
                    int len = 0;
                    // The reply starts with the record length, and exactly that many following
                    // bytes are parsed.
                    len = reader.ReadInt32();
                    byte[] itemBytes = reader.ReadByte(len);
                    TryParse(itemBytes);
                }
                // base.Update runs whenever data arrived, even if the reader was already at its
                // end.
                base.Update();
            }
        }

        /// <summary>
        /// 刷新项目信息
        /// </summary>
        public void Refresh()
        {
            // Reloads the contact under its own Poomid.
            Refresh(Poomid);
        }
        #endregion

        /// <summary>
        /// 设置头像图片
        /// </summary>
        /// <param name="fileName">图片路径</param>
        public void SetPicture(string fileName)
        {
        }

        /// <summary>
        /// 刷新联系人图片
        /// </summary>
        /// <returns></returns>
        public bool RefreshPictureImage()
        {
            // Loads the device file named by picture into pictureImage. It returns true only when
            // that succeeds. An empty path, no connected device or a missing device file returns
            // false and keeps the current image.
            if (!string.IsNullOrEmpty(this.picture))
            {
                if ((Device.Instance != null) && Device.Instance.IsConnected)
                {
                    if (FileDevice.Exists(this.picture))
                    {
                        //首先创建临时文件
                        string filePath = Path.GetTempFileName();

                        FileHelper fileHelper = new FileHelper();
                        // The device file is copied onto the local temp path before it is opened.
                        fileHelper.CopyFromDevice(this.picture, filePath);
                        if (File.Exists(filePath))
                        {
                            try
                            {
                                // GDI+ needs the source stream to stay open for the image's
                                // lifetime, so pictureImage is a copy made while it is open.
                                using (FileStream fileStream = new FileStream(filePath, FileMode.Open))
                                using (Image image = Image.FromStream(fileStream))
                                {
                                    pictureImage = new Bitmap(image);
                                    return true;
                                }
                            }
                            catch
                            {
                            }
                            finally
                            {
                                // The temp copy is deleted whether the load succeeded or decoding
                                // threw. A decoding error is swallowed and the method ends with
                                // false.
                                File.Delete(filePath);
                            }
                        }
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// 拷贝其他联系人数据到当前联系人内，包括ItemId
        /// </summary>
        /// <param name="source">源</param>
        /// <returns></returns>
        public bool Cover(Contact source)
        {
            // Copies everything including ItemId, so the target then stands for the same device
            // record as the source.
            return Cover(source, true);
        }

        /// <summary>
        /// 拷贝其他联系人数据到当前联系人内
        /// </summary>
        /// <param name="source">源头</param>
        /// <param name="isCoverItemId">是否覆盖ItemId</param>
        /// <returns></returns>
        public bool Cover(Contact source, bool isCoverItemId)
        {
            // With isCoverItemId false, the target keeps its own ItemId, so a later Update writes
            // the copied data under the target's own id.
            if (isCoverItemId)
            {
                this.ItemId = source.ItemId;
            }
            birthday = source.birthday;
            groups = source.groups;
            companyName = source.companyName;
            displayAs = source.displayAs;
            firstName = source.firstName;
            lastName = source.lastName;
            note = source.note;
            // The image is duplicated into a new Bitmap, so disposing either contact's image does
            // not affect the other.
            this.PictureImage = source.PictureImage == null ? null : new Bitmap(source.PictureImage);
            picture = source.picture;
            ringTone = source.ringTone;
            // A new list is built, but it holds the same Property objects as the source. Editing
            // an entry's value through one contact therefore changes it in both.
            propertyList = new List<Property>();
            foreach (Property p in source.propertyList)
            {
                propertyList.Add(p);
            }
            // Always reports true; there is no failure path.
            return true;
        }

        /// <summary>
        /// 重写ToString
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Shows only the display name; an unset one gives an empty string.
            return displayAs;
        }
        public static bool IsNullOrEmpty(Contact contact)
        {
            // A null contact counts as empty. Otherwise the chain stops at the first field that is
            // set. For example, a contact with ItemId 0, no text, no birthday and an empty
            // propertyList returns true; adding one phone makes it false.
            if (contact != null)
            {
                bool isEmpty = true;
                // A non-zero ItemId alone makes the contact non-empty, even with every other field
                // blank.
                if (contact.ItemId != 0)
                {
                    isEmpty = false;
                }
                else if (!string.IsNullOrEmpty(contact.groups))
                {
                    isEmpty = false;
                }
                else if (!string.IsNullOrEmpty(contact.firstName))
                {
                    isEmpty = false;
                }
                else if (!string.IsNullOrEmpty(contact.lastName))
                {
                    isEmpty = false;
                }
                else if (!string.IsNullOrEmpty(contact.companyName))
                {
                    isEmpty = false;
                }
                else if (!string.IsNullOrEmpty(contact.note))
                {
                    isEmpty = false;
                }
                else if (!string.IsNullOrEmpty(contact.picture))
                {
                    isEmpty = false;
                }
                else if (!string.IsNullOrEmpty(contact.ringTone))
                {
                    isEmpty = false;
                }
                else if (!string.IsNullOrEmpty(contact.displayAs))
                {
                    isEmpty = false;
                }
                else if (contact.birthday != null)
                {
                    isEmpty = false;
                }
                else if (contact.propertyList.Count != 0)
                {
                    isEmpty = false;
                }
                return isEmpty;
            }
            return true;
        }

        /// <summary>
        /// 更新到手机，fPoomId标识改变
        /// </summary>
        /// <returns></returns>
        public override bool Update()
        {

            // The staging folder is the temp path trimmed of separators at both ends, plus
            // M8ContactPhoto and a separator. For example, "C:\Temp\" becomes
            // "C:\Temp\M8ContactPhoto\".
            string tempPath = Path.GetTempPath();
            string imgTempDirectory = tempPath.Trim(new char[] { Path.DirectorySeparatorChar }) +
                Path.DirectorySeparatorChar + @"M8ContactPhoto" + Path.DirectorySeparatorChar;
            //设备上保存图片的目录
            string materialDirectory = DeviceDirectory.ContactPhotoFolder;

            // Only a contact already added to a collection can be saved; otherwise the else branch
            // throws.
            if (isAdded)
            {
                if (parent != null && parent.IsBeingEdited)
                {
                    //如果是在编辑状态只是修改属性
                    return base.Update();
                }
                if (!parent.IsBeingEdited)
                {
                    // The record is built in inner and then written into outer as one block, which
                    // is what the device call receives.
                    ByteWriter outer = new ByteWriter();
                    ByteWriter inner = new ByteWriter();
                    ByteWriter temp = null;

                    // The leading flag is 0 for a new contact and 1 for an existing one, and
                    // ItemId follows it.
                    if (isNew)
                    {
                        inner.Write(0);
                    }
                    else
                    {
                        inner.Write(1);
                    }

                    inner.Write(this.ItemId);
                    // Each scalar field goes out as its property id followed by its value.
                    // TryParse dispatches on the id, so the value written after each id must have
                    // the type that id is read with.
                    inner.Write((int)M8_CONTACT_PROPERTY.GROUPS);
                    inner.Write(groups);
                    inner.Write((int)M8_CONTACT_PROPERTY.COMPANYNAME);
                    inner.Write(companyName);
                    inner.Write((int)M8_CONTACT_PROPERTY.RINGTONE);
                    inner.Write(ringTone);
                    // A picture is uploaded only when an image is set and the stored device path
                    // is empty or no longer exists on the device. An existing path is sent as is.
                    if ((this.PictureImage != null) &&
                        (string.IsNullOrEmpty(this.Picture) || !FileDevice.Exists(this.Picture)))
                    {
                        // Any failure while saving or copying is swallowed, and the previous
                        // picture path is then sent unchanged.
                        try
                        {
                            if (!Directory.Exists(imgTempDirectory))
                            {
                                Directory.CreateDirectory(imgTempDirectory);
                            }

                            // A GUID name keeps uploads apart. The same name is used locally and
                            // on the device; for example, abc.jpg is saved in the staging folder
                            // and copied to ContactPhotoFolder plus abc.jpg.
                            string tempFileName = Guid.NewGuid().ToString() + ".jpg";
                            string localFilePath = imgTempDirectory + tempFileName;
                            string deviceFilePath = materialDirectory + tempFileName;

                            this.PictureImage.Save(localFilePath, ImageFormat.Jpeg);
                            if (File.Exists(localFilePath))
                            {
                                FileHelper fileHelper = new FileHelper();
                                if (fileHelper.CopyToDevice(localFilePath, deviceFilePath))
                                {
                                    // Picture changes only after a successful copy. This must
                                    // happen before the PICTURE field below is written, so that
                                    // the new device path is the one sent.
                                    this.Picture = deviceFilePath;
                                }
                                // The local JPEG is removed whether or not the copy succeeded.
                                File.Delete(localFilePath);
                            }
                        }
                        catch
                        { }
                    }
                    inner.Write((int)M8_CONTACT_PROPERTY.PICTURE);
                    inner.Write(picture);
                    inner.Write((int)M8_CONTACT_PROPERTY.FIRSTNAME);
                    inner.Write(firstName);
                    inner.Write((int)M8_CONTACT_PROPERTY.LASTNAME);
                    inner.Write(lastName);
                    inner.Write((int)M8_CONTACT_PROPERTY.DISPLAYAS);
                    inner.Write(displayAs);
                    inner.Write((int)M8_CONTACT_PROPERTY.BIRTHDAY);
                    // A null birthday gives an empty string, and a set one the wire date.
                    if (birthday.HasValue)
                        inner.Write(birthday.Value);
                    else
                        inner.Write(string.Empty);
                    inner.Write((int)M8_CONTACT_PROPERTY.NOTE);
                    // Note text goes out as RTF in code page 936, the Simplified Chinese page.
                    // TryParse decodes with the same page, so both sides must stay in step.
                    Encoding gb2312Encoding = Encoding.GetEncoding(936);
                    using (MemoryStream ms = new MemoryStream())
                    {
                        RTFWriter rtw = new RTFWriter(ms, gb2312Encoding);
                        rtw.Writer(note);
                        // The RTF bytes are taken only after the writer has filled the memory
                        // stream.
                        inner.Write(ms.ToArray());
                    }

                    // Each list property is written only when it has entries: first its id, then
                    // the entry count, then all entries packed into one sub-buffer. Every read of
                    // this.Phone rescans propertyList, and the count and entries agree because
                    // nothing is added in between.
                    if (this.Phone.Count > 0)
                    {
                        inner.Write((int)M8_CONTACT_PROPERTY.PHONE);
                        inner.Write(this.Phone.Count);
                        temp = new ByteWriter();
                        foreach (PhoneProperty phone in this.Phone)
                        {
                            temp.Write(phone.Label);
                            temp.Write(phone.PhoneNumber);
                        }
                        inner.Write(temp.Buffer);
                    }
                    if (this.Email.Count > 0)
                    {
                        inner.Write((int)M8_CONTACT_PROPERTY.EMAIL);
                        inner.Write(this.Email.Count);
                        temp = new ByteWriter();
                        foreach (EmailProperty email in this.Email)
                        {
                            temp.Write(email.Label);
                            temp.Write(email.Email);
                        }
                        inner.Write(temp.Buffer);
                    }
                    if (this.Webpage.Count > 0)
                    {
                        inner.Write((int)M8_CONTACT_PROPERTY.WEBPAGE);
                        inner.Write(this.Webpage.Count);
                        temp = new ByteWriter();
                        foreach (WebpageProperty webpage in this.Webpage)
                        {
                            temp.Write(webpage.Label);
                            temp.Write(webpage.Webpage);
                        }
                        inner.Write(temp.Buffer);
                    }
                    if (this.Address.Count > 0)
                    {
                        inner.Write((int)M8_CONTACT_PROPERTY.ADDRESS);
                        inner.Write(this.Address.Count);
                        temp = new ByteWriter();
                        // Address fields go out as label, city, state, country, street and postal
                        // code, the same order in which TryParse reads them.
                        foreach (AddressProperty address in this.Address)
                        {
                            temp.Write(address.Label);
                            temp.Write(address.City);
                            temp.Write(address.State);
                            temp.Write(address.Country);
                            temp.Write(address.Street);
                            temp.Write(address.PostalCode);
                        }
                        inner.Write(temp.Buffer);
                    }
                    if (this.QQ.Count > 0)
                    {
                        inner.Write((int)M8_CONTACT_PROPERTY.QQ);
                        inner.Write(this.QQ.Count);
                        temp = new ByteWriter();
                        foreach (QQProperty qq in this.QQ)
                        {
                            temp.Write(qq.Label);
                            temp.Write(qq.QQ);
                        }
                        inner.Write(temp.Buffer);
                    }
                    if (this.MSN.Count > 0)
                    {
                        inner.Write((int)M8_CONTACT_PROPERTY.MSN);
                        inner.Write(this.MSN.Count);
                        temp = new ByteWriter();
                        foreach (MsnProperty msn in this.MSN)
                        {
                            temp.Write(msn.Label);
                            temp.Write(msn.MSN);
                        }
                        inner.Write(temp.Buffer);
                    }
                    // The finished inner record becomes the single payload of the update request.
                    outer.Write(inner.Buffer);

                    Console.WriteLine(DateTime.Now.ToString());
                    byte[] recvData;
                    int ret = Device.Instance.Command.Invoke(Function.UpdateContact, outer.Buffer, out recvData);
                    Console.WriteLine(DateTime.Now.ToString());
                    // On success, the reply begins with the contact's device id, which replaces
                    // ItemId. A newly created contact gets the device's id this way. base.Update
                    // runs only in this case.
                    if (ret == (int)Error.NoError && recvData != null && recvData.Length > 0)
                    {
                        ByteReader reader = new ByteReader(ref recvData);
                        int poomId = reader.ReadInt32();
                        this.ItemId = poomId;
                        base.Update();
                    }
                    // The result reflects only the device code, so NoError with an empty reply
                    // gives true without changing ItemId.
                    return ret == (int)Error.NoError;
                }
            }
            else
            {
                throw new Exception("请增加到联系人集合对象后再执行该功能");
            }
            return false;
        }

        /// <summary>
        /// 解析字节数组解析联系人对象
        /// </summary>
        /// <param name="bytes">字节数组</param>
        /// <returns>解析成功返回true, 失败返回false</returns>
        public bool TryParse(byte[] bytes)
        {
            // Clears first, so a null or empty input leaves an empty contact (ItemId aside) and
            // returns false.
            Clear();
            if (bytes != null && bytes.Length > 0)
            {
                ByteReader br = new ByteReader(ref bytes);
                // The record is a run of int property ids, each followed by its value. Reading
                // continues until the reader reports its end.
                while (!br.IsEnd)
                {
                    switch ((M8_CONTACT_PROPERTY)br.ReadInt32())
                    {
                        case M8_CONTACT_PROPERTY.CONTACTID:
                            // This id sets ItemId. Update never writes a CONTACTID entry; it sends
                            // ItemId in its header instead.
                            this.ItemId = br.ReadInt32();
                            break;
                        case M8_CONTACT_PROPERTY.GROUPS:
                            this.Groups = br.ReadString();
                            break;
                        case M8_CONTACT_PROPERTY.COMPANYNAME:
                            this.CompanyName = br.ReadString();
                            break;
                        case M8_CONTACT_PROPERTY.RINGTONE:
                            this.RingTone = br.ReadString();
                            break;
                        case M8_CONTACT_PROPERTY.PICTURE:
                            this.Picture = br.ReadString();
                            break;
                        case M8_CONTACT_PROPERTY.FIRSTNAME:
                            this.FirstName = br.ReadString();
                            break;
                        case M8_CONTACT_PROPERTY.LASTNAME:
                            this.LastName = br.ReadString();
                            break;
                        case M8_CONTACT_PROPERTY.DISPLAYAS:
                            this.DisplayAs = br.ReadString();
                            break;
                        case M8_CONTACT_PROPERTY.BIRTHDAY:
                            string strBirthday = br.ReadString();
                            // A birthday that cannot be parsed, or is empty, becomes null.
                            DateTime birthday = new DateTime();
                            this.Birthday = DateTime.TryParse(strBirthday, out birthday) ? birthday : (DateTime?)null;
                            break;
                        case M8_CONTACT_PROPERTY.NOTE:
                            // The note arrives as a byte array holding RTF in code page 936.
                            // NRtfTree extracts the plain text, and trailing whitespace is
                            // trimmed. An empty array leaves note as the empty string Clear set.
                            byte[] noteBuffer = br.ReadByteArray();
                            if (noteBuffer.Length > 0)
                            {
                                Encoding encGb2312 = Encoding.GetEncoding(936);
                                string rtfString = encGb2312.GetString(noteBuffer);

                                RtfTree tree = new RtfTree();
                                tree.LoadRtfText(rtfString);
                                note = tree.Text.TrimEnd();
                            }
                            break;
                        case M8_CONTACT_PROPERTY.PHONE:
                            // Each list property carries a count and then one more int before its
                            // entries, and only the count drives the loop. Entries go through the
                            // Add methods, so they are stored in propertyList as typed objects.
                            int phoneCount = br.ReadInt32();
                            int phoneArrayLen = br.ReadInt32();
                            for (int i = 0; i < phoneCount; i++)
                            {
                                int label = br.ReadInt32();
                                string phoneNumber = br.ReadString();
                                this.AddPhone((M8_CONTACT_LABEL)label, phoneNumber);
                            }
                            break;
                        case M8_CONTACT_PROPERTY.EMAIL:
                            int emailCount = br.ReadInt32();
                            int emailArrayLen = br.ReadInt32();
                            for (int i = 0; i < emailCount; i++)
                            {
                                int label = br.ReadInt32();
                                string email = br.ReadString();
                                this.AddEmail((M8_CONTACT_LABEL)label, email);
                            }
                            break;
                        case M8_CONTACT_PROPERTY.WEBPAGE:
                            int webpageCount = br.ReadInt32();
                            int webpageArrayLen = br.ReadInt32();
                            for (int i = 0; i < webpageCount; i++)
                            {
                                int label = br.ReadInt32();
                                string webpage = br.ReadString();
                                this.AddWebpage((M8_CONTACT_LABEL)label, webpage);
                            }
                            break;
                        case M8_CONTACT_PROPERTY.ADDRESS:
                            int addressCount = br.ReadInt32();
                            int addressArrayLen = br.ReadInt32();
                            for (int i = 0; i < addressCount; i++)
                            {
                                // Fields arrive city first, then state, country, street and postal
                                // code. They are passed to AddAddress in its street-first order.
                                int label = br.ReadInt32();
                                string city = br.ReadString();
                                string state = br.ReadString();
                                string country = br.ReadString();
                                string street = br.ReadString();
                                string postalCode = br.ReadString();
                                this.AddAddress((M8_CONTACT_LABEL)label, street, city, state, country, postalCode);
                            }
                            break;
                        case M8_CONTACT_PROPERTY.QQ:
                            int qqCount = br.ReadInt32();
                            int qqArrayLen = br.ReadInt32();
                            for (int i = 0; i < qqCount; i++)
                            {
                                int label = br.ReadInt32();
                                string qq = br.ReadString();
                                this.AddQQ((M8_CONTACT_LABEL)label, qq);
                            }
                            break;
                        case M8_CONTACT_PROPERTY.MSN:
                            int msnCount = br.ReadInt32();
                            int msnArrayLen = br.ReadInt32();
                            for (int i = 0; i < msnCount; i++)
                            {
                                int label = br.ReadInt32();
                                string msn = br.ReadString();
                                this.AddMsn((M8_CONTACT_LABEL)label, msn);
                            }
                            break;
                        // An unknown id makes the reader skip every remaining byte, so all later
                        // entries in the record are ignored and the loop ends.
                        default:
                            //没有找到的进行兼容
                            br.ReadByte(br.DataLength - br.ReadedPosition);
                            Console.WriteLine("Default");
                            break;
                    }
                }
                // True means the loop reached the end of the data, not that every id was
                // recognised.
                return true;
            }
            return false;
        }
    }
}
