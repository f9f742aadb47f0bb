namespace M8Computer
{
    /// <summary>
    /// Folders of the PC side of the suite.
    /// </summary>
    public static class ComputerFolder
    {
        /// <summary>
        /// The suite's own temporary folder on the PC (PriviZo.SDK.Utility.Folder.TempFolder); it exists once read.
        /// </summary>
        public static string Temp
        {
            get { return global::PriviZo.SDK.Utility.Folder.TempFolder; }
        }
    }
}
