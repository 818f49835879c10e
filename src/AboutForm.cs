/*
 * Shows a fixed information screen: InitializeComponent places eight labels at hard-coded pixel
 * positions in a 240 by 272 client area and attaches an empty main menu.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Security.Cryptography;



using System.Drawing;

namespace Hitori

{
	/// <summary>
	/// Summary description for AboutForm.
	/// </summary>
	public class AboutForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Label label6;

		public AboutForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		/// <summary>
		/// Layout is absolute, so longer texts or a different client size require the label sizes
		/// and positions here to be adjusted by hand.
		/// </summary>
		private void InitializeComponent() {
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Size = new System.Drawing.Size(224, 32);
			this.label1.Text = "Hitori";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 56);
			this.label2.Size = new System.Drawing.Size(224, 40);
			this.label2.Text = "A puzzle game for Windows Mobile from Talvalor Software";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 96);
			this.label3.Size = new System.Drawing.Size(224, 24);
			this.label3.Text = "For more information, please visit:";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(24, 120);
			this.label4.Size = new System.Drawing.Size(208, 16);
			this.label4.Text = "http://www.jobrosoftware.example";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(24, 168);
			this.label5.Size = new System.Drawing.Size(208, 16);
			this.label5.Text = "support@jobrosoftware.example";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 144);
			this.label6.Size = new System.Drawing.Size(224, 24);
			this.label6.Text = "or send an e-mail to:";
			this.label6.ParentChanged += new System.EventHandler(this.label6_ParentChanged);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 232);
			this.label7.Size = new System.Drawing.Size(224, 16);
			this.label7.Text = "Copyright (c) 2006 Talvalor Software";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 248);
			this.label8.Size = new System.Drawing.Size(224, 16);
			this.label8.Text = "All rights reserved";
			// 
			// AboutForm
			// 
			this.ClientSize = new System.Drawing.Size(240, 272);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Menu = this.mainMenu1;
			this.Text = "About";
			this.Load += new System.EventHandler(this.AboutForm_Load);

		}
		private void label6_ParentChanged(object sender, System.EventArgs e)
		{
		}

		private void AboutForm_Load(object sender, System.EventArgs e)
		{
		}
	}
}
