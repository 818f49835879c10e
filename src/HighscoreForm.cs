/*
 * Shows a fixed-size highscore dialog. The constructor first builds the controls, then turns each
 * size's three names and times into one text block through table, which writes each time with
 * time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Hitori
{
	/// <summary>
	/// Shows the three best times of each size. A time of 0 is an empty place.
	/// </summary>
	public class HighscoreForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblEasy;
		private System.Windows.Forms.Label lblMedium;
		private System.Windows.Forms.Label lblHard;
		/// <summary>
		/// Its DialogResult is OK, so clicking it closes the form when it is shown modally.
		/// </summary>
		private System.Windows.Forms.Button button1;

		/// <summary>
		/// The names and then the times in seconds, each in the order easy 1 to 3, medium 1 to 3
		/// and hard 1 to 3.
		/// </summary>
		public HighscoreForm(string e1, string e2, string e3, string m1, string m2, string m3,
			string h1, string h2, string h3, int te1, int te2, int te3, int tm1, int tm2, int tm3,
			int th1, int th2, int th3)
		{
			// Must run before the Text assignments below, because the labels are created only in
			// InitializeComponent.
			InitializeComponent();
			lblEasy.Text = table("Easy", e1, te1, e2, te2, e3, te3);
			lblMedium.Text = table("Medium", m1, tm1, m2, tm2, m3, tm3);
			lblHard.Text = table("Hard", h1, th1, h2, th2, h3, th3);
		}

		private string table(string title, string n1, int t1, string n2, int t2, string n3, int t3)
		{
			// Gives a title line and then one "rank. name<tab>time" line per place, four lines in
			// all, each block sized to fit its label.
			return title + "\n1. " + n1 + "\t" + time(t1) + "\n2. " + n2 + "\t" + time(t2)
				+ "\n3. " + n3 + "\t" + time(t3);
		}

		/// <summary>
		/// Written as the game clock writes it: 3725 seconds is 1:02:05.
		/// </summary>
		private string time(int seconds)
		{
			// Hours never wrap into days: 90000 seconds gives 25:00:00.
			return String.Format("{0}:{1:00}:{2:00}", seconds / 3600, seconds / 60 % 60, seconds % 60);
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.lblEasy = new System.Windows.Forms.Label();
			this.lblMedium = new System.Windows.Forms.Label();
			this.lblHard = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Size = new System.Drawing.Size(224, 24);
			this.label1.Text = "Highscores";
			// 
			// lblEasy
			// 
			this.lblEasy.Location = new System.Drawing.Point(8, 36);
			this.lblEasy.Size = new System.Drawing.Size(224, 64);
			// 
			// lblMedium
			// 
			this.lblMedium.Location = new System.Drawing.Point(8, 104);
			this.lblMedium.Size = new System.Drawing.Size(224, 64);
			// 
			// lblHard
			// 
			this.lblHard.Location = new System.Drawing.Point(8, 172);
			this.lblHard.Size = new System.Drawing.Size(224, 64);
			// 
			// button1
			// 
			this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button1.Location = new System.Drawing.Point(160, 240);
			this.button1.Size = new System.Drawing.Size(72, 24);
			this.button1.Text = "OK";
			// 
			// HighscoreForm
			// 
			this.ClientSize = new System.Drawing.Size(240, 272);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.lblHard);
			this.Controls.Add(this.lblMedium);
			this.Controls.Add(this.lblEasy);
			this.Controls.Add(this.label1);
			this.Text = "Highscores";
		}
	}
}
