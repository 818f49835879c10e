/*
 * Generates a puzzle into static grids shared with other classes: board holds numbers, inverted
 * the player's shaded cells and key the solution's shaded cells. generate fills a complete grid,
 * picks cells to shade, records them in key, then gives each shaded cell a duplicate number. The
 * private dupInv grid tracks picked cells so that shaded cells stay non-adjacent and unshaded
 * cells stay connected.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Security.Cryptography;

namespace Hitori
{
	/// <summary>
	/// Summary description for Board.
	/// </summary>
	public class Board
	{
		public static int[][] board;
		public static bool[][] inverted;
		public static bool[][] key;

		private bool[][] dupInv;
		private Random r;

		public Board(int size)
		{
			r = new Random((int)DateTime.Now.Ticks);
			board = new int[size][];
			inverted = new bool[size][];
			dupInv = new bool[size][];
			key = new bool[size][];
		
			for (int i = 0; i < size; i++)
			{
				board[i] = new int[size];
				inverted[i] = new bool[size];
				dupInv[i] = new bool[size];
				key[i] = new bool[size];
			}
		}

		#region generate
		/// <summary>
		/// Seeds three cells with values 0 to size minus 1, clears GameGenerator's static result
		/// and asks it for a full grid; board takes that grid only when generate reports success.
		/// Needs a size of at least 4.
		/// </summary>
		private void randomizeBoard()
		{
			int bSize = board.Length;
			board[0][0] = r.Next(0, bSize);
			board[3][3] = r.Next(0, bSize);
			board[bSize-1][bSize-1] = r.Next(0, bSize);

			GameGenerator.key = null;
			GameGenerator.keySet = false;
			GameGenerator thegen = new GameGenerator(board);
			bool solutionFound = thegen.generate();
			if (solutionFound)
			{
				for (int i = 0; i < GameGenerator.key.Length; i++)
					for (int j = 0; j < GameGenerator.key.Length; j++)
						board[i][j] = GameGenerator.key[i][j];
			}
		}
		/// <summary>
		/// Random.Next excludes its upper bound, so size 8 gets 12 to 15 shaded cells, size 10 gets
		/// 16 to 19 and other sizes 20 to 23. Candidates are recomputed after each pick, and the
		/// loop stops early when none remain.
		/// </summary>
		private void placeZeros()
		{
			int numZeros = 0;
			if (board.Length == 8)
				numZeros = r.Next(12, 16);
			else if (board.Length == 10)
				numZeros = r.Next(16, 20);
			else
				numZeros = r.Next(20, 24);

			for (int num = 0; num < numZeros; num++)
			{
				System.Collections.ArrayList res = findLegalPoints();
				if (res.Count != 0)
				{
					Point p = (Point) res[r.Next(0, res.Count)];
					board[p.X][p.Y] = 0;
					dupInv[p.X][p.Y] = true;
				}
				else
					return;
			}
		}
		/// <summary>
		/// Each zero takes a non-zero value copied, with even odds, from a random cell sharing its
		/// first index or its second index, so the shaded cell duplicates a number in its own line.
		/// </summary>
		private void addDuplicates()
		{
			for (int m = 0; m < board.Length; m++)
			{
				for (int n = 0; n < board.Length; n++)
				{
					if (board[m][n] == 0)
					{
						int nbr = 0;
						if (r.Next(0, 2) == 0)
							while (nbr == 0)
								nbr = board[r.Next(0, board.Length)][n];
						else
							while (nbr == 0)
								nbr = board[m][r.Next(0, board.Length)];
						board[m][n] = nbr;
					}
				}
			}
		}

		#region findLegalPoints support
		/// <summary>
		/// Lists unshaded cells that have no shaded orthogonal neighbour and whose shading keeps
		/// the unshaded cells connected. areaDivided leaves the cell marked, so both branches reset
		/// it.
		/// </summary>
		private System.Collections.ArrayList findLegalPoints()
		{
			int SIZE = board.Length;
			System.Collections.ArrayList list = new System.Collections.ArrayList();
			for (int i = 0; i < SIZE; i++)
			{
				for (int j = 0; j < SIZE; j++)
				{
					bool valid = true;
					if (!dupInv[i][j])
					{
						if (i - 1 >= 0)
							if (dupInv[i - 1][j])
								valid = false;
						if (j - 1 >= 0)
							if (dupInv[i][j - 1])
								valid = false;
						if (i + 1 < SIZE)
							if (dupInv[i + 1][j])
								valid = false;
						if (j + 1 < SIZE)
							if (dupInv[i][j + 1])
								valid = false;
						
						if (valid)
						{
							if (!areaDivided(i, j))
							{
								dupInv[i][j] = false;
								list.Add(new Point(i, j));
							}
							else
								dupInv[i][j] = false;
						}
					}
				}
			}
			return list;
		}
		/// <summary>
		/// With the orthogonal neighbours known to be unshaded, no shaded diagonal means the
		/// surrounding ring of cells keeps them connected, so the full search is skipped.
		/// </summary>
		private bool singlePoint(int iin, int jin)
		{
			if (iin > 0)
			{
				if (jin > 0)
					if (dupInv[iin - 1][jin - 1])
						return false;
				if (jin < dupInv.Length - 1)
					if (dupInv[iin - 1][jin + 1])
						return false;
			}
			if (iin < dupInv.Length - 1)
			{
				if (jin > 0)
					if (dupInv[iin + 1][jin - 1])
						return false;
				if (jin < dupInv.Length - 1)
					if (dupInv[iin + 1][jin + 1])
						return false;
			}
			return true;
		}
		/// <summary>
		/// Tentatively shades the cell and floods outward from its first orthogonal neighbour. It
		/// returns false once all orthogonal neighbours are reached, and true if the queue empties
		/// first.
		/// </summary>
		private bool areaDivided(int iin, int jin)
		{
			dupInv[iin][jin] = true;
			if (singlePoint(iin, jin))
				return false;

			System.Collections.ArrayList p = new System.Collections.ArrayList();
			if (iin > 0)
				p.Add(new Point(iin - 1, jin));
			if (jin > 0)
				p.Add(new Point(iin, jin - 1));
			if (iin < board.Length - 1)
				p.Add(new Point(iin + 1, jin));
			if (jin < board.Length - 1)
				p.Add(new Point(iin, jin + 1));

			Point startNode = (Point)p[0];
			System.Collections.ArrayList netx = new System.Collections.ArrayList();
			netx.Add(startNode.X);
			System.Collections.ArrayList nety = new System.Collections.ArrayList();
			nety.Add(startNode.Y);
			bool[][] grafDone = new bool[dupInv.Length][];
			for (int i = 0; i < grafDone.Length; i++)
				grafDone[i] = new bool[dupInv.Length];
			while (netx.Count > 0)
			{
				int cx = (int)netx[0];
				int cy = (int)nety[0];
				netx.RemoveAt(0);
				nety.RemoveAt(0);
				if (!grafDone[cx][cy])
				{
					grafDone[cx][cy] = true;

					bool done = true;
					for (int upp = 0; upp < p.Count; upp++)
						done = done && grafDone[((Point)p[upp]).X][((Point)p[upp]).Y];
					if (done)
						return false;

					// Each direction queues the whole unshaded run up to the next shaded cell, and
					// grafDone skips cells that were queued twice.
					for (int left = cx - 1; left >= 0; left--)
					{
						if (dupInv[left][cy]) break;
						netx.Add(left);
						nety.Add(cy);
					}
					for (int right = cx + 1; right < dupInv.Length; right++)
					{
						if (dupInv[right][cy]) break;
						netx.Add(right);
						nety.Add(cy);
					}
					for (int up = cy - 1; up >= 0; up--)
					{
						if (dupInv[cx][up]) break;
						netx.Add(cx);
						nety.Add(up);
					}
					for (int down = cy + 1; down < dupInv.Length; down++)
					{
						if (dupInv[cx][down]) break;
						netx.Add(cx);
						nety.Add(down);
					}
				}
			}
			return true;
		}
		#endregion

		#endregion
		/// <summary>
		/// key is filled before addDuplicates because that step overwrites the zeros that mark
		/// shaded cells.
		/// </summary>
		public void generate()
		{
			randomizeBoard();
			placeZeros();
			for (int x = 0; x < board.Length; x++)
				for (int y = 0; y < board.Length; y++)
					if (board[x][y] == 0)
						key[x][y] = true;
			addDuplicates();
		}
	}
}
