using System.Collections.Generic;

/// <summary>
/// Shortest way over the grid for a track: eight directions, and between two steps the heading
/// may stay or turn by 45 degrees, as one rail piece can (Rail.IsMaskValid). Fewest steps win;
/// among them, fewest turns.
/// </summary>
public static class AStar
{
	/// <summary>
	/// Whether the step from (x, y) in the one-bit direction dir may be taken.
	/// </summary>
	public delegate bool Passable(int x, int y, int dir);

	private const int StepCost = 1024;
	private const int TurnCost = 1;
	private const int NoHeading = 8;

	private static readonly int[] DeltaX = new int[8] { 0, 1, 1, 1, 0, -1, -1, -1 };
	private static readonly int[] DeltaY = new int[8] { 1, 1, 0, -1, -1, -1, 0, 1 };

	private struct Node
	{
		public int x;
		public int y;
		public int heading;
		public int cost;
		public int parent;
	}

	/// <summary>
	/// Returns the directions of the steps from start to goal, start left out. The first step is
	/// one of firstSteps (any direction when it is null) and no step enters start again. When
	/// there is no way, the result is empty.
	/// </summary>
	public static List<int> Find(IntPoint start, IntPoint goal, Passable passable, int maxSteps, bool closestIfBlocked, UniqueList<int> firstSteps)
	{
		var nodes = new List<Node>();
		var best = new Dictionary<(int, int, int), int>();
		var open = new PriorityQueue<int, int>();
		nodes.Add(new Node { x = start.x, y = start.y, heading = NoHeading, parent = -1 });
		open.Enqueue(0, Estimate(start.x, start.y, goal));
		int reached = -1;
		while (open.Count > 0)
		{
			int index = open.Dequeue();
			Node node = nodes[index];
			if (node.heading != NoHeading && best[(node.x, node.y, node.heading)] != node.cost)
			{
				// A cheaper way to this cell and heading was found after this one was queued.
				continue;
			}
			if (node.x == goal.x && node.y == goal.y)
			{
				reached = index;
				break;
			}
			for (int h = 0; h < 8; h++)
			{
				int dir = 1 << h;
				int turn = 0;
				if (node.heading == NoHeading)
				{
					if (firstSteps != null && !firstSteps.Contains(dir))
					{
						continue;
					}
				}
				else
				{
					turn = (h - node.heading + 8) % 8;
					if (turn == 7)
					{
						turn = 1;
					}
					if (turn > 1)
					{
						continue;
					}
				}
				int x = node.x + DeltaX[h];
				int y = node.y + DeltaY[h];
				if ((x == start.x && y == start.y) || !passable(node.x, node.y, dir))
				{
					continue;
				}
				int cost = node.cost + StepCost + turn * TurnCost;
				int known;
				if (best.TryGetValue((x, y, h), out known) && known <= cost)
				{
					continue;
				}
				best[(x, y, h)] = cost;
				nodes.Add(new Node { x = x, y = y, heading = h, cost = cost, parent = index });
				open.Enqueue(nodes.Count - 1, cost + Estimate(x, y, goal));
			}
		}

		var result = new List<int>();
		if (reached == -1)
		{
			return result;
		}
		for (int i = reached; nodes[i].parent != -1; i = nodes[i].parent)
		{
			result.Add(1 << nodes[i].heading);
		}
		result.Reverse();
		return result;
	}

	/// <summary>
	/// At least one step per cell of the longer axis: a lower bound of the cost left.
	/// </summary>
	private static int Estimate(int x, int y, IntPoint goal)
	{
		int dx = x > goal.x ? x - goal.x : goal.x - x;
		int dy = y > goal.y ? y - goal.y : goal.y - y;
		return (dx > dy ? dx : dy) * StepCost;
	}
}
