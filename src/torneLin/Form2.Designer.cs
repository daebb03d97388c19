namespace torneLin
{
    partial class Form2
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form2));
            this.labelFrom2Type = new System.Windows.Forms.Label();
            this.textBoxForm2Info = new System.Windows.Forms.TextBox();
            this.labelForm2Info1 = new System.Windows.Forms.Label();
            this.labelForm2Info2 = new System.Windows.Forms.Label();
            this.buttonForm2Ok = new System.Windows.Forms.Button();
            this.buttonForm2Cancel = new System.Windows.Forms.Button();
            this.labelForm2Info4 = new System.Windows.Forms.Label();
            this.labelForm2Info3 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.inputPanel = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.ButtonSearchCustomer = new System.Windows.Forms.PictureBox();
            this.textBoxForm2Reference = new System.Windows.Forms.TextBox();
            this.ButtonSearchJob = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer();
            this.timer2 = new System.Windows.Forms.Timer();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelFrom2Type
            // 
            this.labelFrom2Type.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.labelFrom2Type.Location = new System.Drawing.Point(3, 4);
            this.labelFrom2Type.Name = "labelFrom2Type";
            this.labelFrom2Type.Size = new System.Drawing.Size(233, 20);
            // 
            // textBoxForm2Info
            // 
            this.textBoxForm2Info.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.textBoxForm2Info.Location = new System.Drawing.Point(3, 29);
            this.textBoxForm2Info.MaxLength = 20;
            this.textBoxForm2Info.Name = "textBoxForm2Info";
            this.textBoxForm2Info.Size = new System.Drawing.Size(230, 24);
            this.textBoxForm2Info.TabIndex = 0;
            this.textBoxForm2Info.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxForm2Info_KeyPress);
            // 
            // labelForm2Info1
            // 
            this.labelForm2Info1.BackColor = System.Drawing.Color.White;
            this.labelForm2Info1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.labelForm2Info1.Location = new System.Drawing.Point(0, 0);
            this.labelForm2Info1.Name = "labelForm2Info1";
            this.labelForm2Info1.Size = new System.Drawing.Size(230, 20);
            // 
            // labelForm2Info2
            // 
            this.labelForm2Info2.BackColor = System.Drawing.Color.White;
            this.labelForm2Info2.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.labelForm2Info2.Location = new System.Drawing.Point(0, 20);
            this.labelForm2Info2.Name = "labelForm2Info2";
            this.labelForm2Info2.Size = new System.Drawing.Size(230, 20);
            // 
            // buttonForm2Ok
            // 
            this.buttonForm2Ok.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.buttonForm2Ok.Location = new System.Drawing.Point(122, 196);
            this.buttonForm2Ok.Name = "buttonForm2Ok";
            this.buttonForm2Ok.Size = new System.Drawing.Size(112, 35);
            this.buttonForm2Ok.TabIndex = 1;
            this.buttonForm2Ok.Text = "OK";
            this.buttonForm2Ok.Click += new System.EventHandler(this.buttonForm2Ok_Click);
            // 
            // buttonForm2Cancel
            // 
            this.buttonForm2Cancel.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.buttonForm2Cancel.Location = new System.Drawing.Point(3, 196);
            this.buttonForm2Cancel.Name = "buttonForm2Cancel";
            this.buttonForm2Cancel.Size = new System.Drawing.Size(115, 35);
            this.buttonForm2Cancel.TabIndex = 2;
            this.buttonForm2Cancel.Text = "Cancel";
            this.buttonForm2Cancel.Click += new System.EventHandler(this.buttonForm2Cancel_Click);
            // 
            // labelForm2Info4
            // 
            this.labelForm2Info4.BackColor = System.Drawing.Color.White;
            this.labelForm2Info4.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.labelForm2Info4.Location = new System.Drawing.Point(0, 60);
            this.labelForm2Info4.Name = "labelForm2Info4";
            this.labelForm2Info4.Size = new System.Drawing.Size(230, 20);
            // 
            // labelForm2Info3
            // 
            this.labelForm2Info3.BackColor = System.Drawing.Color.White;
            this.labelForm2Info3.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.labelForm2Info3.Location = new System.Drawing.Point(0, 40);
            this.labelForm2Info3.Name = "labelForm2Info3";
            this.labelForm2Info3.Size = new System.Drawing.Size(230, 20);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.labelForm2Info1);
            this.panel1.Controls.Add(this.labelForm2Info2);
            this.panel1.Controls.Add(this.labelForm2Info3);
            this.panel1.Controls.Add(this.labelForm2Info4);
            this.panel1.Location = new System.Drawing.Point(3, 100);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(230, 80);
            // 
            // ButtonSearchCustomer
            // 
            this.ButtonSearchCustomer.BackColor = System.Drawing.Color.FromArgb(128, 192, 255);
            this.ButtonSearchCustomer.Image = ((System.Drawing.Image)(resources.GetObject("ButtonSearchCustomer.Image")));
            this.ButtonSearchCustomer.Location = new System.Drawing.Point(198, 59);
            this.ButtonSearchCustomer.Name = "ButtonSearchCustomer";
            this.ButtonSearchCustomer.Size = new System.Drawing.Size(35, 35);
            this.ButtonSearchCustomer.Click += new System.EventHandler(this.ButtonSearchCustomer_Click);
            // 
            // textBoxForm2Reference
            // 
            this.textBoxForm2Reference.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
            this.textBoxForm2Reference.Location = new System.Drawing.Point(3, 59);
            this.textBoxForm2Reference.MaxLength = 20;
            this.textBoxForm2Reference.Name = "textBoxForm2Reference";
            this.textBoxForm2Reference.Size = new System.Drawing.Size(187, 24);
            this.textBoxForm2Reference.TabIndex = 4;
            this.textBoxForm2Reference.Visible = false;
            this.textBoxForm2Reference.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxForm2Reference_KeyPress);
            // 
            // ButtonSearchJob
            // 
            this.ButtonSearchJob.BackColor = System.Drawing.Color.FromArgb(128, 192, 255);
            this.ButtonSearchJob.Image = ((System.Drawing.Image)(resources.GetObject("ButtonSearchJob.Image")));
            this.ButtonSearchJob.Location = new System.Drawing.Point(198, 59);
            this.ButtonSearchJob.Name = "ButtonSearchJob";
            this.ButtonSearchJob.Size = new System.Drawing.Size(35, 35);
            this.ButtonSearchJob.Click += new System.EventHandler(this.ButtonSearchJob_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 500;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(128, 192, 255);
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.ButtonSearchJob);
            this.Controls.Add(this.textBoxForm2Reference);
            this.Controls.Add(this.ButtonSearchCustomer);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.buttonForm2Cancel);
            this.Controls.Add(this.buttonForm2Ok);
            this.Controls.Add(this.labelFrom2Type);
            this.Controls.Add(this.textBoxForm2Info);
            this.MinimizeBox = false;
            this.Name = "Form2";
            this.Text = "torneLin";
            this.Activated += new System.EventHandler(this.Form2_GotFocus);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelFrom2Type;
        private System.Windows.Forms.TextBox textBoxForm2Info;
        private System.Windows.Forms.Label labelForm2Info1;
        private System.Windows.Forms.Label labelForm2Info2;
        private System.Windows.Forms.Button buttonForm2Ok;
        private System.Windows.Forms.Button buttonForm2Cancel;
        private System.Windows.Forms.Label labelForm2Info4;
        private System.Windows.Forms.Label labelForm2Info3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.MainMenu mainMenu1;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel;
        private System.Windows.Forms.PictureBox ButtonSearchCustomer;
        private System.Windows.Forms.TextBox textBoxForm2Reference;
        private System.Windows.Forms.PictureBox ButtonSearchJob;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
    }
}
