namespace Hitori
{
	/// <summary>
	/// Tells Form1_Load whether this copy runs as the demo. No registration exists, so every
	/// copy is the demo.
	/// </summary>
	public class V
	{
		public static bool v()
		{
			return true;
		}
	}
}
