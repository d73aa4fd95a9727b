// Stand-in for Excel: the start program. It plays Excel's part and no more: it writes the add-in's
// settings as the installer would, or opens a workbook, starts the add-in, runs one job as a click
// in Excel would, and saves the workbook.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using Converter.ExcelApp;
using Converter.ExcelApp.Extensions;
using Converter.ExcelApp.Forms;
using Microsoft.Win32;

namespace ExcelHost
{
    public static class Program
    {
        private const string Usage = "Usage: ExcelHost setup FILE | ExcelHost WORKBOOK.xlsx JOB [args]\n"
            + "Jobs: copy SOURCE TARGET [values], clear SHEET, group SHEET, remove-error-names, upload, convert, login USER PASSWORD";

        public const string SettingsKey = "SOFTWARE\\DorneLorConverter";

        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length == 2 && args[0] == "setup")
            {
                Setup(args[1]);
                return 0;
            }

            if (args.Length < 2)
            {
                Console.Error.WriteLine(Usage);
                return 2;
            }

            var workbook = Start(args[0]);
            Run(workbook, args[1], args.Skip(2).ToArray());
            workbook.Save();
            return 0;
        }

        /// <summary>
        /// Writes the key=value lines of the file into the add-in's registry key; # starts a comment.
        /// </summary>
        public static void Setup(string file)
        {
            using (var key = Registry.CurrentUser.CreateSubKey(SettingsKey))
            {
                foreach (var line in File.ReadAllLines(file).Where(x => x.Contains('=') && !x.StartsWith("#")))
                    key.SetValue(line.Substring(0, line.IndexOf('=')).Trim(), line.Substring(line.IndexOf('=') + 1).Trim());
            }
        }

        /// <summary>
        /// Starts the add-in in a new Excel and opens the workbook in it.
        /// </summary>
        public static ExcelWorkbook Start(string path)
        {
            var application = new ExcelApplication();
            new ThisAddIn(application).Startup();
            return application.Open(path);
        }

        public static void Run(ExcelWorkbook workbook, string job, params string[] args)
        {
            switch (job)
            {
                case "copy":
                    workbook.GetWorksheet(args[0]).CopyData(workbook.GetWorksheet(args[1]), args.Length > 2 && args[2] == "values");
                    break;
                case "clear":
                    workbook.GetWorksheet(args[0]).ClearWorksheet();
                    break;
                case "group":
                    workbook.GetWorksheet(args[0]).GroupTemplate();
                    break;
                case "remove-error-names":
                    workbook.RemoveErrorNames();
                    break;
                case "upload":
                    using (var form = new UploadToDigipoort())
                        form.ShowDialog();
                    break;
                case "convert":
                    workbook.Convert().GetAwaiter().GetResult();
                    break;
                case "login":
                    Login(args[0], args[1]);
                    break;
                default:
                    throw new ArgumentException(Usage);
            }
        }

        private static void Login(string user, string password)
        {
            var token = new HttpClient().GetTokenResponse(user, password);
            using (var key = Registry.CurrentUser.OpenSubKey(SettingsKey, true))
                key?.SetValue("Token", token);
            Console.WriteLine(token == "" ? "Login failed." : "Logged in.");
        }
    }
}
