/*
 * Drives each game behaviour either through the base class's text commands (Play, Drop, Tick) or
 * frame by frame with Engine.Hold and Engine.Frame, then reads component fields, UI labels and
 * object counts by name. Steps inside a test build on each other, for example the combo growing
 * with each hit, so reordering commands changes the expected numbers.
 */
using System;
using UnityEngine;
using Xunit;

// One test for each job of ../shared/JOBS.md, played from the start.
public class JobTests : Game {
	[Fact]
	public void Walk () {
		// The key is only held for the single frame checked next, so Walk can be seen while d is
		// down; after the timed "d 30" command ends, Walk must read false again.
		Engine.Hold ("d");
		Engine.Frame ();
		Assert.True (hero.heroAnim.GetBool ("Walk"));
		Play ("d 30");
		Assert.False (hero.heroAnim.GetBool ("Walk"));
		float x = hero.transform.position.x;
		Assert.True (x > 1);
		// The camera trails the hero: its x lies at most 0.2 behind the hero's x and never ahead
		// of it.
		Assert.InRange (Get<Transform> ("Main Camera").position.x, x - 0.2f, x);
		Play ("a 60");
		Assert.True (hero.transform.position.x < x - 1);
	}

	[Fact]
	public void ChargeAndAim () {
		// Holding s long enough caps the charge, so size and cons both stop at 120; the
		// indicator's z is minus size over 13, so 120 gives about -9.231, and releasing with w 40
		// brings size to 100 and z to about -7.692.
		Play ("s 300");
		Assert.Equal (120, hero.poopSize);
		Assert.Equal (120, hero.poopCons);
		Assert.Equal (-120f / 13, Get<Transform> ("Indicator").position.z, 3);
		Play ("w 40");
		Assert.Equal (100, hero.poopSize);
		Assert.Equal (-100f / 13, Get<Transform> ("Indicator").position.z, 3);
	}

	[Fact]
	public void Throw () {
		Play ("s 100", "space");
		Assert.True (Get<AudioSource> ("Fart").isPlaying);
		Assert.True (hero.heroAnim.GetBool ("Shoot"));
		Transform poo = Get<Transform> ("Poo(Clone)");
		// Vector3.ToString rounds, so positions only need to agree to the printed precision.
		Assert.Equal (Get<Transform> ("Dispenser").position.ToString (), poo.position.ToString ());
		Assert.Equal (0.15f, poo.localScale.x, 4);
		Assert.Equal (50, poo.GetComponent<Rigidbody> ().mass);
		Play ("wait 0.1");
		// One throw from the starting ten leaves 9; nine more empty the stock, and the eleventh
		// press spawns nothing, keeping ten clones.
		Assert.Equal ("9", Label ("PoopsRemaining"));
		for (int i = 0; i < 9; i++) {
			Play ("space");
		}
		Assert.Equal (0, hero.poopsAmount);
		Assert.Equal (10, Count ("Poo(Clone)"));
		Play ("space");
		Assert.Equal (10, Count ("Poo(Clone)"));
	}

	[Fact]
	public void Bomb () {
		// With no crosses f throws nothing; twenty ticked crosses plus Restart grant five bombs,
		// so one throw leaves 4.
		Play ("f");
		Assert.False (Shown ("Bomb(Clone)"));
		Tick (20);
		Play ("click Restart", "f", "wait 0.1");
		Assert.Equal ("4", Label ("BombsRemaining"));
		Assert.True (Mark ("Cross_theBomb"));
		Play ("hit Bomb(Clone) BombFloor");
		Assert.True (Get<AudioSource> ("explosionFX").isPlaying);
		Assert.Equal (100, Count ("MiniPoo(Clone)"));
		Vector3 velocity = Get<Rigidbody> ("MiniPoo(Clone)").velocity;
		// Speed is the velocity's length, which must be 15 to one decimal place.
		Assert.Equal (15, MathF.Sqrt (velocity.x * velocity.x + velocity.y * velocity.y + velocity.z * velocity.z), 1);
	}

	[Fact]
	public void FlightAndLanding () {
		// The second throw is charged with s 50; after one second the dropping has risen 6 and
		// moved 1 back in z while spinning and drifting sideways.
		Play ("space", "hit Poo(Clone) Cans", "s 50", "space");
		Transform poo = Get<Transform> ("Poo(Clone)");
		Vector3 start = poo.position;
		Play ("wait 1");
		Assert.Equal (start.y + 6, poo.position.y, 1);
		Assert.Equal (start.z - 1, poo.position.z, 1);
		Assert.NotEqual (Quaternion.identity, poo.rotation);
		Assert.NotEqual (0, poo.GetComponent<Rigidbody> ().velocity.x);
		Play ("wait 4");
		// After four more seconds it lies within 0.05 in front of the indicator's z.
		Assert.InRange (poo.position.z, Get<Transform> ("Indicator").position.z - 0.05f, Get<Transform> ("Indicator").position.z);
		Play ("hit Poo(Clone) Bouncer");
		Assert.True (poo.GetComponent<pooGenics> ().haveBounced && list.haveBounced);
		Assert.True (Get<AudioSource> ("pooSlap").isPlaying);
		float height = poo.position.y;
		Play ("wait 1");
		// After the bounce the dropping stays within half a unit of its height for a second.
		Assert.InRange (poo.position.y, height - 0.5f, height + 0.5f);
		Play ("hit Poo(Clone) Road");
		Assert.True (Get<AudioSource> ("roadSlap").isPlaying);
		// A road landing leaves a squished copy at y -2.25, removes the dropping, resets the combo
		// and clears the checklist's bounce flag.
		Assert.Equal (-2.25f, Get<Transform> ("SquishedPoo(Clone)").position.y);
		Assert.False (Shown ("Poo(Clone)"));
		Assert.Equal (0, score.combo);
		Assert.False (list.haveBounced);
	}

	[Fact]
	public void ScoreAndCombo () {
		Play ("space", "hit Poo(Clone) Cans", "space", "hit Poo(Clone) Cans", "space", "hit Poo(Clone) Cans");
		// Each Cans hit is worth 5 times the combo: 5×1 + 5×2 + 5×3 = 30, with the label showing
		// x3.
		Assert.Equal (5 + 10 + 15, score.totalScore);
		Assert.Equal ("30", Label ("ScoreText"));
		Assert.Equal ("x3", Label ("Combo"));
	}

	[Fact]
	public void HitAPerson () {
		Play ("space", "hit Poo(Clone) PunkHead");
		pedestrian punk = Get<pedestrian> ("PunkWalker");
		// A head hit is worth 10 at combo 1; half a second later the punk runs at speed 4 with its
		// dropping shown and footsteps playing.
		Assert.Equal (10, score.totalScore);
		Assert.False (Shown ("Poo(Clone)"));
		Play ("wait 0.5");
		Assert.True (punk.run && punk.anim.GetBool ("Run") && punk.myPoo.active);
		Assert.Equal (4, punk.speed);
		Assert.True (punk.footstepsFX.GetComponent<AudioSource> ().isPlaying);
		Assert.True (punk.left.transform.position.z < punk.transform.parent.position.z - 1);
		foreach (string person in new[] { "Mommy", "Taxi", "Hipster", "Umbrella", "Kid", "SoupMan" }) {
			Play ("space", "hit Poo(Clone) " + person + "Head");
		}
		Play ("wait 0.1");
		// Seven different heads give pplCount 7.
		Assert.Equal (7, list.pplCount);
		Assert.True (list.gotPunk && list.gotMommy && list.gotTaxi && list.gotHipster && list.gotUmbrella && list.gotKid && list.gotSoupMan);
	}

	[Fact]
	public void HitATarget () {
		// Drop returns points before the combo multiplier: Cans 5, the first IceCream 50 and a
		// repeat 0, leaving that dropping in the scene.
		Assert.Equal (5, Drop ("Cans"));
		Assert.Equal (50, Drop ("IceCream"));
		Play ("wait 0.1");
		Assert.True (Get<pedestrian> ("KidWalker").anim.GetBool ("Lick") && Shown ("IceCreamPoo"));
		Assert.Equal (0, Drop ("IceCream"));
		Assert.True (Shown ("Poo(Clone)"));
		Assert.Equal (5, Drop ("soup"));
		Play ("wait 0.1");
		Assert.True (Get<pedestrian> ("SoupManWalker").run && Shown ("SoupSign"));
		Assert.Equal (2, Drop ("Bin"));
		Assert.Equal (2, Drop ("Box"));
		Assert.Equal (15, Drop ("Baby"));
		// MommyHead right after Baby ticks the Baby and Mommy pair.
		Drop ("MommyHead");
		Play ("wait 0.1");
		Assert.True (list.gotCans && list.GotIcecream && list.SoupPoop && list.inTheBin && list.gotBox && list.gotBaby);
		Assert.Equal (1, list.soupCount);
		Assert.Equal (1, list.binCount);
		Assert.True (Mark ("Cross_BabyMommy"));
		// Four shockwaves exist, stretched past 1 in z, and all are gone within 3 seconds.
		Assert.Equal (4, Count ("Shockwave(Clone)"));
		Assert.True (Get<Transform> ("Shockwave(Clone)").localScale.z > 1);
		Play ("wait 3");
		Assert.Equal (0, Count ("Shockwave(Clone)"));
	}

	[Fact]
	public void PeopleWalk () {
		// Each row gives a speed range and an animation flag; null skips the flag, equal bounds
		// pin the speed and zero means standing still.
		foreach ((string person, float least, float most, string walk) in new[] {
			("Punk", 0.5f, 0.8f, null), ("Mommy", 0.5f, 0.8f, "mommyPram"), ("Umbrella", 0.5f, 0.8f, "umbrella"),
			("Biker", 1.5f, 1.8f, "Bike"), ("Taxi", 4, 4, "Bike"), ("Kid", 0, 0, "kid"), ("SoupMan", 0, 0, "soupGuy"), ("Cop", 0, 0, "Bike") }) {
			pedestrian walker = Get<pedestrian> (person + "Walker");
			Assert.InRange (walker.speed, least, most);
			Assert.True (walk == null || walker.anim.GetBool (walk));
		}
		Transform taxi = Get<Transform> ("TaxiWalker");
		Assert.InRange (taxi.localPosition.x, -11.1f, 10.1f);
		Vector3 kid = Get<Transform> ("KidWalker").position;
		float left = 0, right = 0;
		// Both extremes start at 0, so across 780 frames the taxi must pass beyond -10.9 and 10.9,
		// while the kid stays put.
		for (int frame = 0; frame < 13 * 60; frame++) {
			Engine.Frame ();
			left = Math.Min (left, taxi.position.x);
			right = Math.Max (right, taxi.position.x);
		}
		Assert.True (left < -10.9f && right > 10.9f);
		Assert.Equal (kid.ToString (), Get<Transform> ("KidWalker").position.ToString ());
		// After p and three seconds the cop stands exactly at CopMiddle.
		Play ("p", "wait 3");
		Assert.Equal (Get<Transform> ("CopMiddle").position.ToString (), Get<Transform> ("CopWalker").position.ToString ());
	}

	[Fact]
	public void CrashAndReplace () {
		// A walking punk hitting a tree is not replaced: one walker remains.
		Play ("hit PunkWalker Tree");
		Assert.Equal (1, Count ("PunkWalker"));
		Play ("space", "hit Poo(Clone) PunkHead", "wait 0.1");
		AudioSource steps = Get<AudioSource> ("PunkSteps");
		Vector3 model = Get<Transform> ("PunkModel").position;
		// Once running, a tree crash stops the steps, plays hitTree, leaves a ragdoll where the
		// model was and puts a new, walking punk back.
		Play ("hit PunkWalker Tree");
		Assert.False (steps.isPlaying);
		Assert.True (Get<AudioSource> ("hitTree").isPlaying);
		Assert.Equal (model.ToString (), Get<Transform> ("PunkRagdoll(Clone)").position.ToString ());
		Assert.Equal (1, Count ("PunkWalker"));
		Assert.False (Get<pedestrian> ("PunkWalker").run);
		// Struck by the taxi bumper, the hipster becomes a ragdoll and gets no replacement.
		Play ("hit TaxiBumper HipsterWalker");
		Assert.Equal (0, Count ("HipsterWalker"));
		Assert.Equal (1, Count ("HipsterRagdoll(Clone)"));
	}

	[Fact]
	public void Restock () {
		// r doubles six kinds of walker; the taxi, kid and soup man stay single.
		Play ("r");
		foreach (string person in new[] { "Mommy", "Hipster", "Biker", "Construction", "Punk", "Umbrella" }) {
			Assert.Equal (2, Count (person + "Walker"));
		}
		Assert.Equal (new[] { 1, 1, 1 }, new[] { Count ("TaxiWalker"), Count ("KidWalker"), Count ("SoupManWalker") });
	}

	[Fact]
	public void ChecklistAndUnlocks () {
		// Three Bin drops tick three crosses, which unlock nothing; the fourth cross, from Cans,
		// unlocks 15 poops.
		Drop ("Bin");
		Drop ("Bin");
		Drop ("Bin");
		Play ("wait 0.1");
		Assert.True (Mark ("Cross_inTheBin") && Mark ("Cross_ThreeinBin") && Mark ("Cross_3xCombo"));
		Assert.Equal (3, list.achievCount);
		Assert.False (Mark ("Unlock_15Poops"));
		Drop ("Cans");
		Play ("wait 0.1");
		Assert.Equal (4, list.achievCount);
		Assert.True (Mark ("Unlock_15Poops") && list.Allow_15Poops);
	}

	[Fact]
	public void MenuAndRounds () {
		Play ("click StartGame");
		Assert.False (Shown ("StartMenu"));
		Assert.True (Shown ("ToPooButton"));
		Play ("click Open");
		Assert.False (Shown ("ToPooButton"));
		// Open moves the list to x 0, and Close moves it to x 9999.
		Assert.Equal (0, Get<Transform> ("ToPooList").position.x);
		Play ("click Close");
		Assert.Equal (9999, Get<Transform> ("ToPooList").position.x);
		AudioSource music = Get<AudioSource> ("music");
		// Music is silent after one drop, plays at 0.2 after two and at full volume after five.
		Drop ("Cans");
		Assert.False (music.isPlaying);
		Drop ("Cans");
		Assert.Equal (0.2f, music.volume);
		Drop ("Cans");
		Drop ("Cans");
		Drop ("Cans");
		Assert.True (music.isPlaying && music.volume == 1);
		Play ("space", "hit Poo(Clone) Road", "hit PunkWalker TaxiBumper");
		Get<Rigidbody> ("Cans").velocity = new Vector3 (3, 0, 0);
		// Restart puts the pushed cans back at (-6, -2, -1), clears droppings, ragdolls and
		// walkers, refills ten droppings, zeroes score and combo and stops the music; the punk
		// returns within 0.6 seconds.
		Play ("wait 1", "click Restart");
		Assert.Equal (new Vector3 (-6, -2, -1).ToString (), Get<Transform> ("Cans").position.ToString ());
		Assert.Equal (0, Count ("SquishedPoo(Clone)") + Count ("PunkRagdoll(Clone)") + Count ("PunkWalker"));
		Assert.Equal (10, hero.poopsAmount);
		Assert.Equal (0, score.totalScore + score.combo);
		Play ("wait 0.6");
		Assert.Equal (1, Count ("PunkWalker"));
		Assert.False (music.isPlaying);
	}

	[Fact]
	public void Props () {
		Assert.True (Shown ("Canvas"));
		Assert.Same (hero.daPoo, Get<initalInstantiator> ("Instantiator").myObject);
		Assert.Equal (0, Count ("Poo(Clone)"));
		Vector3 before = Get<Transform> ("ShopSign").right;
		Play ("wait 0.5");
		Vector3 after = Get<Transform> ("ShopSign").right;
		// The dot product of the sign's right vectors before and after half a second is cos 80°,
		// so it turns 80 degrees while its letters keep facing along x.
		Assert.Equal (MathF.Cos (80 * MathF.PI / 180), before.x * after.x + before.y * after.y + before.z * after.z, 3);
		Assert.Equal (1, Get<Transform> ("ShopSignLetters").right.x, 4);
		Play ("space", "hit Poo(Clone) Road");
		Transform squished = Get<Transform> ("SquishedPoo(Clone)");
		// A squished dropping keeps z scale 0.3 for about five seconds, then shrinks and is gone
		// by about 17 seconds.
		Play ("wait 4.9");
		Assert.Equal (0.3f, squished.localScale.z);
		Play ("wait 1");
		Assert.True (squished.localScale.z < 0.3f);
		Play ("wait 11");
		Assert.Equal (0, Count ("SquishedPoo(Clone)"));
	}
}
