using System.Linq;
using Xunit;

/// <summary>The start: the host builds a scene and runs it with typed input.</summary>
public class StartTests
{
	[Fact]
	public void LevelBeginsAndTheFirstTrainIsScheduled()
	{
		var play = Play.Scene("level_1_1");
		play.Type("wait 1");
		Assert.Contains("LevelName: Lake", play.Screen());
		Assert.True(The.Game.Paused);

		play.Type("click BeginButton", "wait 40");
		Assert.False(The.Game.Paused);
		Assert.Equal(3, The.Game.Departators.Count);
		Assert.Contains(The.Game.Departators, d => d.TrainWaiting);
	}
}
