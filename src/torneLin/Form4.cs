/*
 * Shows a list of found items and hands the chosen one back to Form1 through static fields. Each
 * activation rebuilds the tree view from Form1.SendArrayFoundItemsList. OK, or Enter in the list,
 * stores the selection, calls Form1.getFromForm4 and hides the form; Cancel only hides it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using appConfig;


namespace torneLin
{
	/// <summary>
	/// Leita af vöru
    /// This form is for selecting an item
	/// </summary>
	public class Form4 : System.Windows.Forms.Form
	{
        private System.ComponentModel.IContainer components;
        private MainMenu mainMenu1;
        public ArrayList foundItemsList;
        private TreeView treeView1;
        private Button btnOK;
        private Button btnCancel;
        /// <summary>
        /// Text of the chosen node, for example "100 : Bolt" for an entry "\"100\"\t\"Bolt\"".
        /// Because it is static, it keeps the last choice after the form is hidden.
        /// </summary>
        public static string foundItem;
        /// <summary>
        /// Set to 1 when an item is confirmed; nothing in this form resets it.
        /// </summary>
        public static int waitUntilSearchFinished;

		protected override void Dispose( bool disposing )
		{
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.mainMenu1 = new MainMenu();
            this.treeView1 = new TreeView();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            //
            // treeView1
            //
            this.treeView1.Font = new Font("Tahoma", 11F, FontStyle.Regular);
            this.treeView1.Location = new Point(3, 3);
            this.treeView1.Name = "treeView1";
            this.treeView1.ShowLines = false;
            this.treeView1.ShowPlusMinus = false;
            this.treeView1.ShowRootLines = false;
            this.treeView1.Size = new Size(234, 208);
            this.treeView1.TabIndex = 0;
            this.treeView1.KeyPress += new KeyPressEventHandler(treeView1_KeyPress);
            //
            // btnOK
            //
            this.btnOK.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            this.btnOK.Location = new Point(122, 217);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(115, 35);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "Staðfesta";
            this.btnOK.Click += new EventHandler(btnOK_Click);
            //
            // btnCancel
            //
            this.btnCancel.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            this.btnCancel.Location = new Point(3, 217);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(115, 35);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Hætta";
            this.btnCancel.Click += new EventHandler(btnCancel_Click);
            //
            // Form4
            //
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ClientSize = new Size(240, 294);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.treeView1);
            this.Name = "Form4";
            this.Text = "torneLin";
            this.Activated += new EventHandler(Form4_GotFocus);
            this.ResumeLayout(false);
		}
        
        /// <summary>
        /// Initialize
        /// </summary>
        public Form4()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates mainMenu1.
            getVersion();
        }

        /// <summary>
        /// Search list with items - show the items in the treeView
        /// </summary>
        private void Form4_GotFocus(object sender, EventArgs e)
        {
            // Runs on every activation, so the list matches Form1's current results. An entry with
            // no tab makes words[1] throw, and nothing here catches it.
            foundItemsList = torneLin.Form1.SendArrayFoundItemsList;

            treeView1.Nodes.Clear();  // Clear TreeView

            int nodeCount = foundItemsList.Count;
            for (int i = 0; i < nodeCount; ++i)
            {
                string itemValue = foundItemsList[i].ToString();    //Number    Name

                string[] words = itemValue.Split('\t');

                string itemNumber = words[0].Replace("\"", "");
                string itemName = words[1].Replace("\"", "");

                this.treeView1.Nodes.Add(itemNumber + " : " + itemName);                          //Number : Name
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        /// <summary>
        /// Confirmation button clicked
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode == null)
                return;

            // Both static fields are set before Form1.getFromForm4 is called, so they already hold
            // this choice during that call.
            waitUntilSearchFinished = 1;
            foundItem = treeView1.SelectedNode.Text;

            // Refresh items screen
            torneLin.Form1.getFromForm4();

            this.Hide(); 
        }

        /// <summary>
        /// Check windows version
        /// </summary>
        private void getVersion()
        {
            // Compares the major OS version as a string. For 6 or 7, no menu is attached, and the
            // form is maximized only on a 320-pixel-wide screen.
            if (System.Environment.OSVersion.Version.Major.ToString() == "7" || System.Environment.OSVersion.Version.Major.ToString() == "6")
            {
                int Width = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
                if(Width == 320)
                    this.WindowState = FormWindowState.Maximized;
            }
            else
            {
                this.Menu = mainMenu1;
            }
        }

        /// <summary>
        /// Clicked enter
        /// </summary>
        private void treeView1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                // Reuses the OK path; btnOK_Click ignores both null arguments.
                btnOK_Click(null, null);
            }
        }
    }
}
