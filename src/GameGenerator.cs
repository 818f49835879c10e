using System;

namespace Hitori
{
	/// <summary>
	/// Completes an n by n board, 0 meaning an empty cell, to a grid in which every row and every
	/// column holds each of the numbers 1 to n once, keeping every nonzero given.
	/// </summary>
	public class GameGenerator
	{
		/// <summary>
		/// The last completed grid, indexed like the given board. keySet tells that it is there.
		/// </summary>
		public static int[][] key;
		public static bool keySet;

		private int[][] grid;
		private Random r = new Random();
		private int steps;

		public GameGenerator(int[][] board)
		{
			grid = new int[board.Length][];
			for (int i = 0; i < board.Length; i++)
				grid[i] = (int[])board[i].Clone();
		}

		/// <summary>
		/// Returns false when no completion exists. A random search can lose itself, so each try
		/// gets a budget of steps and starts again when it runs out; the last try has no budget,
		/// so false is only answered after a full search.
		/// </summary>
		public bool generate()
		{
			int size = grid.Length;
			for (int i = 0; i < size; i++)
				for (int j = 0; j < size; j++)
				{
					int v = grid[i][j];
					if (v == 0)
						continue;
					grid[i][j] = 0;
					if (v < 0 || v > size || !allowed(grid, i, j, v))
						return false;
					grid[i][j] = v;
				}

			for (int attempt = 0; attempt <= 50; attempt++)
			{
				int[][] work = new int[size][];
				for (int i = 0; i < size; i++)
					work[i] = (int[])grid[i].Clone();
				steps = attempt < 50 ? 20000 : -1;
				if (fill(work))
				{
					key = work;
					keySet = true;
					return true;
				}
				if (steps != 0)
					return false;
			}
			return false;
		}

		private bool allowed(int[][] work, int x, int y, int v)
		{
			for (int k = 0; k < work.Length; k++)
				if (work[x][k] == v || work[k][y] == v)
					return false;
			return true;
		}

		/// <summary>
		/// Fills the empty cell with the fewest possible numbers first, trying them in random
		/// order. Returns false when a cell has none left or the budget in steps has run out.
		/// </summary>
		private bool fill(int[][] work)
		{
			if (steps == 0)
				return false;
			steps--;

			int size = work.Length;
			int bestX = -1, bestY = -1;
			int[] best = null;
			int bestCount = size + 1;
			int[] cand = new int[size];
			for (int i = 0; i < size; i++)
				for (int j = 0; j < size; j++)
				{
					if (work[i][j] != 0)
						continue;
					int count = 0;
					for (int v = 1; v <= size; v++)
						if (allowed(work, i, j, v))
							cand[count++] = v;
					if (count < bestCount)
					{
						bestCount = count;
						bestX = i;
						bestY = j;
						best = (int[])cand.Clone();
						if (count == 0)
							return false;
					}
				}
			if (bestX < 0)
				return true;

			for (int n = bestCount; n > 0; n--)
			{
				int pick = r.Next(0, n);
				int v = best[pick];
				best[pick] = best[n - 1];
				work[bestX][bestY] = v;
				if (fill(work))
					return true;
				if (steps == 0)
					break;
			}
			work[bestX][bestY] = 0;
			return false;
		}
	}
}
