/*
 * Checks the demo period. The first start stores its time as ticks in the OpenAction value of the
 * jbhit key under HKEY_CLASSES_ROOT and allows only easy games. Later starts report the time left.
 * An old, missing or unreadable start ends the program.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Hitori.Tests
{
	public class TrialTests : Ui
	{
		[Fact]
		public void FirstStartAnnouncesSevenDaysAndStoresTheStart()
		{
			SetTrialStart(null);
			var message = Answer(Ok);
			var f = new Form1();
			f.Show();

			Assert.Contains("will expire in 7 days", message[0]);
			long start = long.Parse((string)Registry.ClassesRoot.OpenSubKey("jbhit").GetValue("OpenAction"));
			Assert.InRange(DateTime.Now.Ticks - start, 0, TimeSpan.TicksPerMinute);
			Assert.Equal("Hitori - DEMO", f.Text);
			Assert.True(Get<MenuItem>(f, "mnuGameEasy").Enabled);
			Assert.False(Get<MenuItem>(f, "mnuGameMedium").Enabled);
			Assert.False(Get<MenuItem>(f, "mnuGameHard").Enabled);
		}

		[Fact]
		public void LaterStartTellsTheTimeLeft()
		{
			// Starting 2.5 days ago minus 30 seconds leaves 4 days, 12 hours and 30 seconds of the
			// 7, and the message reads 0 minutes.
			SetTrialStart(DateTime.Now.AddDays(-2.5).AddSeconds(30).Ticks.ToString());
			var message = Answer(Ok);
			new Form1().Show();

			Assert.Contains("4 days, 12 hours and 0 minutes", message[0]);
		}

		[Theory]
		[InlineData("8 days")]
		[InlineData("none")]
		[InlineData("unreadable")]
		public void ExpiredStartSaysSoAndEnds(string start)
		{
			SetTrialStart(start == "8 days" ? DaysAgo(8) : start == "unreadable" ? "soon" : null);
			// For none, the key holds only another value, so the start value itself is missing.
			if (start == "none")
				Registry.ClassesRoot.CreateSubKey("jbhit").SetValue("Default", "JBHIT file");
			string[] message = null;

			Assert.True(RunsToItsEnd(f => message = Answer(Ok)));
			Assert.Contains("has expired", message[0]);
		}
	}
}
