/*
 * Checks the highscore table in the score file: a faster time inserted into the easy list, a
 * slower time only congratulated, the show dialog, and the clear prompt. The constructor rewrites
 * the file with nine name and time pairs, and the first three pairs form the easy list.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Hitori.Tests
{
	public class HighscoreTests : Ui
	{
		/// <summary>
		/// Times are seconds, and &lt;Name&gt; with 0 marks an empty place. C's 3725 seconds is 1 h
		/// 2 min 5 s, which is shown as 1:02:05.
		/// </summary>
		private static readonly string[] Table =
		{
			"A", "40", "B", "55", "C", "3725",
			"<Name>", "0", "<Name>", "0", "<Name>", "0",
			"<Name>", "0", "<Name>", "0", "<Name>", "0",
		};

		public HighscoreTests()
		{
			Directory.CreateDirectory(@"\Program Files\Hitori");
			File.WriteAllLines(Scores, Table);
		}

		/// <summary>
		/// Solves a new easy game when the clock reaches seconds; returns the dialog it showed.
		/// </summary>
		private static string SolveAt(Form1 f, int seconds)
		{
			Menu(f, "mnuGameEasy");
			// One tick after seconds - 1 makes the clock read exactly seconds when the last key
			// cell is clicked.
			Set(f, "seconds", seconds - 1);
			Call(f, "timer1_Tick");
			// Appends D only when the dialog has a text box, so the same handler serves both the
			// name dialog and a plain message.
			var asked = Answer(d => { d.Controls.OfType<TextBox>().FirstOrDefault()?.AppendText("D"); Ok(d); });
			foreach (CellPanel cell in Cells(f).Where(c => Board.key[c.x][c.y]))
				Click(cell);
			return asked[0];
		}

		[Fact]
		public void ANewTimeTakesItsPlaceAndTheOthersMoveDown()
		{
			Assert.StartsWith("NewHighscoreForm", SolveAt(Start(), 50));

			Assert.Equal(new[] { "A", "40", "D", "50", "B", "55" }, File.ReadAllLines(Scores).Take(6));
		}

		[Fact]
		public void ASlowerTimeOnlyCongratulates()
		{
			// Replaces C's 3725 with 70, so 80 seconds is slower than all three easy times.
			File.WriteAllLines(Scores, Table.Take(5).Concat(new[] { "70" }).Concat(Table.Skip(6)));

			string said = SolveAt(Start(), 80);

			Assert.Contains("You solved the puzzle", said);
			Assert.Contains("0:01:20", said);
			Assert.Equal("70", File.ReadAllLines(Scores)[5]);
		}

		[Fact]
		public void ShowHighscoresListsTheTablesWithClockTimes()
		{
			Form1 f = Start();
			var shown = Answer(Ok);
			Menu(f, "mnuHighShow");

			Assert.Contains("1. A 0:00:40", shown[0].Replace("\t", " "));
			Assert.Contains("3. C 1:02:05", shown[0].Replace("\t", " "));
			Assert.Contains("Hard", shown[0]);
		}

		[Theory]
		[InlineData("Yes")]
		[InlineData("No")]
		public void ClearingAsksFirst(string answer)
		{
			Form1 f = Start();
			var asked = Answer(d => Press(d, answer));
			Menu(f, "mnuHighClear");

			Assert.Contains("Really clear highscores?", asked[0]);
			string[] saved = File.ReadAllLines(Scores);
			if (answer == "Yes")
				Assert.Equal(Enumerable.Repeat(new[] { "<Name>", "0" }, 9).SelectMany(p => p), saved);
			else
				Assert.Equal(Table, saved);
		}
	}
}
