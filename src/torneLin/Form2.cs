/*
 * Turns one typed value into the static found* results that Form1 picks up through
 * Form1.getFromForm2. The static type copied from Form1 selects the mode. Job, customer and order
 * numbers must exactly match the first tab-separated field of a stored line. Reception numbers,
 * references and locations are taken as typed. Job, customer and receiver lines are read from CSV
 * files in the constructor and kept lowercased. Order lists come from Form1 at each lookup. The
 * two search buttons list partial matches in Form5 or Form6. When this form is activated again,
 * Form2_GotFocus reads the selection flags and either re-runs a lookup through timer1 or timer2,
 * or confirms automatically.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using Microsoft.WindowsCE.Forms;

namespace torneLin
{
    public partial class Form2 : Form
    {
        //Gets type from form1
        public static bool foundCustomersListSelected = false;
        /// <summary>
        /// While true, Form2_GotFocus copies foundworkOrderNumber into the input box and starts
        /// timer1. The key-press handler then runs info() on any key, not only Enter. This file
        /// only clears the flag, at the end of Form2_GotFocus.
        /// </summary>
        public static bool foundJobsListSelected = false;
        public static bool goToInfo = false;
        /// <summary>
        /// Read from Form1 once, when the class is initialised. Form2_GotFocus compares it with
        /// Form1.type on every activation, then copies it again. Values used here: 2 is job, 3 and
        /// 10 are customer, 5 is reception, 6 and 7 are order (purchase and sales lists), 8 is
        /// reference, 9 is location.
        /// </summary>
        public static int type = Form1.type;

        /// <summary>
        /// The English defaults below stay in use unless GetLanguage replaces them. The constructor
        /// calls GetLanguage before any label is filled, so load errors and prompts already show
        /// the replaced text.
        /// </summary>
        public string strType1 = "Enter Project nr.";
        public string strType2 = "Enter Customer nr.";
        public string strType3 = "Enter Order nr.";
        public string strType4 = "Enter Reference.";
        public string strType5 = "Enter Reception nr.";
        public string strType6 = "Enter Location";
        /// <summary>
        /// Used only for type 8. Inputs longer than 12 characters are refused, even though the text
        /// box itself accepts up to 20.
        /// </summary>
        public string strReferenceLength = "Reference may not be more than 12 characters";
        public string strPjGetErrorC = "Project file is corrupt";
        public string strPjGerErrorM = "Project file is missing";
        public string strPjGerErrorE = "Project file is empty!";
        public string strPjGerErrorNF = "Project number not found!";
        public string strRecGetErrorC = "Recipient file is corrupt";
        public string strReGetErrorM = "Recipient file is missing";
        public string strReGerErrorE = "Recipient file is empty!";
        public string strReGerErrorNF = "Recipient number not found!";
        public string strCustGetErrorM = "Customer file is missing";
        public string strCustGetErrorC = "Customer file is corrupt";
        public string strCustGerErrorE = "Customer file is empty!";
        public string strCustGerErrorNF = "Customer number not found!";
        public string strOrderGetErrorM = "Order file is missing";
        public string strOrderGetErrorC = "Order file is corrupt";
        public string strOrderGerErrorE = "Order file is empty!";
        public string strOrderGerErrorNF = "Order number not found!";
        public string strOrderNumberBlank = "Enter Order nr.";
        public string strErrorGetting = "Go to SETTINGS and click GET";
        public string strLookup = "Lookup in progress!";

        /// <summary>
        /// Joined directly to the file names below, so the value from Form1 must already end with a
        /// path separator.
        /// </summary>
        public string mainProgramPath;
        /// <summary>
        /// Compared with the exact string "true". When it matches, a type 2 job lookup also asks
        /// for a whole-number value in textBoxForm2Reference, checked by kmOk, before OK can
        /// finish.
        /// </summary>
        public string useKm;
        /// <summary>
        /// Set to true while a kmOk value is rejected or waiting for confirmation. While it is
        /// true, Form2_GotFocus skips its whole reset and only returns focus to the value box, or
        /// shows sixthForm. It is cleared by Cancel or by an accepted value.
        /// </summary>
        public bool kmError;
        /// <summary>
        /// Set to 1 for the length of a lookup and reset in each lookup's finally block. While it
        /// is 1, textBoxForm2Info_KeyPress ignores Enter, so a lookup cannot start again while one
        /// is running.
        /// </summary>
        public int waitUntilFinished;

        /// <summary>
        /// Set to true only when receiversLookup finds receivers for the matched customer.
        /// getFromForm5 parses a selection only while this is true. Form2_GotFocus uses it once to
        /// press OK automatically, then clears it.
        /// </summary>
        public static bool hasReciever;

        /// <summary>
        /// Holds Form5.foundReceiver after getFromForm5 runs. A non-empty value makes
        /// Form2_GotFocus show the receiver number and name in labels three and four.
        /// </summary>
        public static string foundReciever = "";
        public static string foundCustomer = "";
        /// <summary>
        /// Results shared with the other forms. Every lookup clears all of them first, so an OK
        /// never carries a value from an earlier mode. Number fields set by exact lookups keep
        /// their surrounding double quotes.
        /// </summary>
        public static string foundCustomerNumber;
        public static string foundCustomerName;
        public static string foundReceiverNumber;
        public static string foundReceiverName;
        public static string foundworkOrderNumber;
        public static string foundworkOrderName;
        public static string foundJobPhaseNumber;
        public static string foundJobPhaseName;
        public static string foundOrderNumber;
        /// <summary>
        /// Read only in the kmError branch of Form2_GotFocus, where a true value shows sixthForm
        /// instead of refocusing the value box.
        /// </summary>
        public static bool showJobPhase;
        /// <summary>
        /// Holds the free text for types 8 and 9. For a type 2 job with useKm it holds the value
        /// box text, copied in buttonForm2Ok_Click.
        /// </summary>
        public static string reference;

        /// <summary>
        /// Each element is one lowercased line of its CSV file. A list stays null if its file
        /// failed to load on first use. storedOrdersList is not read from a file; info() takes it
        /// from Form1 before each order lookup.
        /// </summary>
        public ArrayList storedWorkList;
        public ArrayList storedCustomersList;
        public ArrayList storedReceiversList;
        public ArrayList storedOrdersList;

        /// <summary>
        /// Result lists from partial searches and from the receiver lookup. They are read through
        /// the static SendArray properties.
        /// </summary>
        public static ArrayList foundCustomersList;
        public static ArrayList foundReceiversList;
        public static ArrayList foundJobList;
        public static ArrayList foundJobPhases;

        /// <summary>
        /// Full paths built in the constructor from mainProgramPath. The loaders open them again
        /// whenever a reload is requested.
        /// </summary>
        public string arrayWorkFile;
        public string arrayJobPhases;
        public string arrayCustomersFile;
        public string arrayReceiversFile;

        public static int form2ReloadCustomers;
        public static int form2ReloadJobs;
        public static int form2ReloadReceivers;

        /// <summary>
        /// Both forms are created on first use. Calling Show on a null or disposed instance throws,
        /// and the catch then creates a new one.
        /// </summary>
        public Form5 fifthForm;
        public Form6 sixthForm;

        public static int waitUntilSearchFinished;

        /// <summary>
        /// The order of steps matters. Controls must exist before getVersion, GetLanguage and the
        /// loaders touch them. The paths must be set before the lists are read. setLabelType runs
        /// last because it needs type and useKm.
        /// </summary>
        public Form2()
        {
            InitializeComponent();
            getVersion();
            
            // Runs before any loader, so the load error messages are already in the chosen
            // language.
            GetLanguage();

            // OK stays disabled until a lookup succeeds or free text is accepted. Form2_GotFocus
            // disables it again on each activation.
            buttonForm2Ok.Enabled = false;

            mainProgramPath = Form1.mainProgramPath;
            useKm = Form1.useKm;

            // The file names are appended as given, for example a path ending in "\data\" gives
            // "\data\JOB.CSV".
            arrayWorkFile = (mainProgramPath + "JOB.CSV");
            arrayCustomersFile = (mainProgramPath + "CUST.CSV");
            arrayReceiversFile = (mainProgramPath + "RECEIVERS.CSV");

            //Reset values
            foundCustomerName = "";
            foundCustomerNumber = "";
            foundOrderNumber = "";
            foundReceiverName = "";
            foundReceiverNumber = "";
            foundOrderNumber = "";
            foundworkOrderName = "";
            foundworkOrderNumber = "";

            //Get lists
            GetWorkList();
            // Each loader writes its load error into its own label: jobs into label one, customers
            // into label two, receivers into label three. All three put the shared retry hint into
            // label four.
            GetCustomerslist();
            GetReceiverslist();
            setLabelType();
        }

        /// <summary>
        /// For OS major version 6 or 7 the menu is not attached, and the form is maximised only
        /// when the primary screen is 320 pixels wide. Any other major version gets mainMenu1.
        /// </summary>
        private void getVersion()
        {
            int v = Environment.OSVersion.Version.Major;

            // Comparing the version text with "7" or "6" has the same effect as comparing the
            // integer with 7 or 6.
            if (v.ToString() == "7" || Environment.OSVersion.Version.Major.ToString() == "6")
            {
                int Width = Screen.PrimaryScreen.Bounds.Width;

                if (Width == 320)
                {
                    this.WindowState = FormWindowState.Maximized;
                }
            }
            else
            {
                this.Menu = mainMenu1;
            }
        }
      
        /// <summary>
        /// An error opening the file lands in the outer catch and shows the missing-file message.
        /// An error while reading lands in the inner catch and shows the corrupt-file message. In
        /// all three paths storedReceiversList gets a list, possibly empty or partial, so
        /// receiversLookup can always read its Count.
        /// </summary>
        private void GetReceiverslist()
        {
            string line = "";
            ArrayList ar = new ArrayList();
            try
            {
                // Decodes with the device's default ANSI code page. Lines are lowercased as they
                // are read, so every later Contains and equality test is case-insensitive against
                // lowercased input.
                StreamReader sr = new StreamReader(arrayReceiversFile, System.Text.Encoding.Default);
                try
                {
                    while ((line = sr.ReadLine()) != null)
                    {
                        line = line.ToLower();
                        ar.Add(line);
                    }
                    storedReceiversList = ar;
                    sr.Close();
                }
                catch (Exception)
                {
                    // Lines read before the failure are kept in the partial list.
                    labelForm2Info3.Text = strRecGetErrorC;
                    labelForm2Info3.Update();
                    labelForm2Info4.Text = strErrorGetting;
                    labelForm2Info4.Update();
                    storedReceiversList = ar;
                    sr.Close();
                }
            }
            catch (Exception)
            {
                // The StreamReader was never created, so there is nothing to close. The list is
                // left empty.
                labelForm2Info3.Text = strReGetErrorM;
                labelForm2Info3.Update();
                labelForm2Info4.Text = strErrorGetting;
                labelForm2Info4.Update();
                storedReceiversList = ar;
            }
        }

        /// <summary>
        /// The reference box is hidden first and shown only for type 2 when useKm is "true". A type
        /// not listed here keeps the prompt it had before.
        /// </summary>
        private void setLabelType()
        {
            textBoxForm2Reference.Hide();

            if (type == 2)
            {
                labelFrom2Type.Text = strType1;
                labelFrom2Type.Update();
                if (useKm == "true")
                {
                    textBoxForm2Reference.Show();
                }
            }
            else if (type == 3 || type == 10)
            {
                labelFrom2Type.Text = strType2;
                labelFrom2Type.Update();
            }
            else if (type == 6 || type == 7)
            {
                labelFrom2Type.Text = strType3;
                labelFrom2Type.Update();
            }
            else if (type == 8)
            {
                labelFrom2Type.Text = strType4;
                labelFrom2Type.Update();
            }
            else if (type == 9)
            {
                labelFrom2Type.Text = strType6;
                labelFrom2Type.Update();
            }
            else if (type == 5)
            {
                labelFrom2Type.Text = strType5;
                labelFrom2Type.Update();
            }
        }
        //Lookup funktions:
        private string workOrderLookup()
        {
            // Clears every result, then uses "notFound" as a sentinel so the finally block can
            // tell whether a match was made. The method returns the quoted number or the sentinel.
            // info() does not use the return value.
            try
            {
                foundworkOrderName = "";
                foundworkOrderNumber = "";
                foundCustomerName = "";
                foundCustomerNumber = "";
                foundOrderNumber = "";
                foundReceiverName = "";
                foundReceiverNumber = "";
                reference = "";

                labelForm2Info1.Text = strLookup;
                labelForm2Info1.Update();

                foundworkOrderNumber = "notFound";
                waitUntilFinished = 1;

                // Quoting the input makes it match only a whole quoted field. Typed P12 becomes
                // "p12" with its quotes, which is found in a line starting "p12" with quotes but
                // not in one starting "p123" with quotes.
                string userInput = "\""+textBoxForm2Info.Text+"\"";
                userInput = userInput.ToLower();
                for (int i = 0; i < storedWorkList.Count; i++) // Loop through List with for
                {
                    string storedLine = storedWorkList[i].ToString();
                    storedLine = storedLine.ToLower();
                    // Contains only pre-filters lines. The match itself is decided by comparing
                    // the first tab field. A matching line needs at least two tab-separated
                    // fields, or tokens[1] throws and the catch runs.
                    if (storedLine.Contains(userInput))
                    {
                        string[] tokens;
                        char[] seperator = { '\t' };
                        tokens = storedLine.Split(seperator);

                        string result;
                        string result2;

                        result = tokens[0];
                        result2 = tokens[1];

                        int userLength = userInput.Length;
                        int resultLength = result.Length;

                        // Equal strings always have equal lengths, so the match depends only on
                        // the whole first field being identical to the quoted input.
                        if (userInput == result && userLength==resultLength)
                        {
                            // The number is stored with its quotes, for example the quoted "p12"
                            // including the quote marks. Only the label shows it without them.
                            foundworkOrderNumber = result;

                            // Removes the last character, then the first, to strip the quotes. The
                            // quoted "p12" becomes p12.
                            int removeQuoteInEnd = result.Length-1;
                            result = result.Remove(removeQuoteInEnd,1);
                            result = result.Remove(0,1);

                            labelForm2Info1.Text = result;
                            foundworkOrderName = result2;

                            int removeQuoteInEnd2 = result2.Length - 1;
                            result2 = result2.Remove(removeQuoteInEnd2, 1);
                            result2 = result2.Remove(0, 1);

                            labelForm2Info2.Text = result2;
                            foundworkOrderName = result2;
                            
                            buttonForm2Ok.Enabled = true;
                            buttonForm2Cancel.Enabled = false;

                            // With kilometres enabled, OK stays disabled. Focus moves to the value
                            // box, which is filled with "KM" and selected so the first key
                            // replaces it. Enter there goes through kmOk.
                            if (useKm == "true")
                            {
                                buttonForm2Ok.Enabled = false;
                                textBoxForm2Reference.Focus();
                                textBoxForm2Reference.Text = "KM";
                                textBoxForm2Reference.SelectAll();
                            }

                            SetKeyboardVisible(false);
                            // The first line whose first field matches wins, and later lines are
                            // not checked.
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception shows the empty-file text. For example, storedWorkList is still
                // null when JOB.CSV failed to load. If nothing matched before the throw, the
                // finally block then replaces this text with the not-found text.
                labelForm2Info1.Text = strPjGerErrorE;
                labelForm2Info2.Text = "";
                textBoxForm2Info.SelectAll();
            }
            finally
            {
                // Runs even after an exception, so waitUntilFinished always returns to 0 and
                // typing is unlocked.
                if (foundworkOrderNumber == "notFound")
                {
                    labelForm2Info1.Text = strPjGerErrorNF;
                    labelForm2Info1.Update();
                    labelForm2Info2.Text = "";
                    labelForm2Info2.Update();
                    textBoxForm2Info.SelectAll();
                }
                waitUntilFinished = 0;
            }
            return foundworkOrderNumber;
        }

        private string customerLookup()
        {
            // Works like workOrderLookup but clears all four labels and never enables OK itself.
            // The loop has no break, so each line whose first field matches calls receiversLookup.
            // The OK and Cancel state is then decided there.
            try
            {
                foundworkOrderNumber = "";
                foundCustomerName = "";
                foundCustomerNumber = "";
                foundReceiverNumber = "";
                foundReceiverName = "";
                foundOrderNumber = "";
                reference = "";

                labelForm2Info1.Text = strLookup;
                labelForm2Info1.Update();
                labelForm2Info2.Text = "";
                labelForm2Info2.Update();
                labelForm2Info3.Text = "";
                labelForm2Info3.Update();
                labelForm2Info4.Text = "";
                labelForm2Info4.Update();

                foundCustomerNumber = "notFound";
                waitUntilFinished = 1;

                string userInput = "\"" + textBoxForm2Info.Text + "\"";
                userInput = userInput.ToLower();
                for (int i = 0; i < storedCustomersList.Count; i++) // Loop through List with for
                {
                    string storedLine = storedCustomersList[i].ToString();
                    storedLine = storedLine.ToLower();
                    if (storedLine.Contains(userInput))
                    {
                        string[] tokens;
                        char[] seperator = { '\t' };
                        tokens = storedLine.Split(seperator);

                        string result;
                        string result2;

                        result = tokens[0];
                        result2 = tokens[1];

                        int userLength = userInput.Length;
                        int resultLength = result.Length;

                        if (result == userInput && resultLength==userLength)
                        {
                            // Kept with its quotes, because receiversLookup compares it directly
                            // against the quoted first field of receiver lines.
                            foundCustomerNumber = result;

                            int removeQuoteInEnd = result.Length - 1;
                            result = result.Remove(removeQuoteInEnd, 1);
                            result = result.Remove(0, 1);

                            labelForm2Info1.Text = result;
                            foundCustomerName = result2;

                            int removeQuoteInEnd2 = result2.Length - 1;
                            result2 = result2.Remove(removeQuoteInEnd2, 1);
                            result2 = result2.Remove(0, 1);

                            labelForm2Info2.Text = result2;
                            foundCustomerName = result2;
                            
                            buttonForm2Cancel.Enabled = false;

                            // Uses foundCustomerNumber as just set, so it must stay after that
                            // assignment.
                            receiversLookup();                            
                        }
                    }
                }
            }
            catch (Exception)
            {
                labelForm2Info1.Text = strCustGerErrorE;
                labelForm2Info2.Text = "";
                textBoxForm2Info.SelectAll();
            }
            finally
            {
                if (foundCustomerNumber == "notFound")
                {
                    labelForm2Info1.Text = strCustGerErrorNF;
                    labelForm2Info1.Update();
                    labelForm2Info2.Text = "";
                    labelForm2Info2.Update();
                    textBoxForm2Info.SelectAll();
                }
                waitUntilFinished = 0;
            }
            return foundCustomerNumber;
        }
          
        private void receiversLookup()
        { 
            // An empty receiver list lets the customer be confirmed at once. Otherwise a line
            // counts when its first field equals the quoted customer number. Any such line
            // disables OK and opens Form5 with all matches.
            if (storedReceiversList.Count != 0)
            {
                try
                {
                    ArrayList foundReceivers = new ArrayList();
                    for (int i = 0; i < storedReceiversList.Count; i++)
                    {
                        string storedLine = storedReceiversList[i].ToString();
                        storedLine = storedLine.ToLower();

                        // foundCustomerNumber still has its quotes here, so for example the quoted
                        // "12" is not found inside a line starting with the quoted "123".
                        if (storedLine.Contains(foundCustomerNumber))
                        {
                            string[] tokens;
                            char[] seperator = { '\t' };
                            tokens = storedLine.Split(seperator);

                            string result;
                            string result2;

                            result = tokens[0];
                            result2 = tokens[1];

                            //The next two variables check the lenght of the user input and stored list
                            //This is to make sure that no smaller number is stored in foundlists also
                            int userLength = foundCustomerNumber.Length;
                            int resultLength = result.Length;

                            // Each matching line, still lowercased, is added to the list shown in
                            // Form5.
                            if (result == foundCustomerNumber && userLength == resultLength)
                            {
                                buttonForm2Ok.Enabled = false;
                                buttonForm2Cancel.Enabled = true;

                                foundReceivers.Add(storedLine);
                            }
                        }
                        else if (foundReceivers.Count == 0) // another customer's line, and no receiver found yet
                        {
                            // Lines for other customers enable OK only until the first receiver is
                            // collected. Example: lines A(other), B(this customer) enable OK at A,
                            // then disable it at B. If every line contains the number but none
                            // matches in the first field, OK keeps its earlier state.
                            buttonForm2Ok.Enabled = true;
                            buttonForm2Cancel.Enabled = false;
                            buttonForm2Ok.Focus();
                            SetKeyboardVisible(false);
                        }
                    }

                    // A non-empty result sets hasReciever, so that getFromForm5 and Form2_GotFocus
                    // take the receiver path after Form5 closes.
                    if (foundReceivers.Count != 0)
                    {
                        foundReceiversList = foundReceivers;
                        hasReciever = true;

                        try
                        {
                            // The first call throws on the null field, and the catch creates the
                            // form. A disposed instance is replaced the same way.
                            fifthForm.Show();
                        }
                        catch
                        {
                            fifthForm = new Form5();
                            fifthForm.Show();
                        }
                    }
                }
                catch (Exception)
                {
                    // Any failure during the scan or while opening Form5 ends in a plain message
                    // box. The button state stays as it was before the failure.
                    MessageBox.Show("Villa");
                }
            }
            else // no receivers found what so ever.
            {
                // With no receiver lines at all, the customer match alone is enough to confirm.
                buttonForm2Ok.Enabled = true;
                buttonForm2Cancel.Enabled = false;
                buttonForm2Ok.Focus();
                SetKeyboardVisible(false);
            }
        }

        /// <summary>
        /// Same two-level error handling as GetReceiverslist, with messages in label two. On either
        /// failure storedCustomersList is not assigned, so it keeps its earlier list, or null on
        /// first load.
        /// </summary>
        private void GetCustomerslist()
        {
            try
            {
                string line = "";
                ArrayList ar = new ArrayList();
                StreamReader sr = new StreamReader(arrayCustomersFile, System.Text.Encoding.Default);
                try
                {
                    while ((line = sr.ReadLine()) != null)
                    {
                        line = line.ToLower();
                        ar.Add(line);
                    }
                    storedCustomersList = ar;
                    sr.Close();
                }
                catch (Exception)
                {
                    labelForm2Info2.Text = strCustGetErrorC;
                    labelForm2Info2.Update();
                    labelForm2Info4.Text = strErrorGetting;
                    labelForm2Info4.Update();
                    sr.Close();
                }
            }
            catch (Exception)
            {
                labelForm2Info2.Text = strCustGetErrorM;
                labelForm2Info2.Update();
                labelForm2Info4.Text = strErrorGetting;
                labelForm2Info4.Update();
            }
        }

        /// <summary>
        /// Same pattern for jobs, with messages in label one. On failure storedWorkList keeps its
        /// earlier list, or null on first load.
        /// </summary>
        private void GetWorkList()
        {
            try
            {
                string line = "";
                ArrayList ar = new ArrayList();
                StreamReader sr = new StreamReader(arrayWorkFile, System.Text.Encoding.Default);
                try
                {
                    while ((line = sr.ReadLine()) != null)
                    {
                        line = line.ToLower();
                        ar.Add(line);
                    }
                    storedWorkList = ar;
                    sr.Close();
                }
                catch (Exception)
                {
                    labelForm2Info1.Text = strPjGetErrorC;
                    labelForm2Info1.Update();
                    labelForm2Info4.Text = strErrorGetting;
                    labelForm2Info4.Update();
                    sr.Close();
                }
            }
            catch (Exception)
            {
                labelForm2Info1.Text = strPjGerErrorM;
                labelForm2Info1.Update();
                labelForm2Info4.Text = strErrorGetting;
                labelForm2Info4.Update();
            }
        }

        /// <summary>
        /// Shows the soft keyboard on every key. While a lookup is running, key presses do not
        /// start another one.
        /// </summary>
        private void textBoxForm2Info_KeyPress(object sender, KeyPressEventArgs e)
        {
            SetKeyboardVisible(true);
            if (waitUntilFinished == 0)
            {
                if (e.KeyChar.Equals('\r'))
                {
                    info();
                }
                else if (foundJobsListSelected)
                {
                    info();
                }
            }
        }

        /// <summary>
        /// Types 2, 3/10, 6 and 7 run exact lookups. Types 5, 8 and 9 accept the typed text as it
        /// is. Any other type does nothing, and OK stays disabled.
        /// </summary>
        private void info()
        {
            if (type == 2)
            {
                labelFrom2Type.Text = strType1;
                labelForm2Info1.Text = "";
                labelForm2Info1.Update();    
                workOrderLookup();
            }
            else if (type == 3 || type ==10)
            {
                labelFrom2Type.Text = strType2;
                labelForm2Info1.Text = "";
                labelForm2Info1.Update();
                SetKeyboardVisible(false);
                customerLookup();
            }
            else if (type == 6)
            {
                labelFrom2Type.Text = strType3;
                labelForm2Info1.Text = "";
                labelForm2Info1.Update();
                // The list is fetched from Form1 at each lookup, so a list refreshed there is used
                // without reloading this form.
                storedOrdersList = Form1.SendArrayPurchaseOrdersList;
                ordersLookup(storedOrdersList);
            }
            else if (type == 7)
            {
                labelFrom2Type.Text = strType3;
                labelForm2Info1.Text = "";
                labelForm2Info1.Update();
                storedOrdersList = Form1.SendArraySalesOrdersList;
                ordersLookup(storedOrdersList);
            }
            else if (type == 5)
            {
                // The reception number is stored exactly as typed, with no quotes and no
                // lowercasing, in foundOrderNumber.
                foundworkOrderName = "";
                foundworkOrderNumber = "";
                foundCustomerName = "";
                foundCustomerNumber = "";
                foundReceiverNumber = "";
                foundReceiverName = "";
                reference = "";
                labelFrom2Type.Text = strType5;
                labelForm2Info1.Text = "";
                foundOrderNumber = textBoxForm2Info.Text;
                buttonForm2Ok.Enabled = true;
                buttonForm2Cancel.Enabled =false;
                buttonForm2Ok.Focus();
                SetKeyboardVisible(false);
            }
            else if (type == 8)
            {
                // A 13-character entry only shows the message. Results are not cleared and OK
                // stays disabled.
                if (textBoxForm2Info.Text.Length > 12)
                {
                    MessageBox.Show(strReferenceLength);
                }
                else
                {
                    foundworkOrderName = "";
                    foundworkOrderNumber = "";
                    foundCustomerName = "";
                    foundCustomerNumber = "";
                    foundReceiverNumber = "";
                    foundReceiverName = "";
                    foundOrderNumber = "";
                    labelFrom2Type.Text = strType4;
                    labelForm2Info1.Text = "";
                    reference = textBoxForm2Info.Text;
                    buttonForm2Ok.Enabled = true;
                    buttonForm2Cancel.Enabled = false;
                    buttonForm2Ok.Focus();
                    SetKeyboardVisible(false);
                }
            }
            else if (type == 9)
            {
                // Like type 8 but with no length check. Only the box's 20-character limit applies.
                foundworkOrderName = "";
                foundworkOrderNumber = "";
                foundCustomerName = "";
                foundCustomerNumber = "";
                foundReceiverNumber = "";
                foundReceiverName = "";
                foundOrderNumber = "";
                labelFrom2Type.Text = strType6;
                labelForm2Info1.Text = "";
                reference = textBoxForm2Info.Text;
                buttonForm2Ok.Enabled = true;
                buttonForm2Cancel.Enabled = false;
                buttonForm2Ok.Focus();
                SetKeyboardVisible(false);
            }           
        }

        /// <summary>
        /// Matches only the first field and shows only the number. There is no name field and no
        /// return value.
        /// </summary>
        private void ordersLookup(ArrayList storedList)
        {
            try
            {
                foundworkOrderName = "";
                foundworkOrderNumber = "";
                foundCustomerName = "";
                foundCustomerNumber = "";
                foundOrderNumber = "";
                foundReceiverName = "";
                foundReceiverNumber = "";
                reference = "";

                labelForm2Info1.Text = strLookup;
                labelForm2Info1.Update();

                foundOrderNumber = "notFound";
                waitUntilFinished = 1;

                string userInput = "\"" + textBoxForm2Info.Text + "\"";
                userInput = userInput.ToLower();
                // The loop reads the storedOrdersList field, not the storedList parameter. info()
                // assigns the field to the same list just before each call, which keeps the two
                // the same.
                for (int i = 0; i < storedOrdersList.Count; i++) // Loop through List with for
                {
                    string storedLine = storedOrdersList[i].ToString();
                    storedLine = storedLine.ToLower();

                    if (storedLine.Contains(userInput))
                    {
                        string[] tokens;
                        char[] seperator = { '\t' };
                        tokens = storedLine.Split(seperator);

                        string result1;
                        

                        result1 = tokens[0];
                       
                        
                        int userLength = userInput.Length;
                        int resultLength = result1.Length;

                        if (userInput == result1 && userLength==resultLength)
                        {
                            foundOrderNumber = result1;
                           
                            int removeQuoteInEnd1 = result1.Length - 1;
                            result1 = result1.Remove(removeQuoteInEnd1, 1);
                            result1 = result1.Remove(0, 1);

                            labelForm2Info1.Text = result1;
                            
                            buttonForm2Ok.Enabled = true;
                            buttonForm2Cancel.Enabled = false;
                            buttonForm2Ok.Focus();

                            SetKeyboardVisible(false);
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                labelForm2Info1.Text = strOrderGerErrorE;
                labelForm2Info2.Text = "";
                textBoxForm2Info.SelectAll();
            }
            finally
            {
                if (foundOrderNumber == "notFound")
                {
                    labelForm2Info1.Text = strOrderGerErrorNF;
                    labelForm2Info1.Update();
                    labelForm2Info2.Text = "";
                    labelForm2Info2.Update();
                    textBoxForm2Info.SelectAll();
                }
                waitUntilFinished = 0;
            }
        }
            

        /// <summary>
        /// Precondition: Form5.foundReceiver must contain " : ". For example "12 : north" becomes
        /// "12;north", so the number is "12" and the name is "north". A name that itself contains
        /// ';' is cut at that point.
        /// </summary>
        public static void getFromForm5()
        {
            if (hasReciever)
            {
                foundReciever = Form5.foundReceiver;
                foundReciever = foundReciever.Replace(" : ", ";");

                string[] getReceiver;
                char[] sep = { ';' };
                getReceiver = foundReciever.Split(sep);

                foundReceiverName = getReceiver[1];
                foundReceiverNumber = getReceiver[0];
            }
        }

        /// <summary>
        /// Wired to Activated, so it runs each time the form becomes active. This includes
        /// returning from Form5 or Form6 and closing a message box shown by kmOk.
        /// </summary>
        private void Form2_GotFocus(object sender, EventArgs e)
        {
            // While kmError is set, the reset below is skipped. The user stays on the value box,
            // or moves on to sixthForm.
            if (!kmError)
            {
                buttonForm2Cancel.Enabled = true;

                // A mode change clears all labels, input and results, so nothing from the previous
                // mode shows or reaches Form1.
                if (type != Form1.type)
                {
                    labelForm2Info1.Text = "";
                    labelForm2Info2.Text = "";
                    labelForm2Info3.Text = "";
                    labelForm2Info4.Text = "";
                    textBoxForm2Info.Text = "";
                    foundReciever = "";
                    foundCustomer = "";
                    foundCustomerNumber = "";
                    foundCustomerName = "";
                    foundReceiverNumber = "";
                    foundReceiverName = "";
                    foundworkOrderNumber = "";
                    foundworkOrderName = "";
                    foundOrderNumber = "";
                    reference = "";
                }
                type = Form1.type;
                setLabelType();
                // Re-disabled on every activation. Only a new lookup, an accepted entry or a
                // receiver auto-confirm below can complete the form.
                buttonForm2Ok.Enabled = false;

                textBoxForm2Info.Focus();
                textBoxForm2Info.SelectAll();

                // A value of 1 asks for a reload. Writing 3 afterwards marks it handled, so later
                // activations skip it. The labels are cleared first so the loader's error text
                // stands alone.
                if (Form1.form2ReloadCustomers == 1)
                {
                    labelForm2Info1.Text = "";
                    labelForm2Info2.Text = "";
                    labelForm2Info3.Text = "";
                    labelForm2Info4.Text = "";
                    labelForm2Info1.Update();
                    labelForm2Info2.Update();
                    labelForm2Info3.Update();
                    labelForm2Info4.Update();
                    GetCustomerslist();
                    Form1.form2ReloadCustomers = 3;
                }

                if (Form1.form2ReloadJobs == 1)
                {
                    labelForm2Info3.Text = "";
                    labelForm2Info4.Text = "";
                    labelForm2Info3.Update();
                    labelForm2Info4.Update();
                    GetWorkList();
                    Form1.form2ReloadJobs = 3;
                }

                if (Form1.form2ReloadReceivers == 1)
                {
                    labelForm2Info3.Text = "";
                    labelForm2Info4.Text = "";
                    labelForm2Info3.Update();
                    labelForm2Info4.Update();
                    GetReceiverslist();
                    Form1.form2ReloadReceivers = 3;
                }

                // foundCustomer is only ever set to "" in this file.
                if (foundCustomer != "")
                {
                    labelForm2Info2.Text = foundCustomerName;
                    labelForm2Info1.Text = foundCustomerNumber;
                    labelForm2Info1.Update();
                    labelForm2Info2.Update();
                }

                // Non-empty only after getFromForm5 has parsed a Form5 selection. The number goes
                // to label three and the name to label four.
                if (foundReciever != "")
                {
                    labelForm2Info4.Text = foundReceiverName;
                    labelForm2Info3.Text = foundReceiverNumber;
                    labelForm2Info3.Update();
                    labelForm2Info4.Update();
                }

                // After a receiver is picked, OK runs without a click. hasReciever is cleared
                // first so that the next activation does not confirm again.
                if (hasReciever == true && foundCustomerNumber != "")
                {
                    hasReciever = false;
                    buttonForm2Ok_Click(null, null);
                }

                // A customer picked from the partial-search list is looked up again exactly.
                // timer2 makes customerLookup run on a tick after this handler returns, not inside
                // it.
                if (foundCustomersListSelected == true)
                {
                    textBoxForm2Info.Text = foundCustomerNumber;
                    foundCustomersListSelected = false;
                    timer2.Enabled = true;
                }

                // Same for a picked job, run by timer1.
                if (foundJobsListSelected == true)
                {
                    textBoxForm2Info.Text = foundworkOrderNumber;
                    timer1.Enabled = true;
                }
                
                // Both search buttons sit at the same position on the form, so the mode decides
                // which one, if any, is visible.
                if (type == 3 || type == 10)
                {
                    ButtonSearchCustomer.Show();
                }
                else
                {
                    ButtonSearchCustomer.Hide();
                }

                if (type == 2)
                {
                    ButtonSearchJob.Show();
                }
                else
                {
                    ButtonSearchJob.Hide();
                }

                //If user pressed ok on found jobs.
                if (foundJobsListSelected)
                {
                    // Cleared only after the code above has used it, so it applies to this one
                    // activation.
                    foundJobsListSelected = false;
                }
            }
            else
            {
                // sixthForm must already exist here. It is created only by ButtonSearchJob_Click.
                if (showJobPhase) {
                    sixthForm.Show();
                }
                else
                {
                    textBoxForm2Reference.Focus();
                    textBoxForm2Reference.SelectAll();
                }
            }
        }

        /// <summary>
        /// Clearing kmError makes the next activation run the full reset.
        /// </summary>
        private void buttonForm2Cancel_Click(object sender, EventArgs e)
        {
            textBoxForm2Info.Focus();
            SetKeyboardVisible(false);
            kmError = false;
            // The form is hidden rather than closed, so the instance and its loaded lists are
            // reused next time.
            this.Hide();
        }

        /// <summary>
        /// Each property returns the same ArrayList instance stored in the static field, or null if
        /// it was never set.
        /// </summary>
        public static ArrayList SendArrayfoundCustomersList
        {
            get { return foundCustomersList; }
        }

        public static ArrayList SendArrayfoundReceiversList
        {
            get { return foundReceiversList; }
        }

        public static ArrayList SendArrayfoundJobList
        {
            get { return foundJobList; }
        }

        public static ArrayList SendArrayfoundJobPhases
        {
            get { return foundJobPhases; }
        }

        /// <summary>
        /// Also called with null arguments from Form2_GotFocus and kmOk. It does not read sender or
        /// e.
        /// </summary>
        private void buttonForm2Ok_Click(object sender, EventArgs e)
        {
            textBoxForm2Info.Focus();

            if (type == 2)
            { 
                // The value box text is moved into reference, and both boxes are cleared so the
                // next entry starts empty.
                if(useKm == "true")
                {
                    reference = textBoxForm2Reference.Text;
                    textBoxForm2Reference.Text = "";
                    textBoxForm2Info.Text = "";
                }
            }
            SetKeyboardVisible(false);

            // Called while the static found* fields still hold this entry's values, before the
            // form hides.
            Form1.getFromForm2();
            
            this.Hide();
        }

        /// <summary>
        /// Switches only when the UseIsl setting is exactly "true", compared case-sensitively. The
        /// button captions are set here, so this must run after InitializeComponent.
        /// </summary>
        private void GetLanguage()
        {
            if (appConfig.ConfigurationSettings.AppSettings["UseIsl"] == "true")
            {
                strType2 = "Sláðu inn nr.Skuldunauts";
                strType1 = "Sláðu inn Verk.nr";
                strType3 = "Sláðu inn pantananúmer";
                strType4 = "Sláðu inn tilvísun";
                strType5 = "Sláðu inn vörurmóttökunúmer";
                strType6 = "Sláðu inn staðsetningu";
                strReferenceLength = "Tilvísun má ekki vera meira en 12 stafir";
                strPjGetErrorC = "JOB.CSV skemmd!";
                strPjGerErrorM = "JOB.CSV vantar!";
                strPjGerErrorE = "JOB.CSV tóm!";
                strPjGerErrorNF = "Verknúmer fannst ekki!";
                strRecGetErrorC = "RECEIVERS.CSV skemmd!";
                strReGetErrorM = "RECEIVERS.CSV vantar!";
                strReGerErrorE = "RECEIVERS.CSV tóm!";
                strReGerErrorNF = "Móttakandi fannst ekki!";
                strCustGetErrorC = "CUST.CSV skemmd!";
                strCustGetErrorM = "CUST.CSV vantar!";
                strCustGerErrorE = "CUST.CSV tóm!";
                strCustGerErrorNF = "Skuldunautur fannst ekki!";
                strOrderGetErrorC = "Pantana skrá skemmd!";
                strOrderGetErrorM = "Pantana skrá vantar!";
                strOrderGerErrorE = "Pantana skrá tóm!";
                strOrderGerErrorNF = "Pöntun fannst ekki!";
                strErrorGetting = "Prófaðu að sækja aftur frá ALVITIA";
                strLookup = "Uppfletting í gangi!";
                strOrderNumberBlank = "Sláðu inn Pöntunarnúmer!";
                buttonForm2Ok.Text = "Staðfesta";
                buttonForm2Cancel.Text = "Hætta";
            }
        }
        /// <summary>
        /// Enabling the input panel shows the soft keyboard, and disabling it hides the keyboard.
        /// </summary>
        protected void SetKeyboardVisible(bool isVisible)
        {

           inputPanel.Enabled = isVisible;
        }

        /// <summary>
        /// Enter in the value box goes straight to kmOk. There is no waitUntilFinished check here.
        /// </summary>
        private void textBoxForm2Reference_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.Equals('\r'))
            {
                kmOk();
            }
        }

        /// <summary>
        /// Values from 1 to 100000 confirm at once. Above 100000, the user must confirm with OK.
        /// Zero or a negative value is refused. Text that is not a number is refused, including the
        /// "KM" prefill left unchanged. kmError is set before each message box, so the reactivation
        /// after the box closes takes the kmError path.
        /// </summary>
        private void kmOk()
        {
            int inputKm = 0;
            try
            {
                // Int32.Parse throws on an empty box, on letters and on values beyond the int
                // range, for example 99999999999. All of these reach the catch.
                inputKm = Int32.Parse(textBoxForm2Reference.Text);

                if (inputKm > 100000)
                {
                    kmError = true;
                    // Example: 120000 asks for confirmation. OK clears kmError and submits, and
                    // Cancel leaves the value box active.
                    DialogResult dr = MessageBox.Show(inputKm + " : KM er meira 100000 km viltu skrá " + inputKm + "??", "KM!", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    if (dr == DialogResult.OK)
                    {
                        kmError = false;
                        buttonForm2Ok_Click(null, null);
                    }
                    else
                    {
                        kmError = true;
                    }
                }
                else
                {
                    // Example: 0 or -5 shows the message and keeps kmError set. 250 submits
                    // directly.
                    if (inputKm <= 0)
                    {
                        kmError = true;
                        MessageBox.Show(inputKm + " : má ekki vera minna en 0 km");
                    }
                    else
                    {
                        kmError = false;
                        buttonForm2Ok_Click(null, null);
                    }
                }
            }
            catch (Exception)
            {
                // Covers both FormatException and OverflowException from Int32.Parse.
                kmError = true;
                MessageBox.Show("KM : Þarf að vera tala");
            }
        }

        /// <summary>
        /// This is a partial search: any stored job line containing the typed text as a substring
        /// is listed in Form6. Stored lines are lowercase, so the typed text is lowercased too.
        /// </summary>
        private void ButtonSearchJob_Click(object sender, EventArgs e)
        {
            // An empty box does nothing. Results and hasReciever are cleared first, so a later
            // activation does not confirm a receiver from an earlier customer.
            if (textBoxForm2Info.Text.Length > 0)
            {
                foundworkOrderNumber = "";
                foundCustomerName = "";
                foundCustomerNumber = "";
                foundReceiverNumber = "";
                foundReceiverName = "";
                foundOrderNumber = "";
                reference = "";
                // Clearing this stops Form2_GotFocus from auto-pressing OK when Form6 closes.
                hasReciever = false;

                try
                {
                    ArrayList tempArray = new ArrayList();
                    int l = storedWorkList.Count;

                    for (int i = 0; i < l; i++) // Loop through List with for
                    {
                        string storedLine = storedWorkList[i].ToString();
                        if (storedLine.Contains(textBoxForm2Info.Text.ToLower()))
                        {
                            tempArray.Add(storedLine);
                        }
                    }
                    // The no-match message language is chosen from the same UseIsl setting that
                    // GetLanguage reads.
                    if (tempArray.Count == 0)
                    {
                        if (appConfig.ConfigurationSettings.AppSettings["UseIsl"] == "true")
                        {
                            MessageBox.Show("Ekkert verk fannst með : " + textBoxForm2Info.Text);
                        }
                        else
                        {
                            MessageBox.Show("No job found containing : " + textBoxForm2Info.Text);
                        }

                        
                    }
                    else
                    {
                        // Matching lines are handed over lowercased and with their quotes still in
                        // place.
                        foundJobList = tempArray;
                        SetKeyboardVisible(false);
                        try
                        {
                            // Created on first use, as with fifthForm.
                            sixthForm.Show();
                        }
                        catch
                        {
                            sixthForm = new Form6();
                            sixthForm.Show();
                        }
                    }
                }
                catch
                {
                    MessageBox.Show("Villa!");
                }
            }
        }

        /// <summary>
        /// Same partial search over customer lines. The results go to foundCustomersList and are
        /// shown in the shared Form5 instance.
        /// </summary>
        private void ButtonSearchCustomer_Click(object sender, EventArgs e)
        {
            if (textBoxForm2Info.Text.Length > 0)
            {
                foundworkOrderNumber = "";
                foundCustomerName = "";
                foundCustomerNumber = "";
                foundReceiverNumber = "";
                foundReceiverName = "";
                foundOrderNumber = "";
                reference = "";
                // Cleared so that returning from Form5 after a customer search does not count as a
                // receiver pick.
                hasReciever = false;

                try
                {
                    ArrayList tempArray = new ArrayList();
                    int l = storedCustomersList.Count;
                    
                    for (int i = 0; i < l; i++ )// Loop through List with for
                    {
                        string storedLine = storedCustomersList[i].ToString();
                        if (storedLine.Contains(textBoxForm2Info.Text.ToLower()))
                        {
                            tempArray.Add(storedLine);
                        }
                    }
                    if (tempArray.Count == 0)
                    {
                        if (appConfig.ConfigurationSettings.AppSettings["UseIsl"] == "true")
                        {
                            MessageBox.Show("Engin skuldunautur fannst með : " + textBoxForm2Info.Text);
                        }
                        else
                        {
                            MessageBox.Show("No customers found containing : " + textBoxForm2Info.Text);
                        }
                    }
                    else
                    {
                        // Stored before Form5 is shown.
                        foundCustomersList = tempArray;
                        SetKeyboardVisible(false);
                        try
                        {
                            fifthForm.Show();
                        }
                        catch
                        {
                            fifthForm = new Form5();
                            fifthForm.Show();
                        }
                    }
                }
                catch
                {
                    MessageBox.Show("Villa!");
                }
            }
        }

        /// <summary>
        /// Turning the timer off first makes it fire once, 500 ms after Form2_GotFocus started it.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            workOrderLookup();
        }

        /// <summary>
        /// Same one-shot pattern, for the customer picked in Form5.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;
            customerLookup();
        }
    }
}
