/*
 * Checks the rules beneath the jobs: road landings reset the combo and the Baby and Mommy chain,
 * cross counts map to unlock tiers that Restart grants, bounce goals need a bounced dropping, and
 * the round ends two seconds after the last dropping.
 */
using System.Linq;
using Xunit;

// The rules that the jobs rest on.
public class RuleTests : Game {
	[Fact]
	public void RoadBreaksTheComboAndTheBabyAndMommyChain () {
		Drop ("Baby");
		Drop ("Box");
		Play ("space", "hit Poo(Clone) Road");
		Assert.Equal (0, score.combo);
		Drop ("MommyHead");
		// Baby gives 15 at combo 1, Box 2 at combo 2, then the road resets it and MommyHead gives
		// 10: 29.
		Assert.Equal (15 + 2 * 2 + 10, score.totalScore);
		Play ("wait 0.1");
		Assert.True (Mark ("Cross_Baby") && Mark ("Cross_Mommy"));
		Assert.False (Mark ("Cross_BabyMommy"));
	}

	/// <summary>
	/// For example, 12 crosses give three unlocks, 25 droppings and one extra set of walkers, so
	/// two MommyWalkers.
	/// </summary>
	[Theory]
	[InlineData (3, 0, 10, 0, 0)]
	[InlineData (4, 1, 15, 0, 0)]
	[InlineData (8, 2, 25, 0, 0)]
	[InlineData (12, 3, 25, 1, 0)]
	[InlineData (16, 4, 25, 3, 0)]
	[InlineData (20, 5, 25, 3, 5)]
	public void CrossesUnlockTiersThatRestartGives (int crosses, int unlocks, int droppings, int extraSets, int bombs) {
		Tick (crosses);
		Assert.Equal (crosses, list.achievCount);
		Assert.Equal (unlocks, typeof (toPooScript).GetFields ().Count (f => f.Name.StartsWith ("Unlock_") && Mark (f.Name)));
		Play ("click Restart", "wait 0.6");
		Assert.Equal (droppings, hero.poopsAmount);
		Assert.Equal (bombs, hero.bombAmount);
		Assert.Equal (1 + extraSets, Count ("MommyWalker"));
		Assert.Equal (1, Count ("TaxiWalker"));
	}

	[Fact]
	public void BounceGoalsNeedABouncedDropping () {
		Drop ("Bin");
		Drop ("Box");
		Play ("wait 0.1");
		Assert.False (Mark ("Cross_BinBounce") || Mark ("Cross_BoxBounce"));
		Play ("space", "hit Poo(Clone) Bouncer", "hit Poo(Clone) Bin", "space", "hit Poo(Clone) Bouncer", "hit Poo(Clone) Box", "wait 0.1");
		Assert.True (Mark ("Cross_BinBounce") && Mark ("Cross_BoxBounce"));
	}

	[Fact]
	public void RoundEndsTwoSecondsAfterTheLastDroppingUntilRestart () {
		for (int i = 0; i < 9; i++) {
			// Ten Cans drops at combos 1 to 10 score 5 × 55 = 275; the end screen appears between
			// 1.9 and 2.1 seconds after the tenth.
			Drop ("Cans");
		}
		Play ("wait 3");
		Assert.False (Shown ("EndScreen"));
		Drop ("Cans");
		Play ("wait 1.9");
		Assert.False (Shown ("EndScreen"));
		Play ("wait 0.2");
		Assert.True (Shown ("EndScreen"));
		Assert.Equal ("275", Label ("EndScore"));
		Assert.False (Shown ("ScoreText") || Shown ("Combo"));
		Play ("click Restart");
		Assert.False (Shown ("EndScreen"));
		Assert.True (Shown ("ScoreText") && Shown ("Combo"));
	}
}
