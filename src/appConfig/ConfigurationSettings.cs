/*
 * Loads key/value settings from an XML configuration file into a shared static collection and
 * writes chosen values back to that file. LoadConfig tries three fixed folders in turn and fills
 * AppSettings from the add entries under appSettings; AppSettings stays null until it succeeds.
 * SaveConfig and SaveConfig2 load the file from Form1.mainProgramPath, overwrite the value
 * attribute of matching add entries and save it, leaving AppSettings unchanged. Every method
 * catches any exception and shows its text in a message box instead of throwing.
 */
using System;
using System.Collections.Specialized;
using System.Xml;
using System.IO;
using System.Windows.Forms;

namespace appConfig
{
    public class ConfigurationSettings
    {
        /// <summary>
        /// Replaced by a new collection on each LoadConfig pass that finds the file; the save
        /// methods never touch it, so it holds values as last loaded, not as last saved.
        /// </summary>
        public static NameValueCollection AppSettings;

        public static void LoadConfig()
        {
            try
            {
                // Read app.config file
                String configPath = "\\PROGRAM FILES\\torneLinBatch\\";
                // Rooted paths with no drive letter; the folders are tried in this order and the
                // first that holds the file wins.
                String path = System.IO.Path.Combine(configPath, "torneLinBatch.exe.config");

                // Jump to another config folder
                if (!File.Exists(path))
                {
                    configPath = "\\BACKUP\\torneLinBatch\\";
                    path = System.IO.Path.Combine(configPath, "torneLinBatch.exe.config");
                }
                if (!File.Exists(path))
                {
                    configPath = "\\Application\\torneLinBatch\\";
                    path = System.IO.Path.Combine(configPath, "torneLinBatch.exe.config");
                    // if config file does not exist... close program
                    if (!File.Exists(path))
                    {
                        MessageBox.Show("Config file does not exist");
                        // Application.Exit only asks the message loop to stop, so the return is
                        // still needed; AppSettings is left as it was, which is null on a first
                        // call.
                        Application.Exit();
                        return;
                    }
                    
                }

                XmlDocument ConfigurationSectionFileXml = new XmlDocument();

                // Iterate the nodes until we reach the node that matches the name of our configuration section.
                ConfigurationSectionFileXml.Load(path);
                // GetElementsByTagName matches appSettings elements at any depth, so entries from
                // several such sections are merged into one collection.
                var elements = ConfigurationSectionFileXml.GetElementsByTagName("appSettings");

                // Created before the loop, so if an add element lacks a key or value attribute,
                // the indexer yields null, the Value access throws, and AppSettings keeps only the
                // entries read so far.
                AppSettings = new NameValueCollection();
                foreach (XmlNode element in elements) // element = appSettings
                {
                    // Only add entries are read. A comment, text node or clear/remove element
                    // inside appSettings is passed over.
                    foreach (XmlNode node in element.ChildNodes) // node = add
                    {
                        // A duplicate key is not rejected: NameValueCollection.Add keeps both
                        // values, so two URL entries "a" and "b" read back as "a,b".
                        if (node.Name != "add")
                        {
                            continue;
                        }
                        // Add the configuration value to our fields.
                        AppSettings.Add(node.Attributes["key"].Value, node.Attributes["value"].Value);
                    }
                }
            }
            catch (Exception ex2)
            {
                // The method returns normally here, so a caller cannot tell a failed load from a
                // good one.
                MessageBox.Show(ex2.ToString());
            }
        }

        /// <summary>
        /// Each argument is written unchanged as the value of the add entry whose key matches.
        /// Three keys differ from their parameter names: useKm maps to UseKmReferenceOnJob,
        /// hideTypes to HideTypes and useKg to UseKgInBarcode. No add entry is created for a key
        /// missing from the file.
        /// </summary>
        public static void SaveConfig(String URL, String URL2, String UserName, String Password, String DefaultMaxAmount, String DefaultType, String DefaultWarehouse, String UseIsl, String ShowPriceWithoutTax, String QuickScan, String useKm, String hideTypes, String useKg, String DefaultWarehouse2, String DeviceNr)
        {
            try
            {
                // Writes under Form1.mainProgramPath, which need not be the folder LoadConfig read
                // from.
                String path = System.IO.Path.Combine(torneLin.Form1.mainProgramPath, "torneLinBatch.exe.config");

                XmlDocument ConfigurationSectionFileXml = new XmlDocument();

                // Iterate the nodes until we reach the node that matches the name of our configuration section.
                ConfigurationSectionFileXml.Load(path);
                // This absolute path reaches only add elements directly under
                // /configuration/appSettings, which is a narrower set than LoadConfig reads.
                XmlNodeList nodes = ConfigurationSectionFileXml.SelectNodes("/configuration/appSettings/add");
                // Keys match exactly and case-sensitively. An add element without a key attribute
                // throws, and because Save comes after the loop, the file is then left unchanged.
                foreach (XmlNode node in nodes) // node = add
                {
                    // Update the configuration value.
                    if (node.Attributes["key"].Value == "URL")
                    {
                        node.Attributes["value"].Value = URL;
                    }
                    else if (node.Attributes["key"].Value == "URL2")
                    {
                        node.Attributes["value"].Value = URL2;
                    }
                    else if (node.Attributes["key"].Value == "UserName")
                    {
                        node.Attributes["value"].Value = UserName;
                    }
                    else if (node.Attributes["key"].Value == "Password")
                    {
                        node.Attributes["value"].Value = Password;
                    }
                    else if (node.Attributes["key"].Value == "DefaultMaxAmount")
                    {
                        node.Attributes["value"].Value = DefaultMaxAmount;
                    }
                    else if (node.Attributes["key"].Value == "DefaultType")
                    {
                        node.Attributes["value"].Value = DefaultType;
                    }
                    else if (node.Attributes["key"].Value == "DefaultWarehouse")
                    {
                        node.Attributes["value"].Value = DefaultWarehouse;
                    }
                    else if (node.Attributes["key"].Value == "DefaultWarehouse2")
                    {
                        node.Attributes["value"].Value = DefaultWarehouse2;
                    }
                    else if (node.Attributes["key"].Value == "UseIsl")
                    {
                        node.Attributes["value"].Value = UseIsl;
                    }
                    else if (node.Attributes["key"].Value == "ShowPriceWithoutTax")
                    {
                        node.Attributes["value"].Value = ShowPriceWithoutTax;
                    }
                    else if (node.Attributes["key"].Value == "QuickScan")
                    {
                        node.Attributes["value"].Value = QuickScan;
                    }
                    else if (node.Attributes["key"].Value == "UseKmReferenceOnJob")
                    {
                        node.Attributes["value"].Value = useKm;
                    }
                    else if (node.Attributes["key"].Value == "HideTypes")
                    {
                        node.Attributes["value"].Value = hideTypes;
                    }
                    else if (node.Attributes["key"].Value == "UseKgInBarcode")
                    {
                        node.Attributes["value"].Value = useKg;
                    }
                    else if (node.Attributes["key"].Value == "DeviceNr")
                    {
                        node.Attributes["value"].Value = DeviceNr;
                    }
                }
                ConfigurationSectionFileXml.Save(path);
            }
            catch (Exception ex2)
            {
                MessageBox.Show(ex2.ToString());
            }
        }



        /// <summary>
        /// Runs the same load, update and save cycle as SaveConfig, limited to DefaultType and
        /// DefaultWarehouse; every other value is kept.
        /// </summary>
        public static void SaveConfig2(String DefaultType, String DefaultWarehouse)
        {
            try
            {
                String path = System.IO.Path.Combine(torneLin.Form1.mainProgramPath, "torneLinBatch.exe.config");

                XmlDocument ConfigurationSectionFileXml = new XmlDocument();

                // Iterate the nodes until we reach the node that matches the name of our configuration section.
                ConfigurationSectionFileXml.Load(path);
                XmlNodeList nodes = ConfigurationSectionFileXml.SelectNodes("/configuration/appSettings/add");
                foreach (XmlNode node in nodes) // node = add
                {
                    // Update the configuration value.
                    if (node.Attributes["key"].Value == "DefaultType")
                    {
                        node.Attributes["value"].Value = DefaultType;
                    }
                    else if (node.Attributes["key"].Value == "DefaultWarehouse")
                    {
                        node.Attributes["value"].Value = DefaultWarehouse;
                    }
                }
                ConfigurationSectionFileXml.Save(path);
            }
            catch (Exception ex2)
            {
                MessageBox.Show(ex2.ToString());
            }
        }
    }
}
