namespace M8Device
{
    /// <summary>
    /// Command ids of the agent socket (the third int of a request frame). The stand-in phone
    /// shares this table.
    /// </summary>
    public enum Function
    {
        GetAgentVersion = 1,
        GetInformation = 2,
        ShellFile = 3,
        FileWork = 4,
        FileNotify = 5,
        GetPhotoThumbnail = 6,

        FindAllInstall = 10,
        InstallApp = 11,
        UnInstallApp = 12,
        CheckInstall = 13,

        QueryWindows = 20,
        QueryProcess = 21,
        ProcessWork = 22,
        Reboot = 23,
        PowerOFF = 24,

        FindAllBlackName = 30,
        AddBlackName = 31,
        EditBlackName = 32,
        DeleteBlackName = 33,

        GetAllContact = 40,
        GetContactInfo = 41,
        UpdateContact = 42,
        DeleteContact = 43,
        GetGroup = 44,
        UpdateGroup = 45,
        DeleteGroup = 46,
        UpdateContactGroup = 47,

        GetAllCalendar = 50,
        AddAppointment = 51,
        DeleteAppointments = 52,

        GetAllSms = 60,
        AddSms = 61,
        DeleteSms = 62,

        GetCallRecords = 70,
        AddCallRecords = 71,
        DeleteCallRecords = 72,
    }

    /// <summary>
    /// Status of a reply. Failed is also what Command.Invoke returns when no reply came.
    /// </summary>
    public enum Error
    {
        NoError = 0,
        Failed = 1,
    }
}
