/*
 * Checks MainSingleton's rules without playing a scene: gold times per world and level, which
 * removed element loses, and how level results in PlayerPrefs roll up into world results and medal
 * flags. Each test calls Fresh first.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules that the level jobs rest on, through MainSingleton's own calls.
public class RulesTests : Play {
	[Fact]
	public void GoldTimePerWorldAndLevel() {
		Fresh();
		MainSingleton state = MainSingleton.GetSingleton();
		// Rows are world, level and seconds; for example world 1 with level 0 gives 5, while world
		// 2 with level 0 and world 0 give 0.3.
		float[,] expected = { { 1, 2, 7 }, { 1, 0, 5 }, { 2, 3, 20 }, { 2, 0, 0.3f }, { 4, 9, 24 }, { 0, 1, 0.3f } };
		for (int i = 0; i < expected.GetLength(0); i++) {
			state.SetCurrentWorld((int)expected[i, 0]);
			state.SetCurrentLevel((int)expected[i, 1]);
			Assert.Equal(expected[i, 2], state.GetTimeToComplete());
		}
	}

	[Fact]
	public void OnlyARemovedGoodElementLosesAndALossBlocksTheWin() {
		Fresh();
		MainSingleton state = MainSingleton.GetSingleton();
		// Removing index 1 loses, unlike 0 and 2; a loss blocks HasWin, and ReInit clears it.
		state.RemoveGameElement(0);
		state.RemoveGameElement(2);
		Assert.False(state.HasLose());
		state.RemoveGameElement(1);
		Assert.True(state.HasLose());
		Assert.False(state.HasWin(null));
		state.ReInit();
		Assert.False(state.HasLose());
	}

	[Fact]
	public void WorldStatesAndMedalsFollowTheLevels() {
		Fresh();
		// A world is 2 when all its levels are 2, 1 with one level at 1, 0 with one at 0, and 3
		// for world 3, whose level 5 is 3.
		for (int level = 1; level <= 9; level++) {
			PlayerPrefs.SetInt("IsLevelAchieved1_" + level, 2);
			PlayerPrefs.SetInt("IsLevelAchieved2_" + level, level == 5 ? 1 : 2);
			PlayerPrefs.SetInt("IsLevelAchieved3_" + level, level == 5 ? 3 : 1);
			PlayerPrefs.SetInt("IsLevelAchieved4_" + level, level == 5 ? 0 : 2);
		}
		MainSingleton.GetSingleton().UpdateWorldMedals();
		Assert.Equal(new[] { 2, 1, 3, 0 }, new[] { 1, 2, 3, 4 }.Select(w => PlayerPrefs.GetInt("IsWorldAchieved" + w)));
		Assert.Equal(new[] { 1, 0, 1, 0, 0 }, new[] { "world1_gold", "world2_gold", "world2_silver", "world3_silver", "silver_king" }.Select(PlayerPrefs.GetInt));

		// All of worlds 3 and 4 at 1 or better sets silver_king but not gold_king, which needs
		// every level at 2.
		PlayerPrefs.SetInt("IsLevelAchieved3_5", 1);
		PlayerPrefs.SetInt("IsLevelAchieved4_5", 2);
		MainSingleton.GetSingleton().UpdateWorldMedals();
		Assert.Equal(1, PlayerPrefs.GetInt("silver_king"));
		Assert.Equal(0, PlayerPrefs.GetInt("gold_king"));

		for (int level = 1; level <= 9; level++) {
			PlayerPrefs.SetInt("IsLevelAchieved2_" + level, 2);
			PlayerPrefs.SetInt("IsLevelAchieved3_" + level, 2);
		}
		MainSingleton.GetSingleton().UpdateWorldMedals();
		Assert.Equal(1, PlayerPrefs.GetInt("gold_king"));
	}
}
