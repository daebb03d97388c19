/*
 * Shows the matches of Form2's last partial search as "number : name" rows and sends the chosen
 * row back to Form2. Each activation clears the tree and refills it. When Form2.hasReciever is
 * set, the rows are the found receivers; otherwise they are the found customers. OK, or Enter in
 * the tree, passes the selected row through Choose and hides the form. Form6 overrides FillList
 * and Choose to do the same for jobs.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace torneLin
{
    /// <summary>
    /// Picks a customer from Form2's partial search, or a receiver of the customer Form2 found
    /// </summary>
    public class Form5 : System.Windows.Forms.Form
    {
        private TreeView treeView1;
        private Button btnOK;
        private Button btnCancel;
        /// <summary>
        /// Holds the whole chosen row, number and name, for Form2 to read in getFromForm5.
        /// </summary>
        public static string foundReceiver;

        private void InitializeComponent()
        {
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
            // Form5
            //
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = Color.FromArgb(128, 192, 255);
            this.ClientSize = new Size(240, 294);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.treeView1);
            this.Name = "Form5";
            this.Text = "torneLin";
            this.Activated += new EventHandler(Form5_Activated);
            this.ResumeLayout(false);
        }

        public Form5()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Refilling on each activation makes a reopened form show Form2's latest search instead of
        /// the rows from the last time.
        /// </summary>
        private void Form5_Activated(object sender, EventArgs e)
        {
            treeView1.Nodes.Clear();
            FillList();
        }

        /// <summary>
        /// Receiver lines are customer number, receiver number, receiver name; customer lines are
        /// number, name
        /// </summary>
        protected virtual void FillList()
        {
            if (Form2.hasReciever)
            {
                Fill(Form2.SendArrayfoundReceiversList, 1);
            }
            else
            {
                Fill(Form2.SendArrayfoundCustomersList, 0);
            }
        }

        /// <summary>
        /// The first argument is the column where the number sits, and the name comes from the next
        /// column. For a receiver line "200", "2", "acme north" with first = 1, the row is "2 :
        /// acme north" with the quotes removed.
        /// </summary>
        protected void Fill(ArrayList foundList, int first)
        {
            for (int i = 0; i < foundList.Count; ++i)
            {
                string[] words = foundList[i].ToString().Split('\t');
                this.treeView1.Nodes.Add(words[first].Replace("\"", "") + " : " + words[first + 1].Replace("\"", ""));  //Number : Name
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With no row selected, OK does nothing and the form stays open.
            if (treeView1.SelectedNode == null)
                return;

            Choose(treeView1.SelectedNode.Text);
            this.Hide();
        }

        protected virtual void Choose(string text)
        {
            if (Form2.hasReciever)
            {
                foundReceiver = text;
                // A receiver is handed to Form2 directly. A customer only sets the number and the
                // flag, which Form2 acts on when it is next activated.
                Form2.getFromForm5();
            }
            else
            {
                // Form2's activation runs the exact lookup of the chosen number
                Form2.foundCustomerNumber = text.Substring(0, text.IndexOf(" : "));
                Form2.foundCustomersListSelected = true;
            }
        }

        private void treeView1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                // Enter in the tree does the same as OK.
                btnOK_Click(null, null);
            }
        }
    }
}
