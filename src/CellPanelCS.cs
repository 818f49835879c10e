/*
 * Draws a number cell the same way as CellPanel, with its own copies of the static colours and
 * font. It adds no click handling and chooses which border edges to draw from the panel's pixel
 * size rather than its grid position.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Hitori
{
	/// <summary>
	/// Summary description for CellPanelCS.
	/// </summary>
	public class CellPanelCS : System.Windows.Forms.Panel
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

		public CellPanelCS(int number, int x, int y)
		{
			this.number = number;
			this.x = x;
			this.y = y;
			BackColor = colBackground;
		}
		/// <summary>
		/// A width or height of exactly 29 pixels makes the right or bottom edge draw one pixel
		/// inside the panel; otherwise the rectangle runs past the bounds. Here inverted only swaps
		/// the text brush and leaves the background unchanged.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			//Draw Rectangle
			if (this.Width == 29 && this.Height == 29)
				e.Graphics.DrawRectangle(borderPen, 0, 0, this.Width - 1, this.Height - 1);
			else if(this.Height == 29)
				e.Graphics.DrawRectangle(borderPen, 0, 0, this.Width, this.Height - 1);
			else if (this.Width == 29)
				e.Graphics.DrawRectangle(borderPen, 0, 0, this.Width - 1, this.Height);
			else
				e.Graphics.DrawRectangle(borderPen, 0, 0, this.Height, this.Width);

			//Draw DrawString
			SizeF size = e.Graphics.MeasureString(number.ToString(), theFont);
			// Offsets centre the measured text within the panel.
			float x = (this.Width - size.Width) / 2;
			float y = (this.Height - size.Height) / 2;
			if (!inverted)
				e.Graphics.DrawString(number.ToString(), theFont, textBrush, x, y);
			else
				e.Graphics.DrawString(number.ToString(), theFont, textBrushInv, x, y);
		}
	}
}
