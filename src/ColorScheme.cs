/*
 * Holds a named pair of cell colours plus a form colour; ToString returns the name, so list
 * controls holding schemes display it.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Hitori
{
	/// <summary>
	/// Summary description for ColorScheme.
	/// </summary>
	public class ColorScheme
	{
		public Color colNumber;
		public Color colBackground;
		public Color formColor;
		public string name;

		public ColorScheme(Color colNumber, Color colBackground, string name, Color formColor)
		{
			this.colBackground = colBackground;
			this.colNumber = colNumber;
			this.name = name;
			this.formColor = formColor;
		}
		public override string ToString()
		{
			return name;
		}
	}
}
