using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The game's own helper classes (BSpline, AStar, Tweener, Dir) through the jobs that rest on
/// them, in the plain level_1_2.
/// </summary>
public class ClassesTests
{
	/// <summary>Begins the level and sends off the first train that waits in a depot.</summary>
	private static (Play, Train) FirstTrain()
	{
		var play = Play.Scene("level_1_2");
		play.Type("wait 1", "click BeginButton");
		for (var i = 0; i < 60 && !The.Game.Departators.Any(d => d.TrainWaiting); i++)
			play.Type("wait 1");
		var waiting = The.Game.Departators.FindIndex(d => d.TrainWaiting);
		play.Type("click CityButton " + (waiting + 1));
		return (play, The.Game.Trains.Single());
	}

	[Fact]
	public void TrainRunsAlongItsRailsIntoTheNextCell()
	{
		var (play, train) = FirstTrain();
		var start = The.Game.World.GetCellAtPoint(train.transform.position);
		var x = train.transform.position.x;
		var reached = false;
		for (var i = 0; i < 200 && !train.Crashed; i++)
		{
			play.Player.Frames(1);
			Assert.Equal(x, train.transform.position.x, 3);
			Assert.Equal(LevelScene.RailsHeight, train.transform.position.y, 0);
			reached |= The.Game.World.GetCellAtPoint(train.transform.position) == start.GetSibling(train.Dir);
		}
		Assert.True(reached);
		// With no rail past the depot's track the train runs off its end and crashes.
		Assert.True(train.Crashed);
	}

	[Fact]
	public void PaintedPathGoesAroundAnObstacleWithRailTurnsOnly()
	{
		var play = Play.Scene("level_1_2");
		play.Type("wait 1", "click BeginButton", "wait 1", "click BuildButton");
		var world = The.Game.World;
		world.GetCell(6, 8).buildRestricted = true;
		play.Type("cell 6 5", "press", "cell 6 10");
		var path = The.Game.Painter.PathCells;
		Assert.Equal(world.GetCell(6, 10), path.Last());
		Assert.DoesNotContain(world.GetCell(6, 8), path);
		for (var i = 1; i < path.Count; i++)
			Assert.True(System.Math.Abs(path[i].X - path[i - 1].X) <= 1 && System.Math.Abs(path[i].Y - path[i - 1].Y) <= 1);

		play.Type("lift", "wait 5");
		Assert.All(path, c => Assert.True(c.RailPair.Mask != 0 && Rail.IsMaskValid(c.RailPair.Mask)));
	}

	[Fact]
	public void CrashTintHoldsWhileTheGameIsPaused()
	{
		var (play, train) = FirstTrain();
		for (var i = 0; i < 300 && !train.Crashed; i++)
			play.Player.Frames(1);
		play.Type("click PauseButton", "wait 3");
		Assert.True(train.gameObject.activeSelf);
		var tint = train.GetComponent<Renderer>().material.color;

		play.Type("wait 3");
		Assert.Equal(tint, train.GetComponent<Renderer>().material.color);
		Assert.True(train.gameObject.activeSelf);

		play.Type("click ResumeButton", "wait 3");
		Assert.False(train.gameObject.activeSelf);
		Assert.Empty(The.Game.Trains);
	}

	[Fact]
	public void DialogTweenEndsOnItsLastStep()
	{
		var play = Play.Scene("level_1_2");
		play.Type("wait 1");
		var dialog = Object.FindObjectsOfType<ObjectivesDialog>().Single();
		play.Type("click BeginButton");
		Assert.True(The.Game.Paused);
		play.Type("wait 1");
		// Unpausing and removing the dialog happen only on the tween's last step.
		Assert.False(The.Game.Paused);
		Assert.False(dialog);
	}

	[Fact]
	public void DirectionsTurnAndLeadToNeighbours()
	{
		Play.Scene("level_1_2");
		var cell = The.Game.World.GetCell(10, 10);
		foreach (var dir in Dir.All)
		{
			var sibling = cell.GetSibling(dir);
			Assert.Equal(dir, cell.DirectionToCell(sibling));
			Assert.Equal(dir, Dir.FromDelta(sibling.X - cell.X, sibling.Y - cell.Y));
			Assert.Same(cell, sibling.GetSibling(Dir.GetOpposite(dir)));
			Assert.Equal(dir, Dir.RotateLeft(Dir.RotateRight(dir, 3), 3));
		}
		Assert.Equal(10, cell.GetSibling(Dir.Up).X);
		Assert.Equal(11, cell.GetSibling(Dir.Up).Y);
		Assert.Equal(Dir.Down | Dir.UpLeft, Dir.GetOpposite(Dir.Up | Dir.DownRight));
		// A North depot's track leaves upward: its start path leads to the cell above.
		var depot = Object.FindObjectsOfType<Depot>().First(d => d.GetComponent<CellAligned>().direction == CellAligned.FacadeDirection.North);
		Assert.Equal(Dir.Up, depot.StartPath.Cell.DirectionToCell(depot.StartPath.NextCell));
	}
}
