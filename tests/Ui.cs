/*
 * Sets up and drives the WinForms forms for tests. The constructor replaces AppSettings with
 * defaults plus the caller's overrides, writes sample CSV files into the program folder, starts a
 * timer that closes message boxes, resets Form1's and Form2's statics and shows Form1. A WinForms
 * timer ticks only while messages are pumped, so boxes are answered during Pump, Click and Enter
 * or inside a box's own modal loop, and their texts collect in messages. Dispose disposes every
 * open form, deletes the CSV files and writes back the program folder's config as it was when Ui
 * was made.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using appConfig;
using torneLin;

namespace torneLinBatch.Tests
{
    /// <summary>
    /// Opens Form1 as Program.Main does, with settings and data files in the program folder, and
    /// drives the forms: pumps their events, answers their message boxes and keeps the texts.
    /// </summary>
    public class Ui : IDisposable
    {
        /// <summary>
        /// Folder of the assembly holding Form1, with a trailing separator so file names can be
        /// appended.
        /// </summary>
        public static readonly string programFolder = Path.GetDirectoryName(typeof(Form1).Assembly.Location) + Path.DirectorySeparatorChar;
        /// <summary>
        /// Tab-separated, quoted sample rows, keyed by file name in programFolder.
        /// </summary>
        public static readonly Dictionary<string, string> data = new Dictionary<string, string>
        {
            { "JOB.CSV", "\"100\"\t\"Vegagerð\"\n\"123\"\t\"Road works\"\n" },
            { "CUST.CSV", "\"200\"\t\"Acme hf\"\n\"300\"\t\"Bátasmiðja\"\n" },
            { "RECEIVERS.CSV", "\"200\"\t\"1\"\t\"Acme warehouse\"\n\"200\"\t\"2\"\t\"Acme north\"\n" },
            { "ITEMS.CSV", "\"1001\"\t\"Hammer\"\n\"1002\"\t\"Saw\"\n" },
            { "PURCHASEORDERS.CSV", "\"5001\"\t\"Acme hf\"\n" },
            { "SALESORDERS.CSV", "\"7001\"\t\"Acme hf\"\n" },
        };

        /// <summary>
        /// Read before the constructor body runs and written back on Dispose; a missing file makes
        /// construction throw.
        /// </summary>
        private byte[] config = File.ReadAllBytes(programFolder + "torneLinBatch.exe.config");
        public Form1 form1;
        public List<string> messages = new List<string>();
        /// <summary>
        /// The result given to each message box Answer closes; a test may change it before an
        /// action.
        /// </summary>
        public DialogResult answer = DialogResult.OK;
        private System.Windows.Forms.Timer answering = new System.Windows.Forms.Timer();

        /// <param name="settings">"Key=Value" over the defaults below</param>
        public Ui(params string[] settings)
        {
            ConfigurationSettings.AppSettings = new NameValueCollection();
            // Overrides come after the defaults and replace them by key, so Ui("UseIsl=true")
            // leaves UseIsl as true; each is split at its first '='.
            foreach (string setting in "DefaultType=2 DefaultWarehouse=1 DefaultWarehouse2=2 DefaultMaxAmount=1000 UseIsl=false UseKmReferenceOnJob=false".Split(' ').Concat(settings))
            {
                ConfigurationSettings.AppSettings[setting.Split('=')[0]] = setting.Substring(setting.IndexOf('=') + 1);
            }
            foreach (KeyValuePair<string, string> file in data)
            {
                File.WriteAllText(programFolder + file.Key, file.Value);
            }
            answering.Interval = 100;
            answering.Tick += Answer;
            answering.Start();
            // The forms' statics start as at the program's start
            typeof(Form1).TypeInitializer.Invoke(null, null);
            form1 = new Form1();
            typeof(Form2).TypeInitializer.Invoke(null, null);
            form1.Show();
            // Waits up to 5 s for Form1 to become active.
            Pump(() => Form.ActiveForm == form1);
        }

        /// <summary>
        /// Closes the open message boxes with the answer, keeping their texts
        /// </summary>
        private void Answer(object sender, EventArgs e)
        {
            // ToList copies the open forms, since closing a box changes OpenForms. The text is
            // read from the box form's private field, and setting DialogResult closes a modal
            // form.
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                box.DialogResult = answer;
            }
        }

        public static bool Pump(Func<bool> until, int milliseconds = 5000)
        {
            // Pumps in 10 ms steps until the condition holds or time is up, once more after, and
            // returns the condition then; with a condition that is never true it just pumps for
            // the given time.
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!until() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Application.DoEvents();
            return until();
        }

        /// <summary>
        /// The shown form of that name, once it is active
        /// </summary>
        public Form Open(string name)
        {
            // If no form of that name becomes active within 5 s, the active form, or null, is
            // returned anyway; the extra 200 ms lets the new form handle pending events.
            Pump(() => Form.ActiveForm != null && Form.ActiveForm.GetType().Name == name);
            Pump(() => false, 200);
            return Form.ActiveForm;
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            // Passing true searches nested containers too; no match throws at [0], and a control
            // of another type fails the cast.
            return (T)form.Controls.Find(name, true)[0];
        }

        public static string Text(Form form, string name)
        {
            return Find<Control>(form, name).Text;
        }

        public static object Call(object target, string method, params object[] arguments)
        {
            // Public and non-public instance methods are searched, so event handlers can be called
            // directly.
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(target, arguments);
        }

        public void Click(Form form, string button)
        {
            // A click that opens a modal form or box blocks here until it closes; the 300 ms pump
            // then runs the timer and other events.
            Find<Button>(form, button).PerformClick();
            Pump(() => false, 300);
        }

        /// <summary>
        /// Types the text into the box and presses Enter
        /// </summary>
        public void Enter(Form form, string box, string text)
        {
            Find<TextBox>(form, box).Text = text;
            // The handler is found by name, as textBoxUrl_KeyPress for textBoxUrl, and gets '\r'
            // as the pressed key.
            Call(form, box + "_KeyPress", Find<TextBox>(form, box), new KeyPressEventArgs('\r'));
            Pump(() => false, 300);
        }

        /// <summary>
        /// Opens Form2 for Form1's type from Form1's header button
        /// </summary>
        public Form Header()
        {
            Click(form1, "buttonHeader");
            return Open("Form2");
        }

        /// <summary>
        /// Picks the entry of a list form (Form4, Form5, Form6) and confirms it
        /// </summary>
        public void Choose(Form list, string entry)
        {
            TreeView tree = Find<TreeView>(list, "treeView1");
            // Only top-level nodes are searched, and Single throws unless exactly one has that
            // text.
            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == entry);
            Click(list, "btnOK");
        }

        public void Dispose()
        {
            // Copied first, since disposing a form removes it from OpenForms.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
            answering.Dispose();
            foreach (string file in data.Keys)
            {
                File.Delete(programFolder + file);
            }
            File.WriteAllBytes(programFolder + "torneLinBatch.exe.config", config);
        }
    }
}
