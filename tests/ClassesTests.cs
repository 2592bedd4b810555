using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The game's own helper classes (BSpline, Tweener, Dir) through the jobs that rest on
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
