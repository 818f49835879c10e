/*
 * Builds a fixed help window of three labels: a bold heading, the puzzle's shading rules, and a
 * summary of each menu.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Hitori
{
	/// <summary>
	/// Tells how to play and what the menus offer.
	/// </summary>
	public class HelpForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;

		public HelpForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Size = new System.Drawing.Size(224, 24);
			this.label1.Text = "How to play";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 36);
			this.label2.Size = new System.Drawing.Size(224, 152);
			this.label2.Text = "Shade cells until:\n- no number shows twice in a row or a column among the unshaded cells,\n"
				+ "- no two shaded cells touch side by side,\n- all unshaded cells are joined in one area.\n\n"
				+ "A click shades a cell or unshades it again. The game sees by itself when the puzzle is solved.";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 192);
			this.label3.Size = new System.Drawing.Size(224, 104);
			this.label3.Text = "File: load or save a game, exit.\nGame: a new easy, medium or hard game, pause, "
				+ "replay or the solution.\nSettings: the colour scheme.\nHS: show or clear the highscores.";
			// 
			// HelpForm
			// 
			this.ClientSize = new System.Drawing.Size(240, 304);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Text = "Help";
		}
	}
}
