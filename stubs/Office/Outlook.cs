// Stand-in for Microsoft Outlook, the host program that 007's OutlookContact reaches through COM
// ("Outlook.Application"). There is no COM under mono: Microsoft.VisualBasic's CreateObject finds this class by its
// [ProgId] among the assemblies beside the program. It keeps one contacts folder in memory for the whole process
// (what Outlook would store) and records each contact it is given with the properties set on it.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace OfficeStandIn
{
    [ProgId("Outlook.Application")]
    public class OutlookApplication
    {
        /// <summary>The contacts folder (olFolderContacts = 10).</summary>
        public static readonly OutlookFolder Contacts = new OutlookFolder();

        public OutlookNamespace GetNamespace(string type)
        {
            return new OutlookNamespace();
        }
    }

    public class OutlookNamespace
    {
        public OutlookFolder GetDefaultFolder(int folder)
        {
            if (folder != 10)
                throw new NotSupportedException("The Outlook stand-in holds only the contacts folder.");
            return OutlookApplication.Contacts;
        }
    }

    public class OutlookFolder
    {
        public readonly OutlookItems Items = new OutlookItems();
        /// <summary>No sub-folders.</summary>
        public readonly OutlookItems Folders = new OutlookItems();
    }

    public class OutlookItems
    {
        public readonly List<ContactItem> List = new List<ContactItem>();

        public int Count
        {
            get { return List.Count; }
        }

        /// <summary>Outlook counts from 1.</summary>
        public ContactItem Item(int index)
        {
            return List[index - 1];
        }

        /// <summary>A new contact (olContactItem = 2) of this folder; it joins the folder when saved.</summary>
        public ContactItem Add(int itemType)
        {
            return new ContactItem { Folder = this };
        }
    }

    /// <summary>An Outlook contact with the properties the suite reads and writes.</summary>
    public class ContactItem
    {
        internal OutlookItems Folder;
        public string FirstName { get; set; } = "";
        public string LastName { get; set; } = "";
        public string FileAs { get; set; } = "";
        public string CompanyName { get; set; } = "";
        public string Body { get; set; } = "";
        /// <summary>Outlook's "none" is 4501-01-01.</summary>
        public DateTime Birthday { get; set; } = new DateTime(4501, 1, 1);
        public string MobileTelephoneNumber { get; set; } = "";
        public string HomeTelephoneNumber { get; set; } = "";
        public string BusinessTelephoneNumber { get; set; } = "";
        public string BusinessFaxNumber { get; set; } = "";
        public string Home2TelephoneNumber { get; set; } = "";
        public string OtherTelephoneNumber { get; set; } = "";
        public string Email1Address { get; set; } = "";
        public string Email2Address { get; set; } = "";
        public string Email3Address { get; set; } = "";
        public string WebPage { get; set; } = "";
        public string HomeAddressStreet { get; set; } = "";
        public string HomeAddressCity { get; set; } = "";
        public string HomeAddressState { get; set; } = "";
        public string HomeAddressPostalCode { get; set; } = "";
        public string HomeAddressCountry { get; set; } = "";
        public string BusinessAddressStreet { get; set; } = "";
        public string BusinessAddressCity { get; set; } = "";
        public string BusinessAddressState { get; set; } = "";
        public string BusinessAddressPostalCode { get; set; } = "";
        public string BusinessAddressCountry { get; set; } = "";
        public string OtherAddressStreet { get; set; } = "";
        public string OtherAddressCity { get; set; } = "";
        public string OtherAddressState { get; set; } = "";
        public string OtherAddressPostalCode { get; set; } = "";
        public string OtherAddressCountry { get; set; } = "";

        public void Save()
        {
            if (Folder != null && !Folder.List.Contains(this))
                Folder.List.Add(this);
        }
    }
}
