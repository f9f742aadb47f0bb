/*
 * Imports every .vcf card in the temp folder as a phone contact. Sync lists the files and runs
 * them through Common.Import. For each file, the card is parsed, converted by ToContact, added to
 * the contact collection and updated, and its display name becomes the progress text. Label maps
 * vCard type bit flags onto the phone's contact labels.
 */
using System;
using M8Device;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using MobileSyncGuide;
using M8Device.PocketOutlook;
namespace M8ImportSyncGuide
{
    public class ContactSync : SyncInterface
    {
        public event EventHandler<SyncProgressEventArgs> SyncProgress;
        public event EventHandler<SyncCompletedEventArgs> SyncCompleted;
        
        private Device mobile = null;
        private string tmpFolder = string.Empty;
        
        public ContactSync(Device mobile, string tmpFolder)
        {
            this.mobile = mobile;
            this.tmpFolder = tmpFolder;
        }

        /// <summary>
        /// 把文件夹中的每个 .vcf 名片写入手机。
        /// </summary>
        public void Sync()
        {
            // A missing folder yields a null list, which Import treats as empty, so only the
            // completed event fires.
            List<string> files = Directory.Exists(tmpFolder) ? new List<string>(Directory.GetFiles(tmpFolder, "*.vcf")) : null;
            Common.Import(this, mobile, files, delegate(string file)
            {
                Contact contact = ToContact(vCardTool.FromFile(file));
                ContactCollection.Instance.Add(contact);
                contact.Update();
                return contact.DisplayAs;
            }, SyncProgress, SyncCompleted);
        }

        /// <summary>
        /// N 为“姓;名”，FN 为显示名；TEL/EMAIL/ADR 的类型换成手机的标签。
        /// </summary>
        internal static Contact ToContact(vCardTool card)
        {
            Contact contact = new Contact();
            // Example: N "Doe;John;;;" gives last name Doe and first name John; a value with no
            // ';' leaves the first name empty.
            string[] name = card["N"].Split(';');
            contact.LastName = name[0];
            contact.FirstName = name.Length > 1 ? name[1] : string.Empty;
            contact.DisplayAs = card["FN"];
            // Only the first ORG component is kept, so "Acme;Sales" gives Acme.
            contact.CompanyName = card["ORG"].Split(';')[0];
            contact.Note = card["NOTE"];
            DateTime birthday;
            // An empty or unparsable BDAY leaves Birthday as the new contact had it.
            if (DateTime.TryParse(card["BDAY"], CultureInfo.InvariantCulture, DateTimeStyles.None, out birthday))
                contact.Birthday = birthday;
            // The five flags line up with Label's MOBILE, FAX, HOME, WORK, PERSONAL order. E-mail
            // and address pass 0 for the first two, and since type & 0 is 0, they never get MOBILE
            // or FAX.
            foreach (PhoneNumber phone in card.PhoneNumbers)
                contact.AddPhone(Label((int)phone.NumberType, (int)PhoneNumberType_enum.Cellular, (int)PhoneNumberType_enum.Fax,
                    (int)PhoneNumberType_enum.Home, (int)PhoneNumberType_enum.Work, (int)PhoneNumberType_enum.Preferred), phone.Number);
            foreach (EmailAddress email in card.EmailAddresses)
                contact.AddEmail(Label((int)email.EmailType, 0, 0, (int)EmailAddressType_enum.Home, (int)EmailAddressType_enum.Work,
                    (int)EmailAddressType_enum.Preferred), email.Email);
            foreach (DeliveryAddress address in card.DeliveryAddresses)
                contact.AddAddress(Label((int)address.AddressType, 0, 0, (int)DeliveryAddressType_enum.Home, (int)DeliveryAddressType_enum.Work,
                    (int)DeliveryAddressType_enum.Preferred), address.Street, address.Locality, address.Region, address.Country, address.PostalCode);
            return contact;
        }

        /// <summary>
        /// 按 MOBILE、FAX、HOME、WORK、PERSONAL 的次序取第一个含有的类型，都没有时为 OTHER。
        /// </summary>
        private static M8_CONTACT_LABEL Label(int type, params int[] flags)
        {
            M8_CONTACT_LABEL[] labels = { M8_CONTACT_LABEL.MOBILE, M8_CONTACT_LABEL.FAX, M8_CONTACT_LABEL.HOME, M8_CONTACT_LABEL.WORK, M8_CONTACT_LABEL.PERSONAL };
            // Flags are tested in order and the first match wins, so a phone type with both the
            // Home and Work bits gets HOME; flags must have at most five entries to stay within
            // labels.
            for (int i = 0; i < flags.Length; i++)
                if ((type & flags[i]) != 0)
                    return labels[i];
            return M8_CONTACT_LABEL.OTHER;
        }
    }
}
