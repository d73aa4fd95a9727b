using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ExcelHost;
using Microsoft.Win32;
using Xunit;

// One add-in runs at a time, as in Excel: Globals holds the one that started last.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ExcelApp.Tests
{
    /// <summary>
    /// Tests that change the add-in's registry settings run one at a time; the machine's own settings
    /// are put back when they are done.
    /// </summary>
    [CollectionDefinition("Settings")]
    public class SettingsCollection : ICollectionFixture<Settings>
    {
    }

    public sealed class Settings : IDisposable
    {
        private readonly Dictionary<string, object> kept;

        public Settings()
        {
            using (var key = Registry.CurrentUser.OpenSubKey(Program.SettingsKey))
                kept = key?.GetValueNames().ToDictionary(x => x, x => key.GetValue(x));
        }

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(Program.SettingsKey, false);
            if (kept == null)
                return;
            using (var key = Registry.CurrentUser.CreateSubKey(Program.SettingsKey))
            {
                foreach (var value in kept)
                    key.SetValue(value.Key, value.Value);
            }
        }

        /// <summary>
        /// Writes the settings as the start program's setup does, after removing all others.
        /// </summary>
        internal static void Write(params string[] lines)
        {
            Registry.CurrentUser.DeleteSubKeyTree(Program.SettingsKey, false);
            var file = Path.GetTempFileName();
            File.WriteAllLines(file, lines);
            Program.Setup(file);
        }

        internal static string Read(string name)
        {
            using (var key = Registry.CurrentUser.OpenSubKey(Program.SettingsKey))
                return key?.GetValue(name)?.ToString();
        }
    }
}
