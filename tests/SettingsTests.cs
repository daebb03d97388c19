/*
 * Tests how configs are found, read and saved by ConfigurationSettings.LoadConfig, Program.Main,
 * Form3 (opened from Form1's buttonSettings) and Form1's type and warehouse fields. Every test
 * opens ConfigFolders before Ui, so the three searched folders are emptied first, and, being
 * disposed last, ConfigFolders puts their configs back after Ui has disposed the forms. Tests
 * write configs with Write, set Form1.mainProgramPath to folder 0 where saving is checked, drive
 * the forms through Ui and call LoadConfig again to read back what was written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using appConfig;
using torneLin;
using Xunit;

namespace torneLinBatch.Tests
{
    /// <summary>
    /// Moves the configs in LoadConfig's folders aside, and puts back what was there
    /// </summary>
    public class ConfigFolders : IDisposable
    {
        /// <summary>
        /// The tests show LoadConfig preferring these in this order: a file in index 0 wins over 1,
        /// and 1 over 2. Each ends in a backslash so the file name is appended directly.
        /// </summary>
        public static readonly string[] folders = { "\\PROGRAM FILES\\torneLinBatch\\", "\\BACKUP\\torneLinBatch\\", "\\Application\\torneLinBatch\\" };
        /// <summary>
        /// Config bytes found at construction, by folder, written back on Dispose.
        /// </summary>
        private Dictionary<string, byte[]> kept = new Dictionary<string, byte[]>();
        /// <summary>
        /// Directories Write had to create, deleted with their contents on Dispose.
        /// </summary>
        private List<string> made = new List<string>();

        public ConfigFolders()
        {
            // Moving every existing config aside lets each test start with no config in any of the
            // three folders, which the Main test relies on.
            foreach (string folder in folders.Where(f => File.Exists(f + "torneLinBatch.exe.config")))
            {
                kept[folder] = File.ReadAllBytes(folder + "torneLinBatch.exe.config");
                File.Delete(folder + "torneLinBatch.exe.config");
            }
        }

        /// <param name="settings">"Key=Value" for each add entry</param>
        public void Write(int folder, params string[] settings)
        {
            if (!Directory.Exists(folders[folder]))
            {
                // IndexOf from 1 skips the leading backslash, so root is the first segment:
                // \PROGRAM FILES\torneLinBatch\ gives \PROGRAM FILES.
                string root = folders[folder].Substring(0, folders[folder].IndexOf('\\', 1));
                // Recording a missing root instead of the folder removes everything
                // CreateDirectory made, without deleting a root that was already there.
                made.Add(Directory.Exists(root) ? folders[folder] : root);
                Directory.CreateDirectory(folders[folder]);
            }
            File.WriteAllText(folders[folder] + "torneLinBatch.exe.config", "<configuration><appSettings>"
                + string.Concat(settings.Select(s => "<add key=\"" + s.Split('=')[0] + "\" value=\"" + s.Substring(s.IndexOf('=') + 1) + "\"/>"))
                + "</appSettings></configuration>");
        }

        public void Dispose()
        {
            // Test configs go first, then created directories, and the kept files are written last
            // so neither earlier step removes them.
            foreach (string folder in folders.Where(f => File.Exists(f + "torneLinBatch.exe.config")))
            {
                File.Delete(folder + "torneLinBatch.exe.config");
            }
            foreach (string folder in made)
            {
                Directory.Delete(folder, true);
            }
            foreach (KeyValuePair<string, byte[]> config in kept)
            {
                File.WriteAllBytes(config.Key + "torneLinBatch.exe.config", config.Value);
            }
        }
    }

    public class SettingsTests
    {
        /// <summary>
        /// One value for each key the settings screen shows; the save test reads them back in this
        /// order.
        /// </summary>
        private static readonly string[] settings = { "URL=http://office/", "URL2=http://office2/", "UserName=anna", "Password=pw", "DefaultMaxAmount=250", "DefaultType=7", "DefaultWarehouse=3", "DefaultWarehouse2=4", "UseIsl=true", "ShowPriceWithoutTax=true", "QuickScan=false", "UseKmReferenceOnJob=false", "HideTypes=8,9", "UseKgInBarcode=false", "DeviceNr=12" };

        [Fact]
        public void LoadConfigTakesTheFirstFolderThatHasTheFileAndReadsItsAddEntries()
        {
            // Ui closes the message box that a failed load shows
            using (ConfigFolders folders = new ConfigFolders())
            using (Ui ui = new Ui())
            {
                // With files in folders 1 and 2, the value from folder 1 is expected.
                folders.Write(2, "DeviceNr=3");
                folders.Write(1, "DeviceNr=2");
                ConfigurationSettings.LoadConfig();
                Assert.Equal("2", ConfigurationSettings.AppSettings["DeviceNr"]);

                folders.Write(0, "DeviceNr=1");
                ConfigurationSettings.LoadConfig();
                Assert.Equal("1", ConfigurationSettings.AppSettings["DeviceNr"]);

                // The clear element and the comment must be passed over while the add entry after
                // them is still read.
                File.WriteAllText(ConfigFolders.folders[0] + "torneLinBatch.exe.config",
                    "<configuration><appSettings><clear /><!-- device --><add key=\"DeviceNr\" value=\"4\" /></appSettings></configuration>");
                ConfigurationSettings.LoadConfig();
                Assert.Equal("4", ConfigurationSettings.AppSettings["DeviceNr"]);
            }
        }

        [Fact]
        public void WithoutAConfigMainSaysSoAndOpensNoWindow()
        {
            using (ConfigFolders folders = new ConfigFolders())
            using (Ui ui = new Ui())
            {
                // Cleared first, since Ui filled it; after Main it must still be null.
                ConfigurationSettings.AppSettings = null;
                // Main is private and static and takes no arguments; its message box is closed by
                // Ui's timer while the box's modal loop runs, so Invoke returns.
                typeof(Form1).Assembly.GetType("torneLin.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
                Assert.Equal("Config file does not exist", ui.messages.Single());
                Assert.Null(ConfigurationSettings.AppSettings);
                // ui.form1 is the only Form1 allowed, so Main must not have shown one of its own.
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is Form1 && f != ui.form1);
            }
        }

        [Fact]
        public void SettingsScreenShowsTheConfigAndSavesEveryValueWhereLoadConfigReadsIt()
        {
            using (ConfigFolders folders = new ConfigFolders())
            using (Ui ui = new Ui())
            {
                folders.Write(0, settings);
                ConfigurationSettings.LoadConfig();
                // Folder 0 is where the saved config is expected.
                Form1.mainProgramPath = ConfigFolders.folders[0];
                ui.Click(ui.form1, "buttonSettings");
                Form form3 = ui.Open("Form3");
                // numMaxCount shows DefaultMaxAmount (250) and textBoxHideTypes shows HideTypes.
                Assert.Equal(new[] { "http://office/", "http://office2/", "anna", "pw", "250", "8,9", "12" },
                    new[] { "textBoxUrl", "textBoxUrl2", "textBoxUserName", "textBoxPassword", "numMaxCount", "textBoxHideTypes", "textBoxDeviceNr" }.Select(box => Ui.Text(form3, box)));
                Assert.Equal(new[] { true, true, false, false, false },
                    new[] { "cbLangIsl", "cbPriceWithoutTax", "checkBoxQuickScan", "cbJobKmRef", "cbKgBarcode" }.Select(box => Ui.Find<CheckBox>(form3, box).Checked));

                Ui.Find<TextBox>(form3, "textBoxUrl").Text = "http://new/";
                Ui.Find<NumericUpDown>(form3, "numMaxCount").Value = 300;
                Ui.Find<CheckBox>(form3, "cbLangIsl").Checked = false;
                Ui.Find<CheckBox>(form3, "cbKgBarcode").Checked = true;
                ui.Click(form3, "buttonSaveConfig");
                Assert.Equal("Restart program for changes to take effect", ui.messages.Single());
                Assert.False(form3.Visible);

                ConfigurationSettings.LoadConfig();
                Assert.Equal(new[] { "http://new/", "http://office2/", "anna", "pw", "300", "2", "1", "2", "false", "true", "false", "false", "8,9", "true", "12" },
                    settings.Select(s => ConfigurationSettings.AppSettings[s.Split('=')[0]]));
            }
        }

        [Fact]
        public void SettingsCancelWritesNothingAndSaveAddsNoMissingKey()
        {
            using (ConfigFolders folders = new ConfigFolders())
            using (Ui ui = new Ui())
            {
                // The file has every key but DeviceNr.
                folders.Write(0, settings.Where(s => !s.StartsWith("DeviceNr")).ToArray());
                ConfigurationSettings.LoadConfig();
                Form1.mainProgramPath = ConfigFolders.folders[0];
                // Kept as text to show Cancel leaves the file unchanged.
                string before = File.ReadAllText(ConfigFolders.folders[0] + "torneLinBatch.exe.config");

                ui.Click(ui.form1, "buttonSettings");
                Form form3 = ui.Open("Form3");
                Ui.Find<TextBox>(form3, "textBoxUrl").Text = "http://new/";
                ui.Click(form3, "buttonCancel");
                Assert.False(form3.Visible);
                Assert.Equal(before, File.ReadAllText(ConfigFolders.folders[0] + "torneLinBatch.exe.config"));

                ui.Click(ui.form1, "buttonSettings");
                form3 = ui.Open("Form3");
                Ui.Find<TextBox>(form3, "textBoxDeviceNr").Text = "5";
                ui.Click(form3, "buttonSaveConfig");
                ConfigurationSettings.LoadConfig();
                // A value typed for a key the file lacks is not added by saving.
                Assert.Null(ConfigurationSettings.AppSettings["DeviceNr"]);
            }
        }

        [Fact]
        public void ChangingTypeAndWarehouseOnForm1SavesThemAsTheDefaults()
        {
            using (ConfigFolders folders = new ConfigFolders())
            using (Ui ui = new Ui())
            {
                folders.Write(0, settings);
                Form1.mainProgramPath = ConfigFolders.folders[0];
                // No button is pressed and no LoadConfig runs first: changing the type and the
                // warehouse alone writes them into folder 0's config, with index 4 saved as type 6
                // and DefaultWarehouse2 left at the file's 4.
                Ui.Find<ComboBox>(ui.form1, "comboBoxType").SelectedIndex = 4;
                Ui.Find<TextBox>(ui.form1, "textBoxWarehouse").Text = "14";

                ConfigurationSettings.LoadConfig();
                Assert.Equal("6", ConfigurationSettings.AppSettings["DefaultType"]);
                Assert.Equal("14", ConfigurationSettings.AppSettings["DefaultWarehouse"]);
                Assert.Equal("4", ConfigurationSettings.AppSettings["DefaultWarehouse2"]);
            }
        }
    }
}
