/*
 * Checks the colour scheme dialog. OK applies the Brick scheme to the cells and the window and
 * writes it to the settings file. Cancel leaves the colours and the file alone. A damaged file
 * falls back to the default scheme.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Hitori.Tests
{
	public class SettingsTests : Ui
	{
		private static readonly Color BrickCells = Color.FromArgb(194, 191, 165);
		private static readonly Color BrickWindow = Color.FromArgb(232, 225, 206);

		private static void PickBrick(Form1 f, string button)
		{
			// Index 1 of the dialog's first combo box is Brick, as the colour checks that follow
			// confirm.
			Answer(d => { d.Controls.OfType<ComboBox>().First().SelectedIndex = 1; Press(d, button); });
			Menu(f, "mnuSettingsColorScheme");
		}

		[Fact]
		public void AConfirmedSchemeColoursTheBoardAndIsReadBackAtTheNextStart()
		{
			Form1 f = Start();
			Menu(f, "mnuGameEasy");
			Click(Cells(f)[0]);
			PickBrick(f, "OK");

			Assert.Equal(BrickCells.ToArgb(), Cells(f)[1].BackColor.ToArgb());
			// Cell 0 was shaded before the change, so it takes the scheme's shaded colour instead
			// of the cell colour.
			Assert.Equal(Color.FromArgb(128, 1, 0).ToArgb(), Cells(f)[0].BackColor.ToArgb());
			Assert.Equal(BrickWindow.ToArgb(), f.BackColor.ToArgb());
			Assert.Equal("Brick", File.ReadAllLines(Settings)[0]);

			// Resetting the static colour first shows that the next form reads the scheme back
			// from the file.
			CellPanel.colBackground = Color.White;
			Form1 next = Start();
			Assert.Equal(BrickCells.ToArgb(), CellPanel.colBackground.ToArgb());
			Assert.Equal(BrickWindow.ToArgb(), next.BackColor.ToArgb());
		}

		[Fact]
		public void CancelChangesNothing()
		{
			if (File.Exists(Settings))
				File.Delete(Settings);
			Form1 f = Start();
			Color window = f.BackColor;
			PickBrick(f, "Cancel");

			Assert.Equal(Color.White, CellPanel.colBackground);
			Assert.Equal(window, f.BackColor);
			Assert.False(File.Exists(Settings));
		}

		[Fact]
		public void ADamagedSettingsFileGivesTheDefaultScheme()
		{
			Directory.CreateDirectory(@"\Program Files\Hitori");
			// The first line is a valid scheme name, yet Default is expected, so a bad later line
			// makes the whole file be ignored.
			File.WriteAllLines(Settings, new[] { "Brick", "-4079707", "dark red" });
			Form1 f = Start();

			Assert.Equal(Color.White, CellPanel.colBackground);
			Assert.Equal(Color.Black, CellPanel.colNumber);
			Assert.Equal(Color.WhiteSmoke, f.BackColor);
			Assert.Equal("Default", Get<string>(f, "colorScheme"));
		}
	}
}
