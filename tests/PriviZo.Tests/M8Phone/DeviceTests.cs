using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using M8Device;
using Xunit;

namespace PriviZoTests.M8Phone
{
    public class DeviceTests
    {
        /// <summary>
        /// Each folder gets a GUID name so tests never see each other's files. Paths are phone
        /// paths, and StandInPhone.Local gives their PC location.
        /// </summary>
        private static string NewFolder(string name)
        {
            StandInPhone.Start();
            string folder = @"\Disk\" + name + "-" + Guid.NewGuid().ToString("N");
            Directory.CreateDirectory(StandInPhone.Local(folder));
            return folder;
        }

        [Fact]
        public void DeviceInformationTellsWhatTheStandInIs()
        {
            StandInPhone.Start();
            DeviceInformation.GetAllInfo();
            Assert.Equal(global::M8Phone.Phone.Model, DeviceInformation.Model);
            Assert.Equal(Environment.MachineName, DeviceInformation.Serial);
            Assert.True(DeviceInformation.StoreSize > 0);
            Assert.InRange(DeviceInformation.FreeSize, 0, DeviceInformation.StoreSize);
            DeviceInformation.RefreshByType(DeviceInformation.Type_SystemInfo);
            Assert.Equal((int)DateTime.Parse(DeviceInformation.SYSTime).DayOfWeek, DeviceInformation.SYSWeekday);
        }

        [Fact]
        public void FileHelperListsCountsAndDeletesInThePhonesFolder()
        {
            string folder = NewFolder("files");
            Directory.CreateDirectory(StandInPhone.Local(folder + @"\sub"));
            File.WriteAllText(StandInPhone.Local(folder + @"\a.txt"), "hello");
            File.WriteAllBytes(StandInPhone.Local(folder + @"\sub\b.mp3"), new byte[300]);

            // Sorted because listing order is not part of the contract. Only direct children are
            // listed.
            List<FileItem> items = DeviceDirectory.GetDirectorysAndFiles(folder).OrderBy(i => i.FileName).ToList();
            Assert.Equal(new[] { "a.txt", "sub" }, items.Select(i => i.FileName));
            Assert.Equal(5, items[0].FileSize);
            // sub holds a file but no subfolder.
            Assert.True(items[1].IsFolder && items[1].SubFileOrDirectoryExist && !items[1].SubDirectoryExist);
            // Folder paths end with a backslash.
            Assert.Equal(folder + @"\sub\", items[1].FileFullPath);
            FileItem file = FileDevice.GetFile(folder + @"\a.txt");
            // Compared to the second, so sub-second differences do not fail.
            Assert.Equal(File.GetLastWriteTime(StandInPhone.Local(folder + @"\a.txt")).ToString("s"), file.LastWriteTime.ToString("s"));
            // Each pattern is searched only in its own folder, so the root pattern adds nothing.
            Assert.Equal("b.mp3", FileHelper.GetFiles(new StringCollection { folder + @"\sub\*.mp3", folder + @"\*.mp3" }).Single().FileName);

            FileStructItem sums = FileHelper.GetPathInfo(folder);
            // Totals cover the whole tree: a.txt 5 bytes + b.mp3 300 bytes = 305, in two files and
            // one folder.
            Assert.Equal(new long[] { 2, 1, 305 }, new long[] { sums.FilesCount, sums.FoldersCount, sums.FilesSize });

            // Delete returns only the paths it could not remove. The folder goes with its
            // contents.
            Assert.Equal(new[] { folder + @"\none.txt" }, FileHelper.Delete(new List<string> { folder + @"\sub", folder + @"\none.txt" }));
            Assert.False(Directory.Exists(StandInPhone.Local(folder + @"\sub")));
            Assert.Null(FileDevice.GetFile(folder + @"\sub"));
        }

        [Fact]
        public void ShellStartsAProgramThatTheTaskListShowsAndCloses()
        {
            string folder = NewFolder("apps"), exe = folder + @"\tool.exe";
            // Any real executable with a version resource will do. The test framework's own
            // assembly is used.
            string original = typeof(FactAttribute).Assembly.Location;
            File.Copy(original, StandInPhone.Local(exe));
            Assert.Equal(System.Diagnostics.FileVersionInfo.GetVersionInfo(original).FileVersion, FileDevice.GetAppVersion(exe));
            Assert.False(FileDevice.Shell(folder + @"\none.exe"));

            Assert.True(FileDevice.Shell(exe));
            WindowItem window = Process.WindowsList.Single(w => w.Path == exe);
            Assert.Equal("tool.exe", window.Name);
            Assert.Contains(Process.ProcessList, p => p.PID == window.PID);
            Assert.True(Process.ShowWindows(window.HWND));
            // ShowWindows moves the window to the front of the list.
            Assert.Equal(window.HWND, Process.WindowsList[0].HWND);
            // CloseWindows returns the number of windows closed, and the process ends with them.
            Assert.Equal(1, Process.CloseWindows(window.HWND));
            Assert.DoesNotContain(Process.ProcessList, p => p.PID == window.PID);
            Assert.False(Process.ShowWindows(window.HWND));

            Assert.True(FileDevice.Shell(exe));
            int pid = Process.ProcessList.Single(p => p.Path == exe).PID;
            Assert.Equal(1, Process.CloseProcess(pid));
            // The second close finds nothing and returns 0.
            Assert.Equal(0, Process.CloseProcess(pid));
        }

        [Fact]
        public void FileNotifyPushesTheChangesOfTheWatchedFolder()
        {
            string folder = NewFolder("watch");
            ManualResetEvent created = new ManualResetEvent(false);
            FileChangeInfo change = null;
            // Only the create event for this folder's file counts, since notices from other
            // folders may arrive too.
            SocketMessage.FileChangeDelegate onChange = (sender, e) =>
            {
                if (e.EventID == FileEventID.SHCNE_CREATE && e.NewFileName == folder + @"\new.txt")
                {
                    change = e;
                    created.Set();
                }
            };
            SocketMessage.Instance.FileChangeEvent += onChange;
            try
            {
                Assert.True(FileNotify.AddNotify(folder, false));
                File.WriteAllText(StandInPhone.Local(folder + @"\new.txt"), "x");
                Assert.True(created.WaitOne(10000));
                Assert.Equal("new.txt", change.NewItem.FileName);
                Assert.False(change.NewItem.IsFolder);
            }
            finally
            {
                // Runs in finally so a failed test does not leave the watch or the handler behind.
                FileNotify.ReduceNotify();
                SocketMessage.Instance.FileChangeEvent -= onChange;
            }
        }

        [Fact]
        public void PhotoThumbnailIsMadeFromThePictureInTheFolder()
        {
            string photo = NewFolder("photos") + @"\p.png";
            // A 400x200 red picture. The thumbnail must be smaller, keep the 2:1 ratio and stay
            // red.
            using (Bitmap bitmap = new Bitmap(400, 200))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    g.Clear(Color.Red);
                bitmap.Save(StandInPhone.Local(photo), ImageFormat.Png);
            }
            PhotoItem item = Photo.GetThumbnail(photo);
            Assert.Equal(photo, item.SourcePhotoFilePath);
            Assert.Equal(new[] { 400, 200 }, new[] { item.PhotoWidth, item.PhotoHeight });
            using (Image thumb = item.ThumbImage)
            {
                Assert.Equal(new[] { item.ThumbWidth, item.ThumbHeight }, new[] { thumb.Width, thumb.Height });
                Assert.True(thumb.Width < 400 && thumb.Width == 2 * thumb.Height);
                Assert.Equal(Color.Red.ToArgb(), ((Bitmap)thumb).GetPixel(1, 1).ToArgb());
            }
            // A missing file gives null.
            Assert.Null(Photo.GetThumbnail(photo + ".none"));
        }

        [Fact]
        public void ProgramsInstallFromACabAndUninstall()
        {
            string name = "Game" + Guid.NewGuid().ToString("N"), cab = NewFolder("cabs") + @"\" + name + ".cab";
            // The app takes its name from the cab's file name. The content is never checked.
            File.WriteAllBytes(StandInPhone.Local(cab), new byte[16]);
            ManualResetEvent closed = new ManualResetEvent(false);
            SocketMessage.InstallCloseDelegate onClose = (sender, e) => closed.Set();
            SocketMessage.Instance.DisplayInstallClose += onClose;
            try
            {
                Assert.True(AppDevice.Install(cab));
                // The list is read only after the install dialog closes.
                Assert.True(closed.WaitOne(5000));
            }
            finally
            {
                SocketMessage.Instance.DisplayInstallClose -= onClose;
            }
            AppItem app = AppDevice.GetApps().Single(a => a.AppName == name);
            Assert.Equal(@"\Program Files\" + name, app.InstallDir);
            Assert.True(AppDevice.UnInstall(app));
            Assert.DoesNotContain(AppDevice.GetApps(), a => a.AppName == name);
            // A second uninstall of the same app fails.
            Assert.False(AppDevice.UnInstall(app));
            Assert.False(AppDevice.Install(cab + ".none"));
        }

        [Fact]
        public void BlacklistAddsEditsAndDeletesByPosition()
        {
            StandInPhone.Start();
            // TickCount makes the number unique to this run.
            string number = "139" + Environment.TickCount;
            Assert.True(BlackName.AddBlackName(new BlackNameItem { Number = number, Note = "a" }));
            // Edit and delete work by list position, so the position is looked up first.
            int index = BlackName.GetBlackNames().FindIndex(b => b.Number == number);
            Assert.True(BlackName.EditBlackName(index, new BlackNameItem { Number = number, Note = "b" }));
            Assert.Equal("b", BlackName.GetBlackNames()[index].Note);
            Assert.True(BlackName.DeleteBlackName(index));
            Assert.DoesNotContain(BlackName.GetBlackNames(), b => b.Number == number);
            // Out-of-range positions return false.
            Assert.False(BlackName.EditBlackName(-1, new BlackNameItem()));
            Assert.False(BlackName.DeleteBlackName(int.MaxValue));
        }
    }
}
