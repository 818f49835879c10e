/*
 * Draws one grid cell as a panel showing its number. When clicked while f1 reports a running game,
 * it toggles between normal and reversed colours, records the state in Board.inverted and asks f1
 * to check the solution. Colours, pens, font, board size and f1 are static and shared by all
 * cells.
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
	/// Summary description for CellPanel.
	/// </summary>
	public class CellPanel : System.Windows.Forms.Panel
	{
		public static Color colNumber = Color.Blue;
		public static Color colBackground = Color.Yellow;
		public static Pen borderPen = new Pen(colNumber);
		public static SolidBrush textBrush = new SolidBrush(colNumber);
		public static Pen borderPenInv = new Pen(colBackground);
		public static SolidBrush textBrushInv = new SolidBrush(colBackground);
		public static Font theFont = new Font("Tahoma", 18, FontStyle.Regular);
		public static int boardsize = 8;
		public int number;
		public int x;
		public int y;
		public static Form1 f1;
		public bool inverted = false;

		public CellPanel(int number, int x, int y)
		{
			this.number = number;
			this.x = x;
			this.y = y;
			BackColor = colBackground;
		}
		/// <summary>
		/// Only cells in the last column or row draw their right or bottom edge one pixel inside.
		/// Other cells' rectangles run past their bounds, leaving the neighbour's left or top edge
		/// to form the shared line.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			//Draw Rectangle
			if (this.x == boardsize-1 && this.y == boardsize-1)
				e.Graphics.DrawRectangle(borderPen, 0, 0, this.Width - 1, this.Height - 1);
			else if (this.y == boardsize-1)
				e.Graphics.DrawRectangle(borderPen, 0, 0, this.Width, this.Height - 1);
			else if (this.x == boardsize-1)
				e.Graphics.DrawRectangle(borderPen, 0, 0, this.Width - 1, this.Height);
			else
				e.Graphics.DrawRectangle(borderPen, 0, 0, this.Height, this.Width);

			//Draw DrawString
			SizeF size = e.Graphics.MeasureString(number.ToString(), theFont);
			// Centres the text: a 30-pixel-wide panel with 14-pixel-wide text gives an offset of
			// 8.
			float x = (this.Width - size.Width) / 2;
			float y = (this.Height - size.Height) / 2;
			if (!inverted)
				e.Graphics.DrawString(number.ToString(), theFont, textBrush, x, y);
			else
				e.Graphics.DrawString(number.ToString(), theFont, textBrushInv, x, y);
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick (e);
			if (f1.gameRunning)
			{
				inverted = !inverted;
				// Keeps the static board state in step so that checkSolution sees this click.
				Board.inverted[x][y] = inverted;
				if (inverted)
					BackColor = colNumber;
				else
					BackColor = colBackground;
            
				// Processes pending messages so the new background is painted before the solution
				// check runs.
				Application.DoEvents();
				f1.checkSolution();
			}
		}
	}
}
