/*
 * Checks that progress and truck choice read back, and how slider modes, truck ids, levels and
 * scenes map onto each other. The assembly attribute makes every test class run one at a time,
 * since all of them share static game state.
 */
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlayerDataTests
{
	[Fact]
	public void J27_PlayerDataSavesAndMapsLevelsAndTrucks()
	{
		PlayerData.SetLevel(7);
		PlayerData.SetTruckID(3);
		Assert.Equal(7, PlayerData.getLevel());
		Assert.Equal(3, PlayerData.getTruckID());

		// SetModeID(FOUR) stores truck id 4, so modes and truck ids share one numbering. Level n
		// maps to scene n + 2, and progress 7 maps back to LEVEL.FIVE.
		Assert.Equal(SLIDER_MODE.TWO, PlayerData.GetModeID(2));
		PlayerData.SetModeID(SLIDER_MODE.FOUR);
		Assert.Equal(4, PlayerData.getTruckID());

		Assert.Equal(3, PlayerData.getCurrentLevel(LEVEL.ONE));
		Assert.Equal(22, PlayerData.getCurrentLevel(LEVEL.TWENTY));
		Assert.Equal(LEVEL.FIVE, PlayerData.getLevelMode(7));
		Assert.Equal(LEVEL.TWENTY, PlayerData.getCurrentNextLevel(LEVEL.NINETEEN));
	}
}
