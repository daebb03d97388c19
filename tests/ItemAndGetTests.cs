/*
 * A loopback HTTP server built on HttpListener serves a dictionary of data files, standing in for
 * the back office during GET. The tests check the item search through Form4 into Form1's labels,
 * and GET both when the files download and when the server is unreachable. The server answers on a
 * background thread until Dispose closes the listener.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using torneLin;
using Xunit;

namespace torneLinBatch.Tests
{
    /// <summary>
    /// Serves data files on loopback, as the back office does for GET
    /// </summary>
    public class Server : IDisposable
    {
        /// <summary>
        /// HttpListener prefixes must end with "/", and Form1 appends each file name straight to
        /// this URL.
        /// </summary>
        public string url = "http://127.0.0.1:" + FreePort() + "/";
        private HttpListener listener = new HttpListener();
        private Dictionary<string, string> files;

        public Server(Dictionary<string, string> files)
        {
            this.files = files;
            listener.Prefixes.Add(url);
            listener.Start();
            // A background thread does not keep the test process alive, and closing the listener
            // ends its loop.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    // GetContext blocks until a request arrives. Closing the listener makes it
                    // throw HttpListenerException, which ends the loop.
                    HttpListenerContext context = listener.GetContext();
                    // A request for "/JOB.CSV" looks up "JOB.CSV".
                    string name = context.Request.Url.AbsolutePath.Trim('/');
                    if (files.ContainsKey(name))
                    {
                        byte[] bytes = Encoding.UTF8.GetBytes(files[name]);
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    }
                    else
                    {
                        // An unknown file gets 404, which makes WebClient.DownloadData throw and
                        // the whole GET fail.
                        context.Response.StatusCode = 404;
                    }
                    context.Response.Close();
                }
            }
            catch (HttpListenerException)
            {
                // closed
            }
        }

        public static int FreePort()
        {
            // Port 0 lets the system choose a free port. Stopping the listener frees it, so the
            // next test can use the number for the server, or as a port that nothing answers on.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            return port;
        }

        public void Dispose()
        {
            listener.Close();
        }
    }

    public class ItemAndGetTests
    {
        /// <summary>
        /// "nail" matches no item line, while "HAM" matches the Hammer line regardless of case.
        /// Enter in Form4 closes it, and Form1 splits "1001 : Hammer" into its number and name
        /// labels.
        /// </summary>
        [Fact]
        public void ItemSearchListsMatchesInForm4AndForm1ShowsTheChosenItem()
        {
            using (Ui ui = new Ui())
            {
                Ui.Find<TextBox>(ui.form1, "textBoxItem").Text = "nail";
                ui.Click(ui.form1, "buttonItemSearch");
                Assert.Equal("No item found containing : nail", ui.messages.Single());

                Ui.Find<TextBox>(ui.form1, "textBoxItem").Text = "HAM";
                ui.Click(ui.form1, "buttonItemSearch");
                Form form4 = ui.Open("Form4");
                Assert.Equal(new[] { "1001 : Hammer" }, Ui.Find<TreeView>(form4, "treeView1").Nodes.Cast<TreeNode>().Select(n => n.Text));
                TreeView tree = Ui.Find<TreeView>(form4, "treeView1");
                tree.SelectedNode = tree.Nodes[0];
                // '\r' is character 13, the same value as (char)Keys.Enter.
                Ui.Call(form4, "treeView1_KeyPress", tree, new KeyPressEventArgs('\r'));
                Assert.False(form4.Visible);
                Assert.Equal("1001", Ui.Text(ui.form1, "labelItemNumber"));
                Assert.Equal("Hammer", Ui.Text(ui.form1, "labelItemName"));
            }
        }

        /// <summary>
        /// The server gives a JOB.CSV holding only job 900. After GET the file on disk matches what
        /// was served, Form2 finds the new job, and each reload flag is 3, showing that Form2 has
        /// reread all three files.
        /// </summary>
        [Fact]
        public void GetDownloadsTheDataFilesAndForm2FindsANewJob()
        {
            Dictionary<string, string> files = new Dictionary<string, string>(Ui.data);
            files["JOB.CSV"] = "\"900\"\t\"New job\"\n";
            using (Server server = new Server(files))
            using (Ui ui = new Ui("URL=" + server.url))
            {
                File.Delete(Ui.programFolder + "JOB.CSV");
                Form form2 = ui.Header();
                Assert.Equal("Project file is missing", Ui.Text(form2, "labelForm2Info1"));
                ui.Click(form2, "buttonForm2Cancel");

                ui.Click(ui.form1, "buttonGet");
                Assert.Empty(ui.messages);
                Assert.Equal(files["JOB.CSV"], File.ReadAllText(Ui.programFolder + "JOB.CSV"));
                form2 = ui.Header();
                ui.Enter(form2, "textBoxForm2Info", "900");
                // The served name "New job" is shown in lower case.
                Assert.Equal("new job", Ui.Text(form2, "labelForm2Info2"));
                Assert.Equal(new[] { 3, 3, 3 }, new[] { Form1.form2ReloadCustomers, Form1.form2ReloadJobs, Form1.form2ReloadReceivers });
            }
        }

        /// <summary>
        /// Nothing listens on the chosen port, so the first download throws a WebException. No file
        /// is written, and the flags are not raised to 1; jobs stays at the 3 set beforehand.
        /// </summary>
        [Fact]
        public void GetWithTheServerDownShowsTheErrorAndKeepsFilesAndFlags()
        {
            using (Ui ui = new Ui("URL=http://127.0.0.1:" + Server.FreePort() + "/"))
            {
                Form1.form2ReloadJobs = 3;
                ui.Click(ui.form1, "buttonGet");
                Assert.Contains("WebException", ui.messages.Single());
                Assert.Equal(3, Form1.form2ReloadJobs);
                Assert.Equal(Ui.data["JOB.CSV"], File.ReadAllText(Ui.programFolder + "JOB.CSV"));
            }
        }
    }
}
