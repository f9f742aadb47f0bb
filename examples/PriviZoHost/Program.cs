/*
 * Starts one module window, chosen by the first command-line argument, and runs it as the
 * application's main form. Main passes the arguments to CreateModule, which maps the module name
 * to a form and hands later arguments to the constructor overload they fit. ImportForm and
 * BannerWindow build the two cases that need more than a plain constructor. An unknown name or too
 * few arguments gives null, and Main then prints the usage and returns 1.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace PriviZoHost
{
    /// <summary>
    /// The suite's shell is not part of the source. This example does its part and no more:
    /// PriviZoHost &lt;Module&gt; [args] creates the module's form with the arguments its public
    /// constructor takes and runs it.
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            // The whole array is passed on, so module arguments start at args[1]; with no
            // arguments at all, CreateModule is not called.
            Form form = args.Length == 0 ? null : CreateModule(args[0], args);
            if (form == null)
            {
                Console.Error.WriteLine("usage: PriviZoHost <Module> [args]");
                return 1;
            }
            Application.Run(form);
            return 0;
        }

        static Form CreateModule(string module, string[] args)
        {
            switch (module)
            {
                case "ClosePhone":
                    return new PriviZo.Dll.ClosePhone.ClosePhoneForm();
                case "CallerLocation":
                    return args.Length > 1 ? new PriviZo.Dll.CallerLocation.CallerLocationForm(args[1])
                        : new PriviZo.Dll.CallerLocation.CallerLocationForm();
                case "Banner":
                    return args.Length < 3 ? null : BannerWindow(args[1], args[2]);
                case "FileManager":
                    return new PriviZo.Dll.FileManager.FileManagerForm();
                case "AddressBook":
                    return args.Length > 1 ? new PriviZo.Dll.AddressBook.ContactManagementForm(args[1])
                        : new PriviZo.Dll.AddressBook.ContactManagementForm();
                case "Backup":
                    return new PriviZo.Dll.BackupAndRestore.BackupForm();
                case "Restore":
                    return new PriviZo.Dll.BackupAndRestore.RestoreForm();
                case "Import":
                    return args.Length < 2 ? null : ImportForm(args);
                case "Rings":
                    return new PriviZo.Dll.Rings.RingsForm();
            }
            // Unknown module names, which are matched case-sensitively, end here.
            return null;
        }

        /// <summary>
        /// Import &lt;folder&gt; [langFile] [step | imei isM8]: the import wizard with the matching constructor.
        /// </summary>
        static Form ImportForm(string[] args)
        {
            // A missing language file becomes an empty string, so "Import folder" still reaches
            // the two-argument overload.
            string langFile = args.Length > 2 ? args[2] : string.Empty;
            int step;
            // With five or more arguments, args[3] and args[4] go to the imei/isM8 overload, and
            // bool.Parse throws for any text other than true or false.
            if (args.Length > 4)
                return new M8ImportSyncGuide.M8ImportForm(args[1], langFile, args[3], bool.Parse(args[4]));
            // With exactly four arguments, a numeric args[3] such as "2" picks the step overload;
            // a non-numeric one falls through and is dropped.
            if (args.Length > 3 && int.TryParse(args[3], out step))
                return new M8ImportSyncGuide.M8ImportForm(args[1], langFile, step);
            return new M8ImportSyncGuide.M8ImportForm(args[1], langFile);
        }

        /// <summary>
        /// The banner is a component: the shell gives it a window with its two browsers.
        /// </summary>
        static Form BannerWindow(string infoUrl, string newsUrl)
        {
            Form form = new Form();
            form.Text = "Banner";
            form.Size = new System.Drawing.Size(800, 400);
            WebBrowser info = new WebBrowser();
            WebBrowser news = new WebBrowser();
            info.Dock = DockStyle.Left;
            info.Width = 390;
            news.Dock = DockStyle.Fill;
            // The Fill browser is added before the Left one because docking lays out later-added
            // controls first, so info gets its 390-pixel strip and news fills the rest.
            form.Controls.Add(news);
            form.Controls.Add(info);
            PriviZo.Dll.Banner.Banner banner = new PriviZo.Dll.Banner.Banner();
            form.Tag = banner;
            form.Load += delegate
            {
                // Init runs on Load, once the window exists, and gets a Banner subfolder of the
                // suite's temp folder.
                banner.Init(info, news, Path.Combine(M8Computer.ComputerFolder.Temp, "Banner"), infoUrl, newsUrl);
            };
            return form;
        }
    }
}
