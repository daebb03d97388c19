/*
 * Sets up the handheld's main window and holds the shared state that the other forms read through
 * its static fields and properties. The constructor reads the program folder and the saved
 * settings, then loads the item, purchase-order and sales-order files into lists of raw lines. The
 * type chooser and warehouse box save each change back to the config. The header button shows
 * Form2, which hands its result back through getFromForm2. The item search filters the item lines
 * and passes the matches to Form4, which returns the pick through getFromForm4. GET downloads
 * every data file, rewrites them, raises Form2's reload flags and reloads the lists.
 */
using System;
using System.Drawing;
using System.Collections;
using System.IO;
using System.Net;
using System.Windows.Forms;
using appConfig;

namespace torneLin
{
    /// <summary>
    /// Main window: picks the entry type and warehouse, opens the batch header (Form2), the item
    /// list (Form4) and the settings (Form3), and downloads the data files
    /// </summary>
    public class Form1 : System.Windows.Forms.Form
    {
        private ComboBox comboBoxType;
        private TextBox textBoxWarehouse;
        private Button buttonHeader;
        private Panel panel1;
        private Label labelHeader;
        private TextBox textBoxItem;
        private Button buttonItemSearch;
        private Label labelItemNumber;
        private Label labelItemName;
        private Button buttonGet;
        private Button buttonSettings;

        /// <summary>
        /// Ends with a directory separator, so each data file name is simply appended to it to
        /// build the file's path.
        /// </summary>
        public static string mainProgramPath;
        public static string useKm;
        /// <summary>
        /// Always one of the values in types while the chooser drives it; the chooser's position is
        /// found with Array.IndexOf on types.
        /// </summary>
        public static int type;
        public static string dWarehouse;
        public static string dWarehouse2;

        // 1 asks Form2 to reload the file after a download, Form2 sets 3 when it has
        public static int form2ReloadCustomers;
        public static int form2ReloadJobs;
        public static int form2ReloadReceivers;

        /// <summary>
        /// Each element is one unparsed line of ITEMS.CSV, so the item search matches text in any
        /// column.
        /// </summary>
        private static ArrayList storedItemsList;
        private static ArrayList purchaseOrdersList;
        private static ArrayList salesOrdersList;
        /// <summary>
        /// Replaced only by a search that finds something, so Form4 reads the matches of the last
        /// successful search.
        /// </summary>
        private static ArrayList foundItemsList;

        public Form2 secondForm;
        public Form4 fourthForm;
        /// <summary>
        /// Set by the constructor, so the static callbacks getFromForm2 and getFromForm4 can reach
        /// this window's labels.
        /// </summary>
        private static Form1 mainForm;

        // The types Form2 handles, in the order of the type chooser
        private static int[] types = { 2, 3, 10, 5, 6, 7, 8, 9 };
        /// <summary>
        /// GET fetches each name from the URL setting and writes it to the program folder. Form1
        /// itself loads only the last three; it signals Form2 through the reload flags to reread
        /// the first three.
        /// </summary>
        private static string[] dataFiles = { "JOB.CSV", "CUST.CSV", "RECEIVERS.CSV", "ITEMS.CSV", "PURCHASEORDERS.CSV", "SALESORDERS.CSV" };

        private void InitializeComponent()
        {
            this.comboBoxType = new ComboBox();
            this.textBoxWarehouse = new TextBox();
            this.buttonHeader = new Button();
            this.panel1 = new Panel();
            this.labelHeader = new Label();
            this.textBoxItem = new TextBox();
            this.buttonItemSearch = new Button();
            this.labelItemNumber = new Label();
            this.labelItemName = new Label();
            this.buttonGet = new Button();
            this.buttonSettings = new Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            //
            // comboBoxType
            //
            this.comboBoxType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxType.Font = new Font("Tahoma", 11F, FontStyle.Regular);
            this.comboBoxType.Items.AddRange(new object[] { "2 Job", "3 Customer", "10 Customer", "5 Reception", "6 Purchase order", "7 Sales order", "8 Reference", "9 Location" });
            this.comboBoxType.Location = new Point(3, 3);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new Size(150, 24);
            this.comboBoxType.TabIndex = 0;
            //
            // textBoxWarehouse
            //
            this.textBoxWarehouse.Font = new Font("Tahoma", 11F, FontStyle.Regular);
            this.textBoxWarehouse.Location = new Point(157, 3);
            this.textBoxWarehouse.Name = "textBoxWarehouse";
            this.textBoxWarehouse.Size = new Size(80, 24);
            this.textBoxWarehouse.TabIndex = 1;
            //
            // buttonHeader
            //
            this.buttonHeader.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            this.buttonHeader.Location = new Point(3, 33);
            this.buttonHeader.Name = "buttonHeader";
            this.buttonHeader.Size = new Size(234, 30);
            this.buttonHeader.TabIndex = 2;
            this.buttonHeader.Text = "Header";
            this.buttonHeader.Click += new EventHandler(buttonHeader_Click);
            //
            // labelHeader
            //
            this.labelHeader.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            this.labelHeader.Location = new Point(0, 0);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new Size(234, 80);
            //
            // panel1
            //
            this.panel1.BackColor = Color.White;
            this.panel1.Controls.Add(this.labelHeader);
            this.panel1.Location = new Point(3, 68);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(234, 80);
            //
            // textBoxItem
            //
            this.textBoxItem.Font = new Font("Tahoma", 11F, FontStyle.Regular);
            this.textBoxItem.Location = new Point(3, 155);
            this.textBoxItem.Name = "textBoxItem";
            this.textBoxItem.Size = new Size(150, 24);
            this.textBoxItem.TabIndex = 3;
            //
            // buttonItemSearch
            //
            this.buttonItemSearch.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            this.buttonItemSearch.Location = new Point(157, 153);
            this.buttonItemSearch.Name = "buttonItemSearch";
            this.buttonItemSearch.Size = new Size(80, 28);
            this.buttonItemSearch.TabIndex = 4;
            this.buttonItemSearch.Text = "Item";
            this.buttonItemSearch.Click += new EventHandler(buttonItemSearch_Click);
            //
            // labelItemNumber
            //
            this.labelItemNumber.BackColor = Color.White;
            this.labelItemNumber.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            this.labelItemNumber.Location = new Point(3, 186);
            this.labelItemNumber.Name = "labelItemNumber";
            this.labelItemNumber.Size = new Size(234, 20);
            //
            // labelItemName
            //
            this.labelItemName.BackColor = Color.White;
            this.labelItemName.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            this.labelItemName.Location = new Point(3, 206);
            this.labelItemName.Name = "labelItemName";
            this.labelItemName.Size = new Size(234, 20);
            //
            // buttonGet
            //
            this.buttonGet.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            this.buttonGet.Location = new Point(3, 240);
            this.buttonGet.Name = "buttonGet";
            this.buttonGet.Size = new Size(115, 35);
            this.buttonGet.TabIndex = 5;
            this.buttonGet.Text = "GET";
            this.buttonGet.Click += new EventHandler(buttonGet_Click);
            //
            // buttonSettings
            //
            this.buttonSettings.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            this.buttonSettings.Location = new Point(122, 240);
            this.buttonSettings.Name = "buttonSettings";
            this.buttonSettings.Size = new Size(115, 35);
            this.buttonSettings.TabIndex = 6;
            this.buttonSettings.Text = "Settings";
            this.buttonSettings.Click += new EventHandler(buttonSettings_Click);
            //
            // Form1
            //
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = Color.FromArgb(128, 192, 255);
            this.ClientSize = new Size(240, 294);
            this.Controls.Add(this.buttonSettings);
            this.Controls.Add(this.buttonGet);
            this.Controls.Add(this.labelItemName);
            this.Controls.Add(this.labelItemNumber);
            this.Controls.Add(this.buttonItemSearch);
            this.Controls.Add(this.textBoxItem);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.buttonHeader);
            this.Controls.Add(this.textBoxWarehouse);
            this.Controls.Add(this.comboBoxType);
            this.Name = "Form1";
            this.Text = "torneLin";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The path must be set before GetLists, because GetList builds each file path from it.
        /// int.Parse throws if DefaultType is missing or not a number.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            mainForm = this;

            mainProgramPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar;
            useKm = ConfigurationSettings.AppSettings["UseKmReferenceOnJob"];
            type = int.Parse(ConfigurationSettings.AppSettings["DefaultType"]);
            dWarehouse = ConfigurationSettings.AppSettings["DefaultWarehouse"];
            dWarehouse2 = ConfigurationSettings.AppSettings["DefaultWarehouse2"];
            GetLists();

            // Turns the saved type into a chooser position: DefaultType 6 is at index 4, which
            // shows "6 Purchase order". A type not in the table gives -1, and no item is selected.
            comboBoxType.SelectedIndex = Array.IndexOf(types, type);
            textBoxWarehouse.Text = dWarehouse;
            // Wired after the saved values are shown, so that only a change saves them
            comboBoxType.SelectedIndexChanged += new EventHandler(comboBoxType_SelectedIndexChanged);
            textBoxWarehouse.TextChanged += new EventHandler(textBoxWarehouse_TextChanged);
        }

        public static ArrayList SendArrayFoundItemsList
        {
            get { return foundItemsList; }
        }

        public static ArrayList SendArrayPurchaseOrdersList
        {
            get { return purchaseOrdersList; }
        }

        public static ArrayList SendArraySalesOrdersList
        {
            get { return salesOrdersList; }
        }

        /// <summary>
        /// Runs on construction and again after every successful GET, so the lists follow the files
        /// on disk.
        /// </summary>
        private static void GetLists()
        {
            storedItemsList = GetList("ITEMS.CSV");
            purchaseOrdersList = GetList("PURCHASEORDERS.CSV");
            salesOrdersList = GetList("SALESORDERS.CSV");
        }

        /// <summary>
        /// A missing file leaves its list empty
        /// </summary>
        private static ArrayList GetList(string fileName)
        {
            // Any exception while opening or reading is swallowed, so the caller gets whatever
            // lines were read before the failure, possibly none.
            ArrayList ar = new ArrayList();
            try
            {
                string line = "";
                // Encoding.Default reads the file in the system's ANSI code page, not as UTF-8.
                StreamReader sr = new StreamReader(mainProgramPath + fileName, System.Text.Encoding.Default);
                while ((line = sr.ReadLine()) != null)
                {
                    ar.Add(line);
                }
                sr.Close();
            }
            catch (Exception)
            {
            }
            return ar;
        }

        private void comboBoxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Maps the position back through types: position 2 gives type 10 and position 5 gives
            // type 7.
            type = types[comboBoxType.SelectedIndex];
            // Each save passes both current values, so a type change also rewrites the warehouse
            // and the other way round.
            ConfigurationSettings.SaveConfig2(type.ToString(), dWarehouse);
        }

        private void textBoxWarehouse_TextChanged(object sender, EventArgs e)
        {
            // Runs on every keystroke, so each edited character is saved at once.
            dWarehouse = textBoxWarehouse.Text;
            ConfigurationSettings.SaveConfig2(type.ToString(), dWarehouse);
        }

        private void buttonHeader_Click(object sender, EventArgs e)
        {
            // Show throws on the first click, when secondForm is still null, and after the form
            // has been disposed; the catch then builds a new Form2. Later clicks show the same
            // instance again, so its state is kept.
            try
            {
                secondForm.Show();
            }
            catch
            {
                secondForm = new Form2();
                secondForm.Show();
            }
        }

        /// <summary>
        /// Shows the values that Form2 found; the lookups keep the numbers in quotes
        /// </summary>
        public static void getFromForm2()
        {
            // Lines appear in the order job, customer, receiver, order, reference, and only for
            // numbers that are set. A job 100 named vegagerð with reference 45000 gives "100 :
            // vegagerð\n45000\n".
            string header = HeaderLine(Form2.foundworkOrderNumber, Form2.foundworkOrderName)
                + HeaderLine(Form2.foundCustomerNumber, Form2.foundCustomerName)
                + HeaderLine(Form2.foundReceiverNumber, Form2.foundReceiverName)
                + HeaderLine(Form2.foundOrderNumber, "")
                + HeaderLine(Form2.reference, "");
            // Removes every quote, including any inside a name, not only the ones around the
            // values.
            mainForm.labelHeader.Text = header.Replace("\"", "");
        }

        private static string HeaderLine(string number, string name)
        {
            // A line is shown only when its number is set; a name without a number is dropped.
            if (String.IsNullOrEmpty(number))
                return "";
            if (String.IsNullOrEmpty(name))
                return number + "\n";
            return number + " : " + name + "\n";
        }

        /// <summary>
        /// An empty box would match every line, so nothing is searched
        /// </summary>
        private void buttonItemSearch_Click(object sender, EventArgs e)
        {
            if (textBoxItem.Text.Length > 0)
            {
                ArrayList tempArray = new ArrayList();
                // The match is case-insensitive over the whole line: "HAM" matches a line holding
                // "Hammer".
                for (int i = 0; i < storedItemsList.Count; i++)
                {
                    string storedLine = storedItemsList[i].ToString();
                    if (storedLine.ToLower().Contains(textBoxItem.Text.ToLower()))
                    {
                        tempArray.Add(storedLine);
                    }
                }
                // With no match, foundItemsList keeps its earlier contents and Form4 is not
                // opened; only the message's language depends on UseIsl.
                if (tempArray.Count == 0)
                {
                    if (ConfigurationSettings.AppSettings["UseIsl"] == "true")
                    {
                        MessageBox.Show("Engin vara fannst með : " + textBoxItem.Text);
                    }
                    else
                    {
                        MessageBox.Show("No item found containing : " + textBoxItem.Text);
                    }
                }
                else
                {
                    foundItemsList = tempArray;
                    // Shows the existing Form4 or builds a new one when there is none or it has
                    // been disposed, as with the header form.
                    try
                    {
                        fourthForm.Show();
                    }
                    catch
                    {
                        fourthForm = new Form4();
                        fourthForm.Show();
                    }
                }
            }
        }

        /// <summary>
        /// Form4 gives the item as "number : name"
        /// </summary>
        public static void getFromForm4()
        {
            // Form4 sets the flag to 1 once a pick is ready. Resetting it to 0 makes a later call
            // without a new pick leave the labels unchanged.
            if (Form4.waitUntilSearchFinished == 1)
            {
                string item = Form4.foundItem;
                // For "1001 : Hammer" the separator is at 4, so the number is "1001" and the name
                // starts at 7, giving "Hammer".
                int separator = item.IndexOf(" : ");
                mainForm.labelItemNumber.Text = item.Substring(0, separator);
                mainForm.labelItemName.Text = item.Substring(separator + 3);
                Form4.waitUntilSearchFinished = 0;
            }
        }

        private void buttonSettings_Click(object sender, EventArgs e)
        {
            // Builds a new settings form on every click; no earlier instance is reused.
            new Form3().Show();
        }

        /// <summary>
        /// Every file is fetched before any is written, so a failed GET keeps the files there were
        /// </summary>
        private void buttonGet_Click(object sender, EventArgs e)
        {
            try
            {
                WebClient client = new WebClient();
                client.Credentials = new NetworkCredential(ConfigurationSettings.AppSettings["UserName"], ConfigurationSettings.AppSettings["Password"]);
                byte[][] data = new byte[dataFiles.Length][];
                for (int i = 0; i < dataFiles.Length; i++)
                {
                    // The file name is appended straight to the URL setting, so the URL must end
                    // with "/".
                    data[i] = client.DownloadData(ConfigurationSettings.AppSettings["URL"] + dataFiles[i]);
                }
                for (int i = 0; i < dataFiles.Length; i++)
                {
                    File.WriteAllBytes(mainProgramPath + dataFiles[i], data[i]);
                }
                // Set only after every file has been written. Form2 rereads its files on seeing 1,
                // then sets 3.
                form2ReloadCustomers = 1;
                form2ReloadJobs = 1;
                form2ReloadReceivers = 1;
                GetLists();
            }
            catch (Exception ex2)
            {
                // Shows the full exception text, including its type name, such as WebException.
                MessageBox.Show(ex2.ToString());
            }
        }
    }
}
