using System;
using System.Collections.Generic;
using System.IO;
using M8Device;
using Xunit;

namespace PriviZoTests.Rapi
{
    /// <summary>
    /// FileHelper copies through RAPI (the rapi.dll stand-in) to and from the stand-in phone's folder.
    /// </summary>
    public class CopyTests
    {
        /// <summary>
        /// A fresh folder per call under the temp path, so runs and tests never share local files.
        /// </summary>
        private static string LocalFolder()
        {
            // The "N" format gives 32 hex digits with no dashes, which keeps the folder name a
            // single plain path segment.
            string path = Path.Combine(Path.GetTempPath(), "rapi-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        [Fact]
        public void FolderGoesToTheDeviceAndBackWithProgress()
        {
            // Each test starts StandInPhone first, so the phone folder and its connection are
            // ready before any RAPI call.
            StandInPhone.Start();
            string source = LocalFolder();
            Directory.CreateDirectory(Path.Combine(source, "sub"));
            byte[] data = new byte[150000];
            new Random(8).NextBytes(data);
            File.WriteAllBytes(Path.Combine(source, "sub", "big.bin"), data);
            File.WriteAllText(Path.Combine(source, "a.txt"), "text");
            // A fixed past write time, so the check after copying shows the time was carried over
            // rather than set to the copy time.
            DateTime written = new DateTime(2020, 1, 2, 3, 4, 5);
            File.SetLastWriteTime(Path.Combine(source, "a.txt"), written);
            FileHelper helper = new FileHelper();
            CopyEventArgs last = null;
            helper.CopyEvent += delegate(object sender, CopyEventArgs e) { last = e; };

            Assert.True(helper.CopyToDevice(source, @"\Disk\Up"));
            Assert.Equal(data, File.ReadAllBytes(StandInPhone.Local(@"\Disk\Up\sub\big.bin")));
            Assert.Equal(written, File.GetLastWriteTime(StandInPhone.Local(@"\Disk\Up\a.txt")));
            // 150000 bytes plus the 4 of "text" give 150004 for both totals. Two files were
            // copied, so the last event carries Index 2.
            Assert.Equal(new[] { 150004L, 150004L, 2L }, new[] { last.TotalSize, last.UseSize, last.Index });

            // "Up" does not exist yet, so CopyFromDevice must create the target folder itself.
            string back = Path.Combine(LocalFolder(), "Up");
            Assert.True(helper.CopyFromDevice(@"\Disk\Up", back));
            Assert.Equal(data, File.ReadAllBytes(Path.Combine(back, "sub", "big.bin")));
            Assert.Equal("text", File.ReadAllText(Path.Combine(back, "a.txt")));
            // The copy back raises the same final numbers, so progress counts files and bytes the
            // same way in both directions.
            Assert.Equal(new[] { 150004L, 150004L, 2L }, new[] { last.TotalSize, last.UseSize, last.Index });
        }

        [Fact]
        public void ExistingTargetIsAskedAboutAndCancelStopsTheBatch()
        {
            StandInPhone.Start();
            // same.txt already exists on the phone and other.txt does not, so only same.txt
            // triggers the exists question.
            string source = LocalFolder(), same = Path.Combine(source, "same.txt"), other = Path.Combine(source, "other.txt");
            File.WriteAllText(same, "new");
            File.WriteAllText(other, "other");
            Directory.CreateDirectory(StandInPhone.Local(@"\Disk\Ask"));
            File.WriteAllText(StandInPhone.Local(@"\Disk\Ask\same.txt"), "old");
            FileHelper helper = new FileHelper();
            ExistsEvent answer = ExistsEvent.Skip;
            List<string> asked = new List<string>();
            helper.CopyExistsEvent += delegate(object sender, CopyExistsEventArgs e) { asked.Add(e.destFileName); return answer; };

            // Skip leaves the old file and makes the single-file copy report false.
            Assert.False(helper.CopyToDevice(same, @"\Disk\Ask\same.txt"));
            Assert.Equal("old", File.ReadAllText(StandInPhone.Local(@"\Disk\Ask\same.txt")));
            answer = ExistsEvent.Cancel;
            // Cancel on the first file ends the whole batch with an empty result, so other.txt is
            // never copied.
            Assert.Empty(helper.CopyToDevice(new List<CopyStruct> {
                new CopyStruct(same, @"\Disk\Ask\same.txt"), new CopyStruct(other, @"\Disk\Ask\other.txt") }));
            Assert.False(File.Exists(StandInPhone.Local(@"\Disk\Ask\other.txt")));
            // Coverage overwrites the existing file.
            answer = ExistsEvent.Coverage;
            Assert.True(helper.CopyToDevice(same, @"\Disk\Ask\same.txt"));
            Assert.Equal("new", File.ReadAllText(StandInPhone.Local(@"\Disk\Ask\same.txt")));
            // One question each for Skip, Cancel and Coverage. The cancelled batch asks nothing
            // about other.txt.
            Assert.Equal(3, asked.Count);
        }

        [Fact]
        public void CancelDuringACopyRemovesThePartialFile()
        {
            StandInPhone.Start();
            string local = Path.Combine(LocalFolder(), "part.bin");
            File.WriteAllBytes(local, new byte[200000]);
            FileHelper helper = new FileHelper();
            helper.CopyEvent += delegate(object sender, CopyEventArgs e)
            {
                // Cancel is set only once some bytes have moved, so the partial target exists when
                // the copy stops.
                if (e.CopyFileUseSize > 0)
                    helper.CopyCancel = true;
            };

            Assert.False(helper.CopyToDevice(local, @"\Disk\part.bin"));
            Assert.False(File.Exists(StandInPhone.Local(@"\Disk\part.bin")));
            // Moving the local file onto the phone leaves no local copy, so the later check shows
            // the cancelled copy back removed its partial file.
            File.Move(local, StandInPhone.Local(@"\Disk\part.bin"));
            Assert.False(helper.CopyFromDevice(@"\Disk\part.bin", local));
            Assert.False(File.Exists(local));
        }

        [Fact]
        public void MissingDeviceFileFails()
        {
            StandInPhone.Start();
            string local = Path.Combine(LocalFolder(), "missing.bin");
            Assert.False(new FileHelper().CopyFromDevice(@"\Disk\missing.bin", local));
            Assert.False(File.Exists(local));
            // The RAPI wrapper throws for a missing file, while FileHelper reports false and
            // leaves no local file.
            Assert.Throws<RAPIException>(() => Device.Instance.RAPI.GetDeviceFileSize(@"\Disk\missing.bin"));
            // A missing shortcut yields an empty string rather than an exception.
            Assert.Equal(string.Empty, FileHelper.GetDeviceShortcutTarget(@"\Disk\missing.lnk"));
        }
    }
}
