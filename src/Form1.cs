/*
 * Main window of a Hitori puzzle game. A new game (easy, medium or hard, 8, 10 or 12 cells a side)
 * runs in a fixed order: clearBoard disposes the old CellPanel controls and the shared font, the
 * static CellPanel.boardsize and theFont are set, a Board is built and generated, one CellPanel
 * per Board.board entry is laid out, and startGame starts the one-second timer. Cells and form
 * share state through the static Board arrays (board, inverted, key) and CellPanel's static size,
 * font, pens, brushes and colors. Solutions are checked in checkSolution, which also records the
 * best three times per size in highscore.txt. Saved games and color settings are line-based text
 * files under \Program Files\Hitori.
 */
using System;
using System.Threading;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;

namespace Hitori
{
	/// <summary>
	/// Holds the game state that the cells read and write: the timer count, the running and paused
	/// flags, and nine name/time highscore pairs.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MenuItem mnuFile;
		private System.Windows.Forms.MenuItem mnuFileExit;
		private System.Windows.Forms.MenuItem mnuGame;
		private System.Windows.Forms.MenuItem mnuGameEasy;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mnuGameMedium;
		private System.Windows.Forms.MenuItem mnuGameHard;
		private System.Windows.Forms.MenuItem mnuSettings;
		private System.Windows.Forms.MenuItem mnuSettingsColorScheme;
		/// <summary>
		/// Board built for the current game. The cell grid and every check read the board through
		/// Board's static arrays.
		/// </summary>
		Board b;
		private System.Windows.Forms.MenuItem mnuHS;
		private System.Windows.Forms.MenuItem mnuHelp;
		private System.Windows.Forms.MenuItem mnuHelpHelp;
		private System.Windows.Forms.MenuItem mnuHelpAbout;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Timer timer1;
		/// <summary>
		/// Elapsed play time in seconds. timer1_Tick advances it, displayTime formats it, save and
		/// load store it, and checkHigh ranks it.
		/// </summary>
		private int seconds = 0;
		/// <summary>
		/// Decides whether Pause, Replay, Show solution and Save are enabled when their menus pop
		/// up. stopGame and Show solution clear it.
		/// </summary>
		public bool gameRunning = false;
		/// <summary>
		/// Name of the current color scheme. It is handed to ColorSchemeForm and written as the
		/// first line of settings.txt.
		/// </summary>
		private string colorScheme;
		private System.Windows.Forms.Label lblTime;
		private System.Windows.Forms.MenuItem mnuHighClear;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem mnuHighShow;
		private System.Windows.Forms.Label lblPause;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem mnuGamePause;
		private System.Windows.Forms.Panel panelPause;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem mnuFileLoad;
		private System.Windows.Forms.MenuItem mnuFileSave;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem mnuGameReplay;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem mnuGameSolve;

		/// <summary>
		/// Highscore names: E, M and H are the 8, 10 and 12 boards, and slot 1 holds the fastest
		/// time.
		/// </summary>
		private string hsE1name = "<Name>";
		private string hsE2name = "<Name>";
		private string hsE3name = "<Name>";
		private string hsM1name = "<Name>";
		private string hsM2name = "<Name>";
		private string hsM3name = "<Name>";
		private string hsH1name = "<Name>";
		private string hsH2name = "<Name>";
		private string hsH3name = "<Name>";
		/// <summary>
		/// Highscore times in seconds. A value of 0 marks an empty slot, and checkHigh treats it as
		/// beatable by any time.
		/// </summary>
		private int hsE1time = 0;
		private int hsE2time = 0;
		private int hsE3time = 0;
		private int hsM1time = 0;
		private int hsM2time = 0;
		private int hsM3time = 0;
		private int hsH1time = 0;
		private int hsH2time = 0;
		private int hsH3time = 0;



		/// <summary>
		/// Set whenever the Pause menu text changes. Pausing and resuming are decided by that text,
		/// not by this flag.
		/// </summary>
		private bool gamePaused = false;

		public Form1()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mnuFile = new System.Windows.Forms.MenuItem();
			this.mnuFileExit = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.mnuFileLoad = new System.Windows.Forms.MenuItem();
			this.mnuFileSave = new System.Windows.Forms.MenuItem();
			this.mnuGame = new System.Windows.Forms.MenuItem();
			this.mnuGameSolve = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.mnuGameReplay = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.mnuGamePause = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.mnuGameHard = new System.Windows.Forms.MenuItem();
			this.mnuGameMedium = new System.Windows.Forms.MenuItem();
			this.mnuGameEasy = new System.Windows.Forms.MenuItem();
			this.mnuSettings = new System.Windows.Forms.MenuItem();
			this.mnuSettingsColorScheme = new System.Windows.Forms.MenuItem();
			this.mnuHS = new System.Windows.Forms.MenuItem();
			this.mnuHighClear = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.mnuHighShow = new System.Windows.Forms.MenuItem();
			this.mnuHelp = new System.Windows.Forms.MenuItem();
			this.mnuHelpHelp = new System.Windows.Forms.MenuItem();
			this.mnuHelpAbout = new System.Windows.Forms.MenuItem();
			this.label1 = new System.Windows.Forms.Label();
			this.lblTime = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer();
			this.panelPause = new System.Windows.Forms.Panel();
			this.lblPause = new System.Windows.Forms.Label();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.mnuFile);
			this.mainMenu1.MenuItems.Add(this.mnuGame);
			this.mainMenu1.MenuItems.Add(this.mnuSettings);
			this.mainMenu1.MenuItems.Add(this.mnuHS);
			this.mainMenu1.MenuItems.Add(this.mnuHelp);
			// 
			// mnuFile
			// 
			this.mnuFile.MenuItems.Add(this.mnuFileExit);
			this.mnuFile.MenuItems.Add(this.menuItem3);
			this.mnuFile.MenuItems.Add(this.mnuFileLoad);
			this.mnuFile.MenuItems.Add(this.mnuFileSave);
			this.mnuFile.Text = "File";
			this.mnuFile.Popup += new System.EventHandler(this.mnuFile_Popup);
			this.mnuFile.Click += new System.EventHandler(this.mnuFile_Click);
			// 
			// mnuFileExit
			// 
			this.mnuFileExit.Text = "Exit";
			this.mnuFileExit.Click += new System.EventHandler(this.mnuFileExit_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Text = "-";
			// 
			// mnuFileLoad
			// 
			this.mnuFileLoad.Text = "Load game...";
			this.mnuFileLoad.Click += new System.EventHandler(this.mnuFileLoad_Click);
			// 
			// mnuFileSave
			// 
			this.mnuFileSave.Text = "Save game...";
			this.mnuFileSave.Click += new System.EventHandler(this.mnuFileSave_Click);
			// 
			// mnuGame
			// 
			this.mnuGame.MenuItems.Add(this.mnuGameSolve);
			this.mnuGame.MenuItems.Add(this.menuItem5);
			this.mnuGame.MenuItems.Add(this.mnuGameReplay);
			this.mnuGame.MenuItems.Add(this.menuItem4);
			this.mnuGame.MenuItems.Add(this.mnuGamePause);
			this.mnuGame.MenuItems.Add(this.menuItem1);
			this.mnuGame.MenuItems.Add(this.mnuGameHard);
			this.mnuGame.MenuItems.Add(this.mnuGameMedium);
			this.mnuGame.MenuItems.Add(this.mnuGameEasy);
			this.mnuGame.Text = "Game";
			this.mnuGame.Popup += new System.EventHandler(this.mnuGame_Popup);
			// 
			// mnuGameSolve
			// 
			this.mnuGameSolve.Text = "Show solution";
			this.mnuGameSolve.Click += new System.EventHandler(this.mnuGameSolve_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Text = "-";
			// 
			// mnuGameReplay
			// 
			this.mnuGameReplay.Text = "Replay current game";
			this.mnuGameReplay.Click += new System.EventHandler(this.mnuGameReplay_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Text = "-";
			// 
			// mnuGamePause
			// 
			this.mnuGamePause.Text = "Pause game";
			this.mnuGamePause.Click += new System.EventHandler(this.mnuGamePause_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Text = "-";
			// 
			// mnuGameHard
			// 
			this.mnuGameHard.Text = "New hard";
			this.mnuGameHard.Click += new System.EventHandler(this.mnuGameHard_Click);
			// 
			// mnuGameMedium
			// 
			this.mnuGameMedium.Text = "New medium";
			this.mnuGameMedium.Click += new System.EventHandler(this.mnuGameMedium_Click);
			// 
			// mnuGameEasy
			// 
			this.mnuGameEasy.Text = "New easy";
			this.mnuGameEasy.Click += new System.EventHandler(this.mnuGameEasy_Click);
			// 
			// mnuSettings
			// 
			this.mnuSettings.MenuItems.Add(this.mnuSettingsColorScheme);
			this.mnuSettings.Text = "Settings";
			// 
			// mnuSettingsColorScheme
			// 
			this.mnuSettingsColorScheme.Text = "Color scheme...";
			this.mnuSettingsColorScheme.Click += new System.EventHandler(this.mnuSettingsColorScheme_Click);
			// 
			// mnuHS
			// 
			this.mnuHS.MenuItems.Add(this.mnuHighClear);
			this.mnuHS.MenuItems.Add(this.menuItem2);
			this.mnuHS.MenuItems.Add(this.mnuHighShow);
			this.mnuHS.Text = "HS";
			// 
			// mnuHighClear
			// 
			this.mnuHighClear.Text = "Clear highscores";
			this.mnuHighClear.Click += new System.EventHandler(this.mnuHighClear_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Text = "-";
			// 
			// mnuHighShow
			// 
			this.mnuHighShow.Text = "Show highscores...";
			this.mnuHighShow.Click += new System.EventHandler(this.mnuHighShow_Click);
			// 
			// mnuHelp
			// 
			this.mnuHelp.MenuItems.Add(this.mnuHelpHelp);
			this.mnuHelp.MenuItems.Add(this.mnuHelpAbout);
			this.mnuHelp.Text = "Help";
			// 
			// mnuHelpHelp
			// 
			this.mnuHelpHelp.Text = "Help...";
			this.mnuHelpHelp.Click += new System.EventHandler(this.mnuHelpHelp_Click);
			// 
			// mnuHelpAbout
			// 
			this.mnuHelpAbout.Text = "About...";
			this.mnuHelpAbout.Click += new System.EventHandler(this.mnuHelpAbout_Click);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(8, 244);
			this.label1.Size = new System.Drawing.Size(40, 16);
			this.label1.Text = "Time:";
			// 
			// lblTime
			// 
			this.lblTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
			this.lblTime.Location = new System.Drawing.Point(48, 244);
			this.lblTime.Size = new System.Drawing.Size(56, 16);
			this.lblTime.Text = "0:00:00";
			this.lblTime.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// timer1
			// 
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// panelPause
			// 
			this.panelPause.Controls.Add(this.lblPause);
			this.panelPause.Size = new System.Drawing.Size(240, 240);
			this.panelPause.Visible = false;
			this.panelPause.GotFocus += new System.EventHandler(this.panelPause_GotFocus);
			// 
			// lblPause
			// 
			this.lblPause.Font = new System.Drawing.Font("Microsoft Sans Serif", 30F, System.Drawing.FontStyle.Bold);
			this.lblPause.Location = new System.Drawing.Point(16, 56);
			this.lblPause.Size = new System.Drawing.Size(208, 128);
			this.lblPause.Text = "Game paused";
			this.lblPause.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "Hitori files|*.hit";
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.FileName = "doc1";
			this.saveFileDialog1.Filter = "Hitori files|*.hit";
			// 
			// Form1
			// 
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.panelPause);
			this.Controls.Add(this.lblTime);
			this.Controls.Add(this.label1);
			this.Menu = this.mainMenu1;
			this.Text = "Hitori";
			this.Load += new System.EventHandler(this.Form1_Load);
		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		static void Main()
		{
			Application.Run(new Form1());
		}

		private void mnuFileExit_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}

		private void clearBoard()
		{
			// Walks the list backwards because disposing a control removes it from Controls, which
			// shifts the indices of the controls after it. The check is for the exact CellPanel
			// type.
			for (int i = Controls.Count - 1; i >= 0; i--)
			{
				Control c = Controls[i];
				if (c.GetType().Equals( typeof ( CellPanel)))
				{
					c.Dispose();
				}
			}

			// The cells were the font's only users; each caller sets a new one.
			CellPanel.theFont.Dispose();

			// Lets the form repaint the emptied area before the new grid is built.
			Application.DoEvents();
		}

		

		/// <summary>
		/// Easy layout: 8×8 cells, 28 px each, with an 8 px margin. i is the horizontal position
		/// and j the vertical one. Cells in the last column or row are one pixel wider or taller.
		/// For example, cell (7,7) sits at 8+28·7 = 204 and, at 29 px, ends at 233.
		/// </summary>
		private void mnuGameEasy_Click(object sender, System.EventArgs e)
		{
			panelPause.Visible = false;
			gamePaused = false;
			mnuGamePause.Text = "Pause game";

			Cursor.Current = Cursors.WaitCursor;
			timer1.Enabled = false;
			lblTime.Text= "0:00:00";
			clearBoard();
			CellPanel.boardsize = 8;
			CellPanel.theFont =new Font( "Tahoma",18, FontStyle.Regular);
			// Board.board is read only after generate has run. Each CellPanel is created from the
			// value at [i][j].
			b = new Board(8);
			b.generate();
		
			for (int i = 0; i < 8; i ++)
			{
				for (int j = 0; j < 8; j++ )
				{
					CellPanel cell = new CellPanel(Board.board[i][j], i, j);
					if (j== CellPanel.boardsize-1 && i == CellPanel.boardsize-1)
					{
						cell.Size = new System.Drawing.Size(29, 29);
					}
					else if (j == CellPanel.boardsize-1)
					{
						cell.Size = new System.Drawing.Size(28, 29);
					}
					else if (i == CellPanel.boardsize - 1)
					{
						cell.Size = new System.Drawing.Size(29, 28);
					}
					else
					{
						cell.Size = new System.Drawing.Size(28, 28);
					}
					
					cell.Location = new Point(8 + 28*i , 8 + 28*j);
					Controls.Add(cell);
					cell.BringToFront();
					
				}
			}

			Cursor.Current = Cursors.Default;

			startGame();
		}

		/// <summary>
		/// Medium layout: 10×10 cells, 22 px each, with a 10 px margin. For example, the last cell
		/// starts at 10+22·9 = 208 and, at 23 px, ends at 231.
		/// </summary>
		private void mnuGameMedium_Click(object sender, System.EventArgs e)
		{
			panelPause.Visible = false;
			gamePaused = false;
			mnuGamePause.Text = "Pause game";

			Cursor.Current = Cursors.WaitCursor;
			timer1.Enabled = false;
			lblTime.Text= "0:00:00";
			clearBoard();
			CellPanel.boardsize = 10;
			CellPanel.theFont =new Font( "Tahoma",14, FontStyle.Regular);
			b = new Board(10);
			b.generate();
		
			for (int i = 0; i < 10; i ++)
			{
				for (int j = 0; j < 10; j++ )
				{
					CellPanel cell = new CellPanel(Board.board[i][j], i, j);
					if (j== CellPanel.boardsize-1 && i == CellPanel.boardsize-1)
					{
						cell.Size = new System.Drawing.Size(23,23);
					}
					else if (j == CellPanel.boardsize-1)
					{
						cell.Size = new System.Drawing.Size(22, 23);
					}
					else if (i == CellPanel.boardsize - 1)
					{
						cell.Size = new System.Drawing.Size(23, 22);
					}
					else
					{
						cell.Size = new System.Drawing.Size(22, 22);
					}
					
					cell.Location = new Point(10 + 22*i , 10 + 22*j);
					Controls.Add(cell);
					cell.BringToFront();
					
				}
			}

			Cursor.Current = Cursors.Default;

			startGame();
		}

		/// <summary>
		/// Hard layout: 12×12 cells, 19 px each, with a 6 px margin. For example, the last cell
		/// starts at 6+19·11 = 215 and, at 20 px, ends at 235.
		/// </summary>
		private void mnuGameHard_Click(object sender, System.EventArgs e)
		{
			panelPause.Visible = false;
			gamePaused = false;
			mnuGamePause.Text = "Pause game";

			Cursor.Current = Cursors.WaitCursor;
			timer1.Enabled = false;
			lblTime.Text= "0:00:00";
			clearBoard();
			CellPanel.boardsize = 12;
			CellPanel.theFont =new Font( "Tahoma",10, FontStyle.Regular);
			b = new Board(12);
			b.generate();
		
			for (int i = 0; i < 12; i ++)
			{
				for (int j = 0; j < 12; j++ )
				{
					CellPanel cell = new CellPanel(Board.board[i][j], i, j);
					if (j== CellPanel.boardsize-1 && i == CellPanel.boardsize-1)
					{
						cell.Size = new System.Drawing.Size(20, 20);
					}
					else if (j == CellPanel.boardsize-1)
					{
						cell.Size = new System.Drawing.Size(19, 20);
					}
					else if (i == CellPanel.boardsize - 1)
					{
						cell.Size = new System.Drawing.Size(20, 19);
					}
					else
					{
						cell.Size = new System.Drawing.Size(19, 19);
					}
					
					cell.Location = new Point(6 + 19*i , 6+ 19*j);
					Controls.Add(cell);
					cell.BringToFront();
					
				}
			}

			Cursor.Current = Cursors.Default;

			startGame();
		}

		/// <summary>
		/// Resets seconds but not lblTime, so each caller sets the label to 0:00:00 itself. It also
		/// clears any pause left over from the previous game.
		/// </summary>
		private void startGame()
		{
			

			seconds = 0;
			timer1.Enabled = true;
			gameRunning = true;

			panelPause.Visible = false;
			gamePaused = false;
			mnuGamePause.Text = "Pause game";
		}


		private void stopGame()
		{
			timer1.Enabled = false;
			gameRunning = false;
		}



		/// <summary>
		/// Returns true only when three rules hold. Unshaded numbers must not repeat along either
		/// index. No two shaded cells may touch orthogonally. All unshaded cells must form one
		/// connected region. On success it also stops the game and handles the highscore.
		/// </summary>
		public bool checkSolution()
		{
			string comp = "";
			
			//checks rows
			for (int i = 0; i < CellPanel.boardsize; i++)
			{
				// comp collects values already seen as a comma-delimited string. For example, with
				// ",3,15," the search for ",5," finds nothing, so the comma on each side keeps 5
				// from matching inside 15.
				comp = ",";
				
				for (int j = 0; j < CellPanel.boardsize; j++)
				{
					if (!Board.inverted[i][j])
					{
						if (comp.IndexOf("," + Board.board[i][j].ToString() + ",") >-1)
						{
							return false;
						}
						comp = comp + Board.board[i][j].ToString() + ",";

						// Besides repeats, a zero value among the unshaded cells along the first
						// index also fails the check.
						if ((comp.IndexOf(",0,") >-1) || (Board.board[i][j] == 0))
						{

							return false;
						}

					}
				}	
			}
			
			
			//checks columns
			for (int i = 0; i < CellPanel.boardsize; i++)
			{
				comp = ",";
				
				for (int j = 0; j < CellPanel.boardsize; j++)
				{
					if (!Board.inverted[j][i])
					{
						if (comp.IndexOf("," + Board.board[j][i].ToString() + ",") >-1)
						{
							return false;
						}
						comp = comp + Board.board[j][i].ToString() + ",";
					}
				}	
			}
			
			//check neighbours
			for (int i = 0;i < CellPanel.boardsize; i++)
			{
				for (int j = 0; j < CellPanel.boardsize; j++)
				{
					if (Board.inverted[i][j])
					{
						if (i > 0 && Board.inverted[i-1][j])
						{
							return false;
						}
						
						if (i < CellPanel.boardsize-1 && Board.inverted[i+1][j])
						{
							return false;
						}
						
						if (j > 0 && Board.inverted[i][j-1])
						{
							return false;
						}
						
						if (j < CellPanel.boardsize-1 && Board.inverted[i][j+1])
						{
							return false;
						}
					}
				}
			}
			
			// solutionCheck marks unshaded cells reached by the flood fill below. al1 and al2 are
			// a queue of first and second coordinates, kept in step.
			bool[][] solutionCheck = new bool[CellPanel.boardsize][];
			
			for (int i = 0; i < solutionCheck.Length; i++)
			{
				solutionCheck[i] = new bool[solutionCheck.Length];
			}
			
			
			ArrayList al1 = new ArrayList();
			ArrayList al2 = new ArrayList();
			
			// Seeds the queue with the first unshaded cell found, scanning i and then j. The outer
			// break stops the scan at that first hit.
			for (int i = 0; i < CellPanel.boardsize; i++)
			{
				for (int j = 0; j < CellPanel.boardsize; j++)
				{
					if (!Board.inverted[i][j])
					{
						al1.Add(i);
						al2.Add(j);
						break;
					}	
				}
				if (al1.Count > 0)
				{
					break;
				}
			}
			
			
			int ie = 0;
			int je = 0;
			
			// Takes a cell from the queue and walks outward in each of the four directions until a
			// shaded cell or the edge. Unvisited unshaded cells along the way are queued. The cell
			// is marked only after its walks, so it can be queued again before it is marked.
			while (al1.Count >0 && al2.Count > 0)
			{
				ie = (int)al1[0];
				je = (int)al2[0];
				
				al1.RemoveAt(0);
				al2.RemoveAt(0);
				
				for(int i = ie;i > -1 ; i--)
				{
					if (Board.inverted[i][je])
					{
						break;
					}
					else
					{
						if (!solutionCheck[i][je])
						{
							al1.Add(i);
							al2.Add(je);
						}
					}
				}
				
				for(int i = ie;i < CellPanel.boardsize ; i++)
				{
					if (Board.inverted[i][je])
					{
						break;
					}
					else
					{
						if (!solutionCheck[i][je])
						{
							al1.Add(i);
							al2.Add(je);
						}
					}
				}
				
				for(int i = je;i > -1; i--)
				{
					if (Board.inverted[ie][i])
					{
						break;
					}
					else
					{
						if (!solutionCheck[ie][i])
						{
							al1.Add(ie);
							al2.Add(i);
						}
					}
				}
				
				for(int i = je;i < CellPanel.boardsize ; i++)
				{
					if (Board.inverted[ie][i])
					{
						break;
					}
					else
					{
						if (!solutionCheck[ie][i])
						{
							al1.Add(ie);
							al2.Add(i);
						}
					}
				}
				
				solutionCheck[ie][je] = true;
			}

			
			// Any unshaded cell the fill never reached lies in a separate region, so the shading
			// is rejected.
			for (int i = 0; i < solutionCheck.Length; i++)
			{
				for (int j = 0; j < solutionCheck.Length; j++)
				{
					if (!Board.inverted[i][j] && !solutionCheck[i][j])
					{
						return false;
					}
				}
			}
			

			// The timer stops before checkHigh, so the time shown in the dialogs is final. The
			// file is rewritten only when checkHigh placed a new entry. Otherwise a plain
			// congratulation is shown.
			stopGame();

			if (checkHigh())
			{
				saveHighscore();
			}
			else
			{
				MessageBox.Show("CONGRATULATIONS!\n\nYou solved the puzzle\n\nYour time: " + lblTime.Text);
			}
			return true;
		}

		/// <summary>
		/// Creates the folders if needed. It writes 18 lines, a name and then a time for E1 to E3,
		/// M1 to M3 and H1 to H3, in the order readHighscore reads them back. Write errors are
		/// ignored.
		/// </summary>
		private void saveHighscore()
		{
			if (!Directory.Exists(@"\Program Files"))
			{
				Directory.CreateDirectory(@"\Program Files");
			}

			if (!Directory.Exists(@"\Program Files\Hitori"))
			{
				Directory.CreateDirectory(@"\Program Files\Hitori");
			}

			StreamWriter sw = null;
			
			try
			{
				sw = new StreamWriter(@"\Program Files\Hitori\highscore.txt");

				sw.WriteLine(hsE1name);
				sw.WriteLine(hsE1time);
				sw.WriteLine(hsE2name);
				sw.WriteLine(hsE2time);
				sw.WriteLine(hsE3name);
				sw.WriteLine(hsE3time);
				
				sw.WriteLine(hsM1name);
				sw.WriteLine(hsM1time);
				sw.WriteLine(hsM2name);
				sw.WriteLine(hsM2time);
				sw.WriteLine(hsM3name);
				sw.WriteLine(hsM3time);

				sw.WriteLine(hsH1name);
				sw.WriteLine(hsH1time);
				sw.WriteLine(hsH2name);
				sw.WriteLine(hsH2time);
				sw.WriteLine(hsH3name);
				sw.WriteLine(hsH3time);
				sw.Flush();
			}
			catch (Exception)
			{
				
			}
			finally
			{
				if (sw != null)
				{
					sw.Close();
				}
			}
		}

		/// <summary>
		/// With no file, the defaults stay. If parsing fails partway, the fields read before the
		/// failure keep their new values and the rest keep their old ones, because the exception is
		/// swallowed.
		/// </summary>
		private void readHighscore()
		{
			if (!File.Exists(@"\Program Files\Hitori\highscore.txt"))
			{
				return;
			}

			StreamReader sr = null;
			
			try
			{
				sr = new StreamReader(@"\Program Files\Hitori\highscore.txt");


				hsE1name = sr.ReadLine();
				hsE1time = int.Parse(sr.ReadLine());
				hsE2name = sr.ReadLine();
				hsE2time = int.Parse(sr.ReadLine());
				hsE3name = sr.ReadLine();
				hsE3time = int.Parse(sr.ReadLine());

				hsM1name = sr.ReadLine();
				hsM1time = int.Parse(sr.ReadLine());
				hsM2name = sr.ReadLine();
				hsM2time = int.Parse(sr.ReadLine());
				hsM3name = sr.ReadLine();
				hsM3time = int.Parse(sr.ReadLine());

				hsH1name = sr.ReadLine();
				hsH1time = int.Parse(sr.ReadLine());
				hsH2name = sr.ReadLine();
				hsH2time = int.Parse(sr.ReadLine());
				hsH3name = sr.ReadLine();
				hsH3time = int.Parse(sr.ReadLine());
			}
			catch (Exception)
			{
				
			}
			finally
			{
				if (sr != null)
				{
					sr.Close();
				}
			}

		}

		/// <summary>
		/// Chooses the table by Board.board.Length: 8 is easy, 10 is medium, and any other size is
		/// hard. A time qualifies if it beats slot 3 or slot 3 is empty. The name dialog is then
		/// shown and the entry shifts lower slots down. Example: times 30, 45, 0 and seconds = 40.
		/// Slot 3 is empty, 40 is not below 30, and 40 is below 45, so the table becomes 30, 40,
		/// 45.
		/// </summary>
		private bool checkHigh()
		{
			NewHighscoreForm nhf = new NewHighscoreForm();
			string name = "";

			int boardSize = Board.board.Length;

			if (boardSize == 8)
			{
				if (seconds < hsE3time || hsE3time <= 0)
				{
					nhf.ShowDialog();
					name = nhf.name;

					if (seconds < hsE1time || hsE1time == 0)
					{
						hsE3time = hsE2time;
						hsE3name = hsE2name;
						hsE2time = hsE1time;
						hsE2name = hsE1name;
						hsE1time = seconds;
						hsE1name = name;
					}
					else if (seconds < hsE2time || hsE2time == 0)
					{
						hsE3time = hsE2time;
						hsE3name = hsE2name;
						hsE2time = seconds;
						hsE2name = name;
					}
					else
					{
						hsE3time = seconds;
						hsE3name = name;
					}
				}
				else
				{
					return false;
				}
			}
			else if (boardSize == 10)
			{
				if (seconds < hsM3time || hsM3time <= 0)
				{
					nhf.ShowDialog();
					name = nhf.name;

					if (seconds < hsM1time || hsM1time == 0)
					{
						hsM3time = hsM2time;
						hsM3name = hsM2name;
						hsM2time = hsM1time;
						hsM2name = hsM1name;
						hsM1time = seconds;
						hsM1name = name;
					}
					else if (seconds < hsM2time || hsM2time == 0)
					{
						hsM3time = hsM2time;
						hsM3name = hsM2name;
						hsM2time = seconds;
						hsM2name = name;
					}
					else
					{
						hsM3time = seconds;
						hsM3name = name;
					}
				}
				else
				{
					return false;
				}
			}
			else
			{
				if (seconds < hsH3time || hsH3time <= 0)
				{
					nhf.ShowDialog();
					name = nhf.name;

					if (seconds < hsH1time || hsH1time == 0)
					{
						hsH3time = hsH2time;
						hsH3name = hsH2name;
						hsH2time = hsH1time;
						hsH2name = hsH1name;
						hsH1time = seconds;
						hsH1name = name;
					}
					else if (seconds < hsH2time || hsH2time == 0)
					{
						hsH3time = hsH2time;
						hsH3name = hsH2name;
						hsH2time = seconds;
						hsH2name = name;
					}
					else
					{
						hsH3time = seconds;
						hsH3name = name;
					}
				}
				else
				{
					return false;
				}
			}
			return true;
		}

		private void mnuFile_Click(object sender, System.EventArgs e)
		{
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
			// The cells get their reference to the form through this field before any cell exists.
			// Settings load before highscores, and both load before the V.v() check.
			CellPanel.f1 = this;
			readSettings();
			readHighscore();
			
			if (V.v())
			{
				doDemo();
			}
			
		}

		/// <summary>
		/// Trial handling, with medium and hard disabled. On first run it creates the registry key
		/// jbhit under ClassesRoot, stores the current tick count as OpenAction, and returns. Later
		/// runs call expired when the value is missing (the name check ignores case), cannot be
		/// parsed, or is more than seven days old. Otherwise the remaining time is shown. For
		/// example, with a start 2 days 3 hours ago, the message reads 4 days, 21 hours and 0
		/// minutes.
		/// </summary>
		private void doDemo()
		{
			mnuGameMedium.Enabled = false;
			mnuGameHard.Enabled = false;
			this.Text = "Hitori - DEMO";
			RegistryKey root = Registry.ClassesRoot.OpenSubKey("jbhit");
						
			if (root == null)
			{
				root = Registry.ClassesRoot.CreateSubKey("jbhit");
				root.SetValue("Default", "JBHIT file");
				root.SetValue("OpenAction", DateTime.Now.Ticks.ToString());
				root.Close();
				MessageBox.Show("This demo version will expire in 7 days", "Hitori", 
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
												
				return;

			}
			
			string [] names = root.GetValueNames();
			if (names == null)
			{
				expired();
				return;
			}
			
			bool ok = false;
			for (int n = 0; n < names.Length; n++)
			{
				if (names[n].ToLower().Equals("openaction"))
				{
					ok = true;
					break;
				}
			}
			
			if (!ok)
			{
				root.Close();
				expired();
				return;
			}
			
			try
			{
				string value = (string) root.GetValue("OpenAction");
				long startTime = Int64.Parse(value);
				
				if ((DateTime.Now.AddDays(-7).Ticks) > startTime)
				{
					root.Close();
					expired();
					return;
				}
				
				// The end is the start plus seven days in ticks, and the remaining span is
				// measured from now.
				long endTime = startTime + (new TimeSpan(7, 0, 0, 0).Ticks);
				TimeSpan remaining = new TimeSpan(endTime - DateTime.Now.Ticks);
				
				string days = remaining.Days.ToString();
				string hours = remaining.Hours.ToString();
				string minutes = remaining.Minutes.ToString();
				
				MessageBox.Show("This demo version will expire in:\n\n" + days + " days, " + hours + " hours and " + minutes + " minutes", "Hitori", 
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				
				root.Close();
			}
			catch (Exception)
			{
				root.Close();
				expired();
				return;
			}
		}

		private void expired()
		{
			MessageBox.Show("This demo version has expired\n\nVisit www.puzzlevendor.example to purchase the full version.", "Hitori", 
				MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
			
			// Posted, so that the program ends once Load has finished: a form closed inside its
			// own Load cannot finish being created.
			BeginInvoke(new MethodInvoker(Application.Exit));
		}

		/// <summary>
		/// settings.txt holds four lines: the scheme name, then the background, number and form
		/// colors as ARGB integers, in the order saveSettings writes them. Borders and normal text
		/// take the number color, and text on shaded cells takes the background color. The
		/// missing-file path leaves the form's BackColor unchanged, while the parse-failure path
		/// sets it to WhiteSmoke.
		/// </summary>
		private void readSettings()
		{
			if (!File.Exists(@"\Program Files\Hitori\settings.txt"))
			{
				colorScheme = "Default";
				CellPanel.borderPen.Color = Color.Black;
				CellPanel.borderPenInv.Color = Color.Black;
				CellPanel.colBackground = Color.White;
				CellPanel.colNumber = Color.Black;
				CellPanel.textBrush.Color = Color.Black;
				CellPanel.textBrushInv.Color = Color.White;
				
				return;
			}

			

			StreamReader sr = null;
			
			try
			{
				sr = new StreamReader(@"\Program Files\Hitori\settings.txt");
				colorScheme = sr.ReadLine();
				CellPanel.colBackground = Color.FromArgb(int.Parse(sr.ReadLine()));
				CellPanel.colNumber = Color.FromArgb(int.Parse(sr.ReadLine()));
				// The pens and brushes are shared static objects. Their Color is changed in place,
				// so existing cells pick up the change on their next paint.
				CellPanel.borderPen.Color = CellPanel.colNumber;
				CellPanel.borderPenInv.Color = CellPanel.colNumber;
				CellPanel.textBrush.Color = CellPanel.colNumber;
				CellPanel.textBrushInv.Color = CellPanel.colBackground;
				this.BackColor = Color.FromArgb(int.Parse(sr.ReadLine()));
				
			}
			catch (Exception)
			{
				colorScheme = "Default";
				CellPanel.borderPen.Color = Color.Black;
				CellPanel.borderPenInv.Color = Color.Black;
				CellPanel.colBackground = Color.White;
				CellPanel.colNumber = Color.Black;
				CellPanel.textBrush.Color = Color.Black;
				CellPanel.textBrushInv.Color = Color.White;
				this.BackColor = Color.WhiteSmoke;
			}
			finally
			{
				if (sr != null)
				{
					sr.Close();
				}
			}

		}

		/// <summary>
		/// Writes the same four lines readSettings expects. Folder creation mirrors saveHighscore,
		/// and write errors are ignored.
		/// </summary>
		private void saveSettings()
		{
			if (!Directory.Exists(@"\Program Files"))
			{
				Directory.CreateDirectory(@"\Program Files");
			}

			if (!Directory.Exists(@"\Program Files\Hitori"))
			{
				Directory.CreateDirectory(@"\Program Files\Hitori");
			}

			StreamWriter sw = null;
			
			try
			{
				sw = new StreamWriter(@"\Program Files\Hitori\settings.txt");
				sw.WriteLine(colorScheme);
				sw.WriteLine(CellPanel.colBackground.ToArgb().ToString());
				sw.WriteLine(CellPanel.colNumber.ToArgb().ToString());
				sw.WriteLine(this.BackColor.ToArgb().ToString());

				sw.Flush();
			}
			catch (Exception)
			{
			}
			finally
			{
				if (sw != null)
				{
					sw.Close();
				}
			}
		}

		private void mnuSettingsColorScheme_Click(object sender, System.EventArgs e)
		{
			// On OK, the chosen colors are copied from CellPanelCS's static pens, brushes and
			// colors into CellPanel's. Existing cells are recolored: shaded cells get the number
			// color and the rest get the background color. The form color follows, and the
			// settings are saved.
			ColorSchemeForm csf = new ColorSchemeForm(colorScheme);

			if (csf.ShowDialog() == DialogResult.OK)
			{
				colorScheme = csf.currScheme;
				CellPanel.borderPen.Color = CellPanelCS.borderPen.Color;
				CellPanel.borderPenInv.Color = CellPanelCS.borderPenInv.Color;
				CellPanel.colBackground = CellPanelCS.colBackground;
				CellPanel.colNumber = CellPanelCS.colNumber;
				CellPanel.textBrush.Color = CellPanelCS.textBrush.Color;
				CellPanel.textBrushInv.Color = CellPanelCS.textBrushInv.Color;
				
				foreach (Control cont in Controls)
				{
					if(cont.GetType().Equals(typeof(CellPanel)))
					{
						CellPanel cell = (CellPanel)cont;
						if (cell.inverted)
						{
							cell.BackColor = CellPanel.colNumber;
						}
						else
						{
							cell.BackColor = CellPanel.colBackground;
						}
					}
				}

				this.BackColor =  csf.formColor;
				
				// Repaints with the new colors before the file write.
				Application.DoEvents();

				saveSettings();

			}
		}

		private void mnuHelpAbout_Click(object sender, System.EventArgs e)
		{
			AboutForm af = new AboutForm();
			af.ShowDialog();
		}

		private void mnuHelpHelp_Click(object sender, System.EventArgs e)
		{
			HelpForm hf = new HelpForm();

			hf.ShowDialog();
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			seconds++;

			displayTime();
		}

		/// <summary>
		/// Example: seconds = 3725 gives hours 1, minutes (3725−3600)/60 = 2 and secs 5, which
		/// displays as "1:02:05". Minutes and seconds are padded to two digits, but hours are not.
		/// </summary>
		private void displayTime()
		{
			int hours = seconds/3600;

			int minutes = (seconds - hours*3600)/60;

			int secs = seconds - hours*3600 - minutes*60;

			string min = minutes.ToString();

			if (min.Length < 2)
			{
				min = "0" + min;
			}

			string secstr = secs.ToString();

			if (secstr.Length < 2)
			{
				secstr = "0" + secstr;
			}

			lblTime.Text = hours.ToString() + ":" + min + ":" + secstr;
		}

		private void mnuHighShow_Click(object sender, System.EventArgs e)
		{
			// Passes all nine names first, then all nine times, each in E1…H3 order.
			HighscoreForm hf = new HighscoreForm(hsE1name, hsE2name, hsE3name,
				hsM1name, hsM2name, hsM3name,
				hsH1name, hsH2name, hsH3name,
				hsE1time, hsE2time, hsE3time,
				hsM1time, hsM2time, hsM3time,
				hsH1time, hsH2time, hsH3time);

			hf.ShowDialog();

		}

		private void mnuHighClear_Click(object sender, System.EventArgs e)
		{
			Application.DoEvents();

			// No is the default button. A Yes puts back the same initial values the fields start
			// with and writes them to the file at once.
			if (MessageBox.Show("Really clear highscores?", "Hitori", 
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, 
				MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				hsE1name = "<Name>";
				hsE2name = "<Name>";
				hsE3name = "<Name>";
				hsM1name = "<Name>";
				hsM2name = "<Name>";
				hsM3name = "<Name>";
				hsH1name = "<Name>";
				hsH2name = "<Name>";
				hsH3name = "<Name>";
				hsE1time = 0;
				hsE2time = 0;
				hsE3time = 0;
				hsM1time = 0;
				hsM2time = 0;
				hsM3time = 0;
				hsH1time = 0;
				hsH2time = 0;
				hsH3time = 0;

				saveHighscore();
			}
		}

		private void mnuGamePause_Click(object sender, System.EventArgs e)
		{
			Application.DoEvents();

			// The menu text is the toggle state. Pausing stops the timer and raises the 240×240
			// panel, painted in the form color, over the grid so the numbers are hidden.
			if (mnuGamePause.Text == "Pause game")
			{
				timer1.Enabled = false;
				gamePaused = true;
				mnuGamePause.Text = "Resume game";
				panelPause.BackColor = this.BackColor;
				lblPause.ForeColor = CellPanel.colNumber;
				panelPause.Visible = true;
				panelPause.BringToFront();
			}
			else
			{
				panelPause.Visible = false;
				timer1.Enabled = true;
				gamePaused = false;
				mnuGamePause.Text = "Pause game";
			}
		}

		/// <summary>
		/// Runs just before the Game menu opens, so these items follow gameRunning at that moment.
		/// </summary>
		private void mnuGame_Popup(object sender, System.EventArgs e)
		{
			mnuGamePause.Enabled = gameRunning;
			mnuGameReplay.Enabled = gameRunning;
			mnuGameSolve.Enabled = gameRunning;
		}

		/// <summary>
		/// File format: seconds, then the side length n, then n·n triples of value, inverted and
		/// key in i-major order. The booleans are written as True or False, which bool.Parse reads
		/// back. An 8 board gives 2 + 8·8·3 = 194 lines.
		/// </summary>
		private void mnuFileSave_Click(object sender, System.EventArgs e)
		{
			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				StreamWriter sw = null;
				
				try
				{
					sw = new StreamWriter(saveFileDialog1.FileName);
					sw.WriteLine(seconds.ToString());
					sw.WriteLine(Board.board.Length.ToString());
					
					for (int i = 0; i < Board.board.Length; i++)
					{
						for (int j = 0; j < Board.board.Length; j ++)
						{
							sw.WriteLine(Board.board[i][j].ToString());
							sw.WriteLine(Board.inverted[i][j].ToString());
							sw.WriteLine(Board.key[i][j].ToString());
						}
					}
					
					sw.Flush();
				}
				catch (Exception)
				{
					MessageBox.Show("Failed to save game", "Hitori", MessageBoxButtons.OK,
						MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				}
				finally
				{
					if (sw != null)
					{
						sw.Close();
					}
				}
			}
		}

		/// <summary>
		/// Reads the format mnuFileSave_Click writes and rebuilds the grid with the matching
		/// layout. Sides of 8 and 10 use their own sizes, and any other side uses the 12-cell
		/// metrics. Shaded cells are colored as they are created. startGame is not called, so the
		/// saved seconds carry on from the loaded value.
		/// </summary>
		private void mnuFileLoad_Click(object sender, System.EventArgs e)
		{
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				StreamReader sr = null;
				// A file that fails to load leaves the game on screen as it was.
				int oldSeconds = seconds;
				int[][] oldBoard = Board.board;
				bool[][] oldInverted = Board.inverted;
				bool[][] oldKey = Board.key;
				
				try
				{
					sr = new StreamReader(openFileDialog1.FileName);
					
					seconds = int.Parse(sr.ReadLine());

					int sz = int.Parse(sr.ReadLine());
					// A Board of the saved size is created before its static arrays are filled
					// from the file.
					b = new Board(sz);

					for (int i = 0; i < sz; i++)
					{
						for (int j = 0; j < sz; j ++)
						{
							Board.board[i][j] = int.Parse(sr.ReadLine());
							Board.inverted[i][j] = bool.Parse(sr.ReadLine());
							Board.key[i][j] = bool.Parse(sr.ReadLine());
						}
					}
					
					panelPause.Visible = false;
					gamePaused = false;
					mnuGamePause.Text = "Pause game";
					
					Cursor.Current = Cursors.WaitCursor;
					timer1.Enabled = false;
					// Shows the loaded time. timer1 stays off until the grid is rebuilt.
					displayTime();
					clearBoard();
					CellPanel.boardsize = sz;

					int borderSize;
					int itemSize;

					if (sz == 8)
					{
						CellPanel.theFont =new Font( "Tahoma",18, FontStyle.Regular);
						borderSize = 8;
						itemSize = 28;
					}
					else if (sz == 10)
					{
						CellPanel.theFont =new Font( "Tahoma",14, FontStyle.Regular);
						borderSize = 10;
						itemSize = 22;
					}
					else
					{
						CellPanel.theFont =new Font( "Tahoma",10, FontStyle.Regular);
						borderSize = 6;
						itemSize = 19;
					}
					
					for (int i = 0; i < sz; i ++)
					{
						for (int j = 0; j < sz; j++ )
						{
							CellPanel cell = new CellPanel(Board.board[i][j], i, j);
							if(Board.inverted[i][j])
							{
								cell.BackColor = CellPanel.colNumber;
								cell.inverted = true;
							}

							if (j== CellPanel.boardsize-1 && i == CellPanel.boardsize-1)
							{
								cell.Size = new System.Drawing.Size(itemSize + 1, itemSize + 1);
							}
							else if (j == CellPanel.boardsize-1)
							{
								cell.Size = new System.Drawing.Size(itemSize, itemSize + 1);
							}
							else if (i == CellPanel.boardsize - 1)
							{
								cell.Size = new System.Drawing.Size(itemSize + 1, itemSize);
							}
							else
							{
								cell.Size = new System.Drawing.Size(itemSize, itemSize);
							}
					
							cell.Location = new Point(borderSize + itemSize*i , borderSize + itemSize*j);
							Controls.Add(cell);
							cell.BringToFront();
					
						}
					}
					
					Cursor.Current = Cursors.Default;
					
					timer1.Enabled = true;
					gameRunning = true;
				}
				catch (Exception)
				{
					// Puts back the previous time and the previous Board array references.
					seconds = oldSeconds;
					Board.board = oldBoard;
					Board.inverted = oldInverted;
					Board.key = oldKey;
					MessageBox.Show("Failed to load game", "Hitori", MessageBoxButtons.OK,
						MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				}
				finally
				{
					if (sr != null)
					{
						sr.Close();
					}
				}
			}
		}

		/// <summary>
		/// Restarts the same puzzle. Every shaded mark is cleared in Board.inverted and on the
		/// cells, and the clock restarts from zero. The numbers and key are kept, and gameRunning
		/// is left as it was.
		/// </summary>
		private void mnuGameReplay_Click(object sender, System.EventArgs e)
		{
			panelPause.Visible = false;
			gamePaused = false;
			mnuGamePause.Text = "Pause game";

			timer1.Enabled = false;

			lblTime.Text = "0:00:00";

			seconds = 0;

			Application.DoEvents();



			for (int i = 0; i < Board.inverted.Length; i ++)
			{
				
				for (int j = 0; j < Board.inverted.Length; j++)
				{
					Board.inverted[i][j] = false;
				}
			}

			foreach (Control cont in Controls)
			{
				if(cont.GetType().Equals(typeof(CellPanel)))
				{
					CellPanel cell = (CellPanel)cont;
					cell.inverted = false;
					cell.BackColor = CellPanel.colBackground;
				}
			}

			timer1.Enabled = true;
		}

		private void mnuFile_Popup(object sender, System.EventArgs e)
		{
			mnuFileSave.Enabled = gameRunning;
		}

		/// <summary>
		/// Shows the key on the cells and ends the game, which disables Save and the Game items.
		/// Only the cells change: Board.inverted still holds the player's marks.
		/// </summary>
		private void mnuGameSolve_Click(object sender, System.EventArgs e)
		{
			panelPause.Visible = false;
			gamePaused = false;
			mnuGamePause.Text = "Pause game";

			
			gameRunning = false;
			timer1.Enabled = false;

			Application.DoEvents();

			foreach (Control cont in Controls)
			{
				if(cont.GetType().Equals(typeof(CellPanel)))
				{
					CellPanel cell = (CellPanel)cont;
					cell.inverted = Board.key[cell.x][cell.y];
					if (cell.inverted)
					{
						cell.BackColor = CellPanel.colNumber;
					}
					else
					{
						cell.BackColor = CellPanel.colBackground;
					}

				}
			}

		}

		private void panelPause_GotFocus(object sender, System.EventArgs e)
		{
		}


	}
}
