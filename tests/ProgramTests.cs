/*
 * Checks that the Help menu opens its two pages and that File, Exit lets the program run to its
 * end.
 */
using System.Windows.Forms;
using Xunit;

namespace Hitori.Tests
{
	public class ProgramTests : Ui
	{
		[Theory]
		[InlineData("mnuHelpHelp", "HelpForm", "How to play")]
		[InlineData("mnuHelpAbout", "AboutForm", "All rights reserved")]
		public void HelpMenuShowsItsPages(string item, string page, string text)
		{
			Form1 f = Start();
			var shown = Answer(Ok);
			Menu(f, item);

			Assert.StartsWith(page, shown[0]);
			Assert.Contains(text, shown[0]);
		}

		[Fact]
		public void ExitEndsTheProgram()
		{
			SetTrialStart(DaysAgo(1));

			Assert.True(RunsToItsEnd(f =>
			{
				Answer(Ok);
				// The exit is posted with BeginInvoke from Load, so it runs once the message loop
				// is going.
				f.Load += (s, e) => f.BeginInvoke(new MethodInvoker(() => Menu(f, "mnuFileExit")));
			}));
		}
	}
}
