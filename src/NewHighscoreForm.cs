/*
 * Shows a dialog with a prompt, a text box and an OK button that the Enter key also presses.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Hitori
{
	/// <summary>
	/// Asks for the player's name after a new highscore. Form1.checkHigh reads name once the
	/// dialog has closed.
	/// </summary>
	public class NewHighscoreForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button button1;
		public string name;

		public NewHighscoreForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Size = new System.Drawing.Size(224, 24);
			this.label1.Text = "New highscore!";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 40);
			this.label2.Size = new System.Drawing.Size(224, 16);
			this.label2.Text = "Enter your name:";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(8, 60);
			this.textBox1.Size = new System.Drawing.Size(224, 21);
			// 
			// button1
			// 
			this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button1.Location = new System.Drawing.Point(160, 92);
			this.button1.Size = new System.Drawing.Size(72, 24);
			this.button1.Text = "OK";
			// 
			// NewHighscoreForm
			// 
			this.AcceptButton = this.button1;
			this.ClientSize = new System.Drawing.Size(240, 124);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Text = "Hitori";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.NewHighscoreForm_Closing);
		}

		private void NewHighscoreForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// This runs on any close, whether by OK or the close box, so name always holds the
			// box's text afterwards.
			name = textBox1.Text;
		}
	}
}
