namespace M8Device
{
    /// <summary>
    /// POOM default folders (pimstore.h) that a PIM change push names.
    /// </summary>
    public enum OlDefaultFolders
    {
        olFolderCalendar = 9,
        olFolderContacts = 10,
        olFolderTasks = 13,
    }

    /// <summary>
    /// POOM change notifications (pimstore.h, WM_APP + 0x105..0x107).
    /// </summary>
    public enum PimItemChangeType
    {
        /// <summary>
        /// WM_APP is 0x8000, so WM_APP + 0x105 is 0x8105, and the other two values follow in order.
        /// </summary>
        PIM_ITEM_CREATED_REMOTE = 0x8105,
        PIM_ITEM_DELETED_REMOTE = 0x8106,
        PIM_ITEM_CHANGED_REMOTE = 0x8107,
    }

    /// <summary>
    /// One PIM change push: the item's OID, the folder it belongs to and what happened to it.
    /// </summary>
    public class PIMChangeInfo
    {
        public int OID;
        public OlDefaultFolders DefaultFolder;
        public PimItemChangeType uType;
        public byte[] Stream;
    }

    public class InstallProgressInfo
    {
        public int hWnd, iTypeMessage, iTypeMessage2, iTypeMessage3, iTypeProgress, iMin, iMax, iValue;
        public string strMessage, strMessage2, strMessage3;
    }

    public class InstallSelectInfo
    {
        public int hWnd, iTypeMessage, iTypeMessage2, iTypeRadio1, iTypeRadio2, iTypeRadio3, iTypeRadio4, iTypeRadio5,
            iTypeNeedSize, iTypeAvaiSize;
        public string strMessage, strMessage2, strRadio1, strRadio2, strRadio3, strRadio4, strRadio5, strNeedSize,
            strAvaiSize;
    }

    public class InstallDeleteInfo
    {
        public int hWnd;
        public string strMessage, strTitle, strOK, strCancel;
    }

    public class RegisterInfo
    {
        public int ResultID;
        public string ResultStr;
    }
}
