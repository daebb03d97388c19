/*
 * A settings form that copies stored app settings into its text boxes, number field and checkboxes
 * when it is built, and writes the edited values back through ConfigurationSettings.SaveConfig
 * when Save is pressed. Five on/off options are kept in public string fields as "true" or "false".
 * The constructor fills them from the settings and the Save handler fills them from the
 * checkboxes. Type and warehouse values are not edited here; they are read from Form1 and passed
 * through. getVersion runs last in the constructor and adjusts the window for the device.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using System.Xml.XPath;
using appConfig;

namespace torneLin
{
	public class Form3 : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Button buttonSaveConfig;
		private System.Windows.Forms.NumericUpDown numMaxCount;
		private System.Windows.Forms.TextBox textBoxPassword;
		private System.Windows.Forms.TextBox textBoxUserName;
		private System.Windows.Forms.TextBox textBoxUrl;
		private System.Windows.Forms.Label labelUrl;
		private System.Windows.Forms.Label labelUsername;
		private System.Windows.Forms.Label labelPassword;
		private System.Windows.Forms.Label labelMaxQty;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.CheckBox cbLangIsl;
		private System.Windows.Forms.CheckBox cbPriceWithoutTax;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxUrl2;
		private System.Windows.Forms.CheckBox checkBoxQuickScan;
		private System.Windows.Forms.CheckBox cbJobKmRef;
		private System.Windows.Forms.Label lblHydeTypes;
		private System.Windows.Forms.TextBox textBoxHideTypes;
		private System.Windows.Forms.CheckBox cbKgBarcode;
		private System.Windows.Forms.TextBox textBoxDeviceNr;
		private System.Windows.Forms.Label label2;

		/// <summary>
		/// These hold "true" or "false" as text because SaveConfig takes every value as a string.
		/// </summary>
		public string UseIsl;
		public string ShowPriceWithoutTax;
		public string QuickScan;
		public string UseKmReferenceOnJob;
		public string UseKgInBarcode;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		public Form3()
		{
			InitializeComponent();

			textBoxUrl.Text = ConfigurationSettings.AppSettings["URL"];
			textBoxUrl2.Text = ConfigurationSettings.AppSettings["URL2"];
			textBoxUserName.Text = ConfigurationSettings.AppSettings["UserName"];
			textBoxPassword.Text = ConfigurationSettings.AppSettings["Password"];
			this.textBoxDeviceNr.Text = ConfigurationSettings.AppSettings["DeviceNr"];
			// int.Parse throws if DefaultMaxAmount is absent or not a whole number. The number
			// must also lie within the 1 to 1000000 range set in InitializeComponent for the
			// control to accept it.
			numMaxCount.Value = int.Parse(ConfigurationSettings.AppSettings["DefaultMaxAmount"]);

			// types
			this.textBoxHideTypes.Text = ConfigurationSettings.AppSettings["HideTypes"];

			//Language ISL Yes or No?
			if (ConfigurationSettings.AppSettings["UseIsl"] == "true")
			{
				// Only the exact lowercase text "true" turns an option on, since string == is
				// case-sensitive. "True" or a missing key gives "false".
				UseIsl = "true";
				cbLangIsl.Checked = true;
			}
			else
			{
				UseIsl = "false";
				cbLangIsl.Checked = false;
			}

			if (ConfigurationSettings.AppSettings["ShowPriceWithoutTax"] == "true")
			{
				ShowPriceWithoutTax = "true";
				this.cbPriceWithoutTax.Checked = true;
			}
			else
			{
				ShowPriceWithoutTax = "false";
				this.cbPriceWithoutTax.Checked = false;
			}

			if (ConfigurationSettings.AppSettings["QuickScan"] == "true")
			{
				QuickScan = "true";
				this.checkBoxQuickScan.Checked = true;
			}
			else
			{
				QuickScan = "false";
				this.checkBoxQuickScan.Checked = false;
			}

			if (ConfigurationSettings.AppSettings["UseKmReferenceOnJob"] == "true")
			{
				UseKmReferenceOnJob = "true";
				this.cbJobKmRef.Checked = true;
			}
			else
			{
				UseKmReferenceOnJob = "false";
				this.cbJobKmRef.Checked = false;
			}

			if (ConfigurationSettings.AppSettings["UseKgInBarcode"] == "true")
			{
				UseKgInBarcode = "true";
				this.cbKgBarcode.Checked = true;
			}
			else
			{
				UseKgInBarcode = "false";
				this.cbKgBarcode.Checked = false;
			}



			// This runs after the fields are filled, so the window-state or menu choice is the
			// final setup step.
			getVersion();

		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.buttonSaveConfig = new System.Windows.Forms.Button();
			this.numMaxCount = new System.Windows.Forms.NumericUpDown();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.textBoxUserName = new System.Windows.Forms.TextBox();
			this.textBoxUrl = new System.Windows.Forms.TextBox();
			this.labelUrl = new System.Windows.Forms.Label();
			this.labelUsername = new System.Windows.Forms.Label();
			this.labelPassword = new System.Windows.Forms.Label();
			this.labelMaxQty = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.cbLangIsl = new System.Windows.Forms.CheckBox();
			this.cbPriceWithoutTax = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxUrl2 = new System.Windows.Forms.TextBox();
			this.checkBoxQuickScan = new System.Windows.Forms.CheckBox();
			this.cbJobKmRef = new System.Windows.Forms.CheckBox();
			this.lblHydeTypes = new System.Windows.Forms.Label();
			this.textBoxHideTypes = new System.Windows.Forms.TextBox();
			this.cbKgBarcode = new System.Windows.Forms.CheckBox();
			this.textBoxDeviceNr = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// buttonSaveConfig
			// 
			this.buttonSaveConfig.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.buttonSaveConfig.Location = new System.Drawing.Point(120, 223);
			this.buttonSaveConfig.Name = "buttonSaveConfig";
			this.buttonSaveConfig.Size = new System.Drawing.Size(110, 29);
			this.buttonSaveConfig.TabIndex = 14;
			this.buttonSaveConfig.Text = "Save";
			this.buttonSaveConfig.Click += new System.EventHandler(this.buttonSaveConfig_Click);
			// 
			// numMaxCount
			// 
			this.numMaxCount.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.numMaxCount.Location = new System.Drawing.Point(3, 109);
			this.numMaxCount.Maximum = new decimal(new int[] {
                                                                 1000000,
                                                                 0,
                                                                 0,
                                                                 0});
			this.numMaxCount.Minimum = new decimal(new int[] {
                                                                 1,
                                                                 0,
                                                                 0,
                                                                 0});
			this.numMaxCount.Name = "numMaxCount";
			this.numMaxCount.Size = new System.Drawing.Size(100, 24);
			this.numMaxCount.TabIndex = 13;
			this.numMaxCount.Value = new decimal(new int[] {
                                                               1000000,
                                                               0,
                                                               0,
                                                               0});
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.textBoxPassword.Location = new System.Drawing.Point(120, 62);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.Size = new System.Drawing.Size(114, 23);
			this.textBoxPassword.TabIndex = 12;
			// 
			// textBoxUserName
			// 
			this.textBoxUserName.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.textBoxUserName.Location = new System.Drawing.Point(3, 62);
			this.textBoxUserName.Name = "textBoxUserName";
			this.textBoxUserName.Size = new System.Drawing.Size(113, 23);
			this.textBoxUserName.TabIndex = 11;
			// 
			// textBoxUrl
			// 
			this.textBoxUrl.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.textBoxUrl.Location = new System.Drawing.Point(3, 20);
			this.textBoxUrl.Name = "textBoxUrl";
			this.textBoxUrl.Size = new System.Drawing.Size(113, 23);
			this.textBoxUrl.TabIndex = 10;
			// 
			// labelUrl
			// 
			this.labelUrl.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.labelUrl.Location = new System.Drawing.Point(3, 2);
			this.labelUrl.Name = "labelUrl";
			this.labelUrl.Size = new System.Drawing.Size(113, 18);
			this.labelUrl.Text = "Url";
			// 
			// labelUsername
			// 
			this.labelUsername.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.labelUsername.Location = new System.Drawing.Point(3, 43);
			this.labelUsername.Name = "labelUsername";
			this.labelUsername.Size = new System.Drawing.Size(110, 18);
			this.labelUsername.Text = "Username";
			// 
			// labelPassword
			// 
			this.labelPassword.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.labelPassword.Location = new System.Drawing.Point(120, 43);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.Size = new System.Drawing.Size(114, 18);
			this.labelPassword.Text = "Password";
			// 
			// labelMaxQty
			// 
			this.labelMaxQty.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.labelMaxQty.Location = new System.Drawing.Point(3, 88);
			this.labelMaxQty.Name = "labelMaxQty";
			this.labelMaxQty.Size = new System.Drawing.Size(79, 18);
			this.labelMaxQty.Text = "Max Qty";
			// 
			// buttonCancel
			// 
			this.buttonCancel.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.buttonCancel.Location = new System.Drawing.Point(121, 190);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(109, 29);
			this.buttonCancel.TabIndex = 22;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// cbLangIsl
			// 
			this.cbLangIsl.Checked = true;
			this.cbLangIsl.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbLangIsl.Location = new System.Drawing.Point(117, 110);
			this.cbLangIsl.Name = "cbLangIsl";
			this.cbLangIsl.Size = new System.Drawing.Size(116, 20);
			this.cbLangIsl.TabIndex = 31;
			this.cbLangIsl.Text = "Lang ISL?";
			// 
			// cbPriceWithoutTax
			// 
			this.cbPriceWithoutTax.Location = new System.Drawing.Point(117, 90);
			this.cbPriceWithoutTax.Name = "cbPriceWithoutTax";
			this.cbPriceWithoutTax.Size = new System.Drawing.Size(116, 20);
			this.cbPriceWithoutTax.TabIndex = 32;
			this.cbPriceWithoutTax.Text = "Price wo/tax";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(120, 2);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(113, 18);
			this.label1.Text = "Url2";
			// 
			// textBoxUrl2
			// 
			this.textBoxUrl2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.textBoxUrl2.Location = new System.Drawing.Point(120, 20);
			this.textBoxUrl2.Name = "textBoxUrl2";
			this.textBoxUrl2.Size = new System.Drawing.Size(113, 23);
			this.textBoxUrl2.TabIndex = 38;
			// 
			// checkBoxQuickScan
			// 
			this.checkBoxQuickScan.Location = new System.Drawing.Point(117, 150);
			this.checkBoxQuickScan.Name = "checkBoxQuickScan";
			this.checkBoxQuickScan.Size = new System.Drawing.Size(116, 20);
			this.checkBoxQuickScan.TabIndex = 41;
			this.checkBoxQuickScan.Text = "Quick Scan";
			// 
			// cbJobKmRef
			// 
			this.cbJobKmRef.Location = new System.Drawing.Point(117, 130);
			this.cbJobKmRef.Name = "cbJobKmRef";
			this.cbJobKmRef.Size = new System.Drawing.Size(116, 20);
			this.cbJobKmRef.TabIndex = 47;
			this.cbJobKmRef.Text = "Job KM Ref.";
			// 
			// lblHydeTypes
			// 
			this.lblHydeTypes.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.lblHydeTypes.Location = new System.Drawing.Point(3, 139);
			this.lblHydeTypes.Name = "lblHydeTypes";
			this.lblHydeTypes.Size = new System.Drawing.Size(110, 20);
			this.lblHydeTypes.Text = "Hide Types";
			// 
			// textBoxHideTypes
			// 
			this.textBoxHideTypes.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.textBoxHideTypes.Location = new System.Drawing.Point(3, 165);
			this.textBoxHideTypes.Name = "textBoxHideTypes";
			this.textBoxHideTypes.Size = new System.Drawing.Size(113, 23);
			this.textBoxHideTypes.TabIndex = 55;
			// 
			// cbKgBarcode
			// 
			this.cbKgBarcode.Location = new System.Drawing.Point(117, 168);
			this.cbKgBarcode.Name = "cbKgBarcode";
			this.cbKgBarcode.Size = new System.Drawing.Size(116, 21);
			this.cbKgBarcode.TabIndex = 61;
			this.cbKgBarcode.Text = "KG Barcode";
			// 
			// textBoxDeviceNr
			// 
			this.textBoxDeviceNr.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.textBoxDeviceNr.Location = new System.Drawing.Point(3, 216);
			this.textBoxDeviceNr.Name = "textBoxDeviceNr";
			this.textBoxDeviceNr.Size = new System.Drawing.Size(113, 23);
			this.textBoxDeviceNr.TabIndex = 68;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.label2.Location = new System.Drawing.Point(3, 195);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(113, 18);
			this.label2.Text = "Device Nr";
			// 
			// Form3
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(192)), ((System.Byte)(255)));
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBoxDeviceNr);
			this.Controls.Add(this.cbKgBarcode);
			this.Controls.Add(this.lblHydeTypes);
			this.Controls.Add(this.textBoxHideTypes);
			this.Controls.Add(this.cbJobKmRef);
			this.Controls.Add(this.checkBoxQuickScan);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBoxUrl2);
			this.Controls.Add(this.cbPriceWithoutTax);
			this.Controls.Add(this.cbLangIsl);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.labelMaxQty);
			this.Controls.Add(this.labelPassword);
			this.Controls.Add(this.labelUsername);
			this.Controls.Add(this.labelUrl);
			this.Controls.Add(this.buttonSaveConfig);
			this.Controls.Add(this.numMaxCount);
			this.Controls.Add(this.textBoxPassword);
			this.Controls.Add(this.textBoxUserName);
			this.Controls.Add(this.textBoxUrl);
			this.MinimizeBox = false;
			this.Name = "Form3";
			this.Text = "torneLin";
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// The five flags are rebuilt from the checkboxes here, so each saved flag matches what is
		/// shown on screen.
		/// </summary>
		private void buttonSaveConfig_Click(object sender, System.EventArgs e)
		{
			// Language Icelandic Yes or No ?
			if(cbLangIsl.Checked)
			{
				UseIsl = "true";
			}
			else
			{
				UseIsl = "false";
			}

			// Show Price without tax Yes or No?
			if(cbPriceWithoutTax.Checked)
			{
				ShowPriceWithoutTax = "true";
			}
			else
			{
				ShowPriceWithoutTax = "false";
			}

			// Quick Scan Yes or No?
			if(checkBoxQuickScan.Checked)
			{
				QuickScan = "true";
			}
			else
			{
				QuickScan = "false";
			}

			if(cbJobKmRef.Checked)
			{
				UseKmReferenceOnJob= "true";
			}
			else
			{
				UseKmReferenceOnJob= "false";
			}

			if(cbKgBarcode.Checked)
			{
				UseKgInBarcode= "true";
			}
			else
			{
				UseKgInBarcode= "false";
			}

			// The arguments are positional and must keep SaveConfig's order. Form1.type and both
			// warehouse values go in unchanged so that saving here does not reset them. A
			// numMaxCount value of 50 is written as "50".
			ConfigurationSettings.SaveConfig(textBoxUrl.Text, textBoxUrl2.Text, textBoxUserName.Text, textBoxPassword.Text, numMaxCount.Value.ToString(), Form1.type.ToString(), Form1.dWarehouse.ToString(), UseIsl, ShowPriceWithoutTax, QuickScan, UseKmReferenceOnJob, textBoxHideTypes.Text, UseKgInBarcode, Form1.dWarehouse2.ToString(), textBoxDeviceNr.Text);
			// Saved values are not applied to the running program; the user is told to restart.
			MessageBox.Show("Restart program for changes to take effect");

			this.Close();
		}

		/// <summary>
		/// Closing here skips SaveConfig, so nothing is written.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}



		private void getVersion()
		{
			int size;

			int osVersion = Environment.OSVersion.Version.Major;
			// Both tests compare the major OS version, so this is true only for major version 7 or
			// 6.
			if(osVersion.ToString() == "7" || Environment.OSVersion.Version.Major.ToString() == "6")
			{
				size = Screen.PrimaryScreen.Bounds.Width;
				if(size == 320)
				{
					// On those versions the form is maximized only when the screen is exactly 320
					// pixels wide. mainMenu1 is attached only on other versions.
					this.WindowState = FormWindowState.Maximized;
				}
			}
			else
			{

				//Adding main menu
				this.Menu = mainMenu1;
			}


		}
	}
}
