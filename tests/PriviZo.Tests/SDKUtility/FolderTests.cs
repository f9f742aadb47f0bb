using System;
using System.IO;
using PriviZo.SDK.Utility;
using Xunit;

namespace PriviZoTests.SDKUtility
{
    public class FolderTests
    {
        [Fact]
        public void WellKnownFoldersExistUnderTheUserProfile()
        {
            string profile = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            // Each folder must sit under the user profile and exist once its property has been
            // read.
            foreach (string folder in new[] { Folder.PcSuiteFolder, Folder.MobileFolder, Folder.DownloadPkg, Folder.BackupFolder,
                Folder.ScreenSnapFolder, Folder.DataFolder, Folder.TempFolder })
            {
                Assert.StartsWith(profile, folder);
                Assert.True(Directory.Exists(folder), folder);
            }
        }
    }
}
