using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace M8Device.SysConfig
{
    /// <summary>
    /// The phone's tone slots. The values are those of RingsForm's DeviceRingToneType.
    /// </summary>
    public enum ToneType
    {
        CallRing = 0,
        MessageTone = 1,
        PowerOn = 2,
        PowerOff = 3,
    }

    /// <summary>
    /// The phone's wallpaper and tone settings. The phone holds them in the file SettingFile, one
    /// "key=value" line each (UTF-16); a value is the device path of the picture or the tone.
    /// Keys: DestopPaper, StandbyPaper, CallPaper (by WallpaperType) and CallRing, MessageTone,
    /// PowerOn, PowerOff (by ToneType).
    /// </summary>
    public static class PhoneSetting
    {
        public const string SettingFile = @"\Windows\M8Setting.ini";

        private static readonly string[] WallpaperKeys = { "DestopPaper", "StandbyPaper", "CallPaper" };

        public static bool SetWallpaper(WallpaperType type, string devicePath)
        {
            return Set(WallpaperKeys[(int)type], devicePath);
        }

        public static string GetTone(ToneType type)
        {
            return Get(type.ToString());
        }

        public static bool SetTone(ToneType type, string devicePath)
        {
            return Set(type.ToString(), devicePath);
        }

        /// <summary>
        /// Every setting the phone holds (keys ignore case); empty when it holds none.
        /// </summary>
        public static Dictionary<string, string> Read()
        {
            Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string local = Path.GetTempFileName();
            try
            {
                if (new FileHelper().CopyFromDevice(SettingFile, local))
                {
                    foreach (string line in File.ReadAllLines(local, Encoding.Unicode))
                    {
                        int i = line.IndexOf('=');
                        if (i > 0)
                        {
                            values[line.Substring(0, i)] = line.Substring(i + 1);
                        }
                    }
                }
            }
            finally
            {
                File.Delete(local);
            }
            return values;
        }

        /// <summary>
        /// The setting's value, or "" when the phone does not hold it.
        /// </summary>
        public static string Get(string key)
        {
            string value;
            return Read().TryGetValue(key, out value) ? value : string.Empty;
        }

        /// <summary>
        /// Sets one setting on the phone and keeps the others.
        /// </summary>
        public static bool Set(string key, string value)
        {
            Dictionary<string, string> values = Read();
            values[key] = value;
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, string> pair in values)
            {
                text.Append(pair.Key).Append('=').Append(pair.Value).Append("\r\n");
            }
            string local = Path.GetTempFileName();
            try
            {
                File.WriteAllText(local, text.ToString(), Encoding.Unicode);
                return new FileHelper().CopyToDevice(local, SettingFile);
            }
            finally
            {
                File.Delete(local);
            }
        }
    }
}
