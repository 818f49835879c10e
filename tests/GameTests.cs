/*
 * Exercises GameGenerator, Form1.checkSolution and the Game and File menus. Most tests start a
 * form, open an easy game, and then click cells or invoke handlers by name. Results are read from
 * Board's static arrays, the cell panels, the clock label and the timer. That state is static, so
 * each test builds the board it relies on.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Hitori.Tests
{
	public class GameTests : Ui
	{
		[Theory]
		[InlineData(8)]
		[InlineData(10)]
		[InlineData(12)]
		public void GeneratorCompletesEachSizeKeepingTheGivens(int n)
		{
			// Builds an n by n board of zeros, where zero is an empty cell, with three givens: two
			// 3s on the diagonal, which share no row or column, and n in the last corner.
			int[][] board = Enumerable.Range(0, n).Select(i => new int[n]).ToArray();
			board[0][0] = 3;
			board[3][3] = 3;
			board[n - 1][n - 1] = n;

			Assert.True(new GameGenerator(board).generate());

			// The completed grid comes back through the static key. Every row and every column,
			// once sorted, must be exactly 1 to n.
			int[][] key = GameGenerator.key;
			Assert.True(GameGenerator.keySet);
			Assert.Equal(new[] { 3, 3, n }, new[] { key[0][0], key[3][3], key[n - 1][n - 1] });
			for (int i = 0; i < n; i++)
			{
				Assert.Equal(Enumerable.Range(1, n), key[i].OrderBy(v => v));
				Assert.Equal(Enumerable.Range(1, n), key.Select(line => line[i]).OrderBy(v => v));
			}
		}

		[Fact]
		public void GeneratorRefusesGivensThatCannotBeCompleted()
		{
			// The same number twice in a line; and a cell for which no number is left.
			Assert.False(new GameGenerator(new[] { new[] { 1, 1 }, new[] { 0, 0 } }).generate());
			// Here the top-right cell sees 1 in its row and 2 in its column, so no number from 1
			// to 2 fits.
			Assert.False(new GameGenerator(new[] { new[] { 1, 0 }, new[] { 0, 2 } }).generate());
		}

		[Fact]
		public void ShadingTheKeyOfANewEasyGameSolvesIt()
		{
			// With no score file, any time ranks, so solving is expected to bring up the name
			// dialog.
			if (File.Exists(Scores))
				File.Delete(Scores);
			Form1 f = Start();
			Menu(f, "mnuGameEasy");
			Assert.Equal(64, Cells(f).Length);
			Assert.Equal("0:00:00", Get<Label>(f, "lblTime").Text);
			Call(f, "timer1_Tick");
			Assert.Equal("0:00:01", Get<Label>(f, "lblTime").Text);

			// The name dialog gets Ann and is confirmed. Clicking every key cell solves the
			// puzzle, so the file then starts with Ann and a one-second time.
			var asked = Answer(d => { d.Controls.OfType<TextBox>().First().Text = "Ann"; Ok(d); });
			foreach (CellPanel cell in Cells(f).Where(c => Board.key[c.x][c.y]))
				Click(cell);

			Assert.StartsWith("NewHighscoreForm", asked[0]);
			Assert.False(f.gameRunning);
			Assert.False(Get<Timer>(f, "timer1").Enabled);
			Assert.Equal(new[] { "Ann", "1" }, File.ReadAllLines(Scores).Take(2));
		}

		[Fact]
		public void AClickShadesACellAndASecondUnshadesIt()
		{
			Form1 f = Start();
			Menu(f, "mnuGameEasy");
			CellPanel cell = Cells(f)[0];

			Click(cell);
			Assert.True(Board.inverted[cell.x][cell.y]);
			Assert.Equal(CellPanel.colNumber, cell.BackColor);
			Click(cell);
			Assert.False(Board.inverted[cell.x][cell.y]);
			Assert.Equal(CellPanel.colBackground, cell.BackColor);
		}

		[Theory]
		[InlineData("twice in a board[i] line")]
		[InlineData("twice in a board[..][j] line")]
		[InlineData("shaded side by side")]
		[InlineData("unshaded cut in two")]
		public void CheckSolutionRefusesABrokenRule(string fault)
		{
			var f = new Form1();
			// new Board(4) is kept only for what it sets in Board's static arrays. The numbers (i
			// + j) % 4 + 1 repeat in no row or column; for example, row 2 reads 3, 4, 1, 2.
			new Board(4);
			CellPanel.boardsize = 4;
			for (int i = 0; i < 4; i++)
				for (int j = 0; j < 4; j++)
					Board.board[i][j] = (i + j) % 4 + 1;
			// Each case breaks exactly one rule. board[2][3] copies board[2][0]. board[3][2]
			// copies board[0][2]. [1][1] and [1][2] are neighbours. Shading [2][3] and [3][2] cuts
			// the corner [3][3] off from the rest.
			if (fault == "twice in a board[i] line")
				Board.board[2][3] = Board.board[2][0];
			else if (fault == "twice in a board[..][j] line")
				Board.board[3][2] = Board.board[0][2];
			else if (fault == "shaded side by side")
				Board.inverted[1][1] = Board.inverted[1][2] = true;
			else
				Board.inverted[2][3] = Board.inverted[3][2] = true;

			Assert.False(f.checkSolution());
		}

		[Fact]
		public void PauseCoversTheBoardAndStopsTheClockUntilResumed()
		{
			Form1 f = Start();
			Menu(f, "mnuGameEasy");

			Menu(f, "mnuGamePause");
			Assert.True(Get<Panel>(f, "panelPause").Visible);
			Assert.False(Get<Timer>(f, "timer1").Enabled);
			Menu(f, "mnuGamePause");
			Assert.False(Get<Panel>(f, "panelPause").Visible);
			Assert.True(Get<Timer>(f, "timer1").Enabled);
		}

		[Fact]
		public void ReplayClearsTheShadingAndTheClock()
		{
			Form1 f = Start();
			Menu(f, "mnuGameEasy");
			int[][] numbers = Board.board.Select(line => (int[])line.Clone()).ToArray();
			Click(Cells(f)[0]);
			Call(f, "timer1_Tick");

			Menu(f, "mnuGameReplay");
			Assert.Equal(numbers, Board.board);
			Assert.DoesNotContain(true, Board.inverted.SelectMany(line => line));
			Assert.DoesNotContain(Cells(f), c => c.inverted);
			Assert.Equal("0:00:00", Get<Label>(f, "lblTime").Text);
			Assert.Equal(0, Get<int>(f, "seconds"));
		}

		[Fact]
		public void ShowSolutionShadesTheKeyAndEndsTheGame()
		{
			Form1 f = Start();
			Menu(f, "mnuGameEasy");
			Call(f, "mnuGame_Popup");
			Assert.True(Get<MenuItem>(f, "mnuGameSolve").Enabled);

			Menu(f, "mnuGameSolve");
			Assert.All(Cells(f), c => Assert.Equal(Board.key[c.x][c.y], c.inverted));
			Assert.False(f.gameRunning);
			Call(f, "mnuGame_Popup");
			Call(f, "mnuFile_Popup");
			foreach (string item in new[] { "mnuGamePause", "mnuGameReplay", "mnuGameSolve", "mnuFileSave" })
				Assert.False(Get<MenuItem>(f, item).Enabled, item);
		}

		[Fact]
		public void ASavedGameLoadsBackTheSame()
		{
			string path = Path.Combine(Path.GetTempPath(), "hitori-test.hit");
			File.Delete(path);
			Form1 f = Start();
			Menu(f, "mnuGameEasy");
			Call(f, "mnuFile_Popup");
			Assert.True(Get<MenuItem>(f, "mnuFileSave").Enabled);
			Click(Cells(f)[0]);
			// Setting seconds to 74 and ticking once makes 75 seconds, which the loaded game must
			// show as 0:01:15.
			Set(f, "seconds", 74);
			Call(f, "timer1_Tick");
			int[][] numbers = Board.board;
			bool[][] shaded = Board.inverted;
			bool[][] key = Board.key;

			Get<SaveFileDialog>(f, "saveFileDialog1").FileName = path;
			Answer(Ok);
			Menu(f, "mnuFileSave");
			// Starting another easy game between the save and the load replaces the board, so the
			// equality checks after loading prove that the load restored it.
			Menu(f, "mnuGameEasy");
			Get<OpenFileDialog>(f, "openFileDialog1").FileName = path;
			Answer(Ok);
			Menu(f, "mnuFileLoad");

			Assert.Equal(numbers, Board.board);
			Assert.Equal(shaded, Board.inverted);
			Assert.Equal(key, Board.key);
			Assert.All(Cells(f), c => Assert.Equal(Board.inverted[c.x][c.y], c.inverted));
			Assert.Equal("0:01:15", Get<Label>(f, "lblTime").Text);
			Assert.True(f.gameRunning);
		}

		[Fact]
		public void LoadRefusesAFileThatIsNoSavedGame()
		{
			string path = Path.Combine(Path.GetTempPath(), "hitori-test.hit");
			File.WriteAllText(path, "no saved game\n");
			Form1 f = Start();
			string[] message = null;

			Get<OpenFileDialog>(f, "openFileDialog1").FileName = path;
			// The outer handler answers the open dialog. Before confirming, it registers a handler
			// for the next dialog, the error message, and records that message's text.
			Answer(d => { message = Answer(Ok); Ok(d); });
			Menu(f, "mnuFileLoad");

			Assert.Contains("Failed to load game", message[0]);
		}
	}
}
