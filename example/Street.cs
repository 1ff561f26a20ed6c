// The start's scene: the street, built in code as Unity would load it, every script on an object with
// its public fields set as an inspector would set them. Names that no script looks up are this file's own.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Build empties the engine, seeds its random numbers and makes the objects in the order their
/// references need: the shockwave prefab before any Target, the squished dropping before the
/// droppings that name it, and every spawner prefab before ReplenishAll. Engine.Prefab keeps an
/// object and its children out of the scene while scripts hold it in fields to copy. Child places
/// an object relative to its parent, Solid adds a collider, Target a shockwave, and Dropping and
/// Person build whole prefab trees on these.
/// </summary>
public static class Street {
	/// <summary>
	/// Shared by Build and Target: every Target copies it into its shockwave, so it must be set
	/// before the first Target call, or that target gets null or the previous build's prefab.
	/// </summary>
	static GameObject shockwavePrefab;

	// Builds the scene and plays its first frame, so every script has started.
	public static void Build (int seed) {
		// Engine keeps one scene list for the whole process, so a second Build starts from an
		// empty scene, frame 0 and no keys held.
		Engine.Clear ();
		UnityEngine.Random.InitState (seed);
		GameObject general = new GameObject ("General");
		// Until a script sets the canvas active, Find misses it and all its children, so Screen
		// shows each label as - and no start menu.
		GameObject canvas = new GameObject ("Canvas") { active = false };
		general.AddComponent<generalStuff> ().canvas = canvas;
		new GameObject ("ScoreBoard").AddComponent<scoreScript> ();
		foreach (string label in new[] { "ScoreText", "Combo", "PoopsRemaining", "BombsRemaining" }) {
			Child (canvas, label).AddComponent<Text> ();
		}
		Child (canvas, "StartMenu");
		menuController menu = canvas.AddComponent<menuController> ();
		menu.topooButton = Child (canvas, "ToPooButton");
		menu.endScreen = Child (canvas, "EndScreen");
		Child (menu.endScreen, "EndScore").AddComponent<Text> ();

		GameObject list = new GameObject ("ToPooList");
		toPooScript checklist = list.AddComponent<toPooScript> ();
		// Every public toPooScript field named Cross_ or Unlock_ gets a child of the list with
		// that same name, and only the Cross_ ones are tagged Achievs; Program.Screen reports
		// these names.
		foreach (FieldInfo mark in typeof (toPooScript).GetFields ()) {
			if (mark.Name.StartsWith ("Cross_") || mark.Name.StartsWith ("Unlock_")) {
				GameObject shown = Child (list, mark.Name);
				shown.tag = mark.Name.StartsWith ("Cross_") ? "Achievs" : shown.tag;
				mark.SetValue (checklist, shown);
			}
		}
		foreach (string sound in new[] { "music", "hitTree", "pooSlap", "roadSlap", "explosionFX", "unlockedFX" }) {
			new GameObject (sound).AddComponent<AudioSource> ();
		}

		shockwavePrefab = Engine.Prefab (new GameObject ("Shockwave"));
		shockwavePrefab.AddComponent<expand> ();
		// The squished prefab comes first since each dropping names it, and the mini dropping
		// comes before Poo and Bomb for the same reason; null leaves a mini dropping with none of
		// its own.
		GameObject squished = Leftover ("SquishedPoo", new Vector3 (0.3f, 0.05f, 0.3f));
		GameObject mini = Dropping ("MiniPoo", squished, null);
		mini.transform.localScale = new Vector3 (0.05f, 0.05f, 0.05f);
		mini.AddComponent<miniPoos> ();
		mini.GetComponent<pooGenics> ().isMiniPoo = true;
		GameObject poo = Dropping ("Poo", squished, mini);
		GameObject bomb = Dropping ("Bomb", squished, mini);
		bomb.GetComponent<pooGenics> ().isBomb = true;

		GameObject hero = Child (null, "Hero", new Vector3 (0, 4, 2));
		playerController player = hero.AddComponent<playerController> ();
		player.rb = hero.AddComponent<Rigidbody> ();
		// The window ledge holds the hero up and its friction stops a walk: the stand-in has no collisions.
		player.rb.constraints = RigidbodyConstraints.FreezePositionY;
		// In the stub's Move, drag 5 scales velocity by 1 - 5/60, about 0.917, each frame, so a
		// speed halves in about 8 frames.
		player.rb.drag = 5;
		player.speed = 20;
		player.windSpeed = 0.5f;
		player.heroAnim = hero.AddComponent<Animator> ();
		player.poopDispenser = Child (hero, "Dispenser", new Vector3 (0, -1, 0));
		player.fartSound = Child (hero, "Fart");
		player.fartSound.AddComponent<AudioSource> ();
		player.daPoo = poo;
		player.daBomb = bomb;
		Child (hero, "Indicator").AddComponent<aimerMove> ().player = hero;
		Child (null, "Main Camera", new Vector3 (0, 5, -15)).AddComponent<cameraFollow> ().Target = hero.transform;

		Target (null, "soup", new Vector3 (0.388f, -1.35f, -0.8f)).isSoup = true;
		Target (null, "Bin", new Vector3 (-4, -1.8f, -0.5f)).isBin = true;
		Target (null, "Box", new Vector3 (4, -1.8f, -0.5f)).isBox = true;
		GameObject cans = Solid (null, "Cans", new Vector3 (-6, -2, -1));
		cans.AddComponent<cans> ();
		cans.AddComponent<Rigidbody> ();
		cans.AddComponent<resetObject> ();
		Solid (null, "Bouncer", new Vector3 (5, 0, -3)).tag = "Bouncer";
		Solid (null, "Road", new Vector3 (0, -2.5f, -4)).tag = "floor";
		// BombFloor and Tree are triggers, so a contact with either gives OnTriggerEnter on both
		// sides, while Road and Bouncer give OnCollisionEnter.
		Solid (null, "BombFloor", new Vector3 (0, -1.5f, -4), true).tag = "floor";
		Solid (null, "Tree", new Vector3 (-10, -1.35f, -3), true).tag = "colliderObjects";
		GameObject sign = Child (null, "ShopSign", new Vector3 (2, 3, 0));
		sign.AddComponent<rotate> ();
		Child (sign, "ShopSignLetters").AddComponent<antiRotation> ();
		Child (null, "Instantiator").AddComponent<initalInstantiator> ().myObject = poo;

		replenish spawner = Child (null, "AI", new Vector3 (0, -1.35f, 0)).AddComponent<replenish> ();
		// Person returns the root, and marking the root hides the whole tree, since a child's
		// inScene follows its root; the lambda runs inside Person, so the Baby target is part of
		// the prefab.
		spawner.mommyPram = Engine.Prefab (Person ("Mommy", 10, p => {
			p.isMommyPram = true;
			Target (p.gameObject, "Baby", new Vector3 (0, 0.5f, -0.8f)).isBaby = true;
		}));
		spawner.Hipster = Engine.Prefab (Person ("Hipster", 10, p => p.isPedestrian = p.isHipster = true));
		spawner.Punk = Engine.Prefab (Person ("Punk", 10, p => p.isPedestrian = p.isPunk = true));
		spawner.Umbrella = Engine.Prefab (Person ("Umbrella", 10, p => p.isUmbrellaLady = p.isUmbrella = true));
		spawner.Construction = Engine.Prefab (Person ("Construction", 10, p => p.isPedestrian = p.isConstruction = true));
		spawner.Biker = Engine.Prefab (Person ("Biker", 15, p => p.isBiker = true));
		spawner.Taxi = Engine.Prefab (Person ("Taxi", 20, p => {
			p.isTaxi = true;
			Solid (p.gameObject, "TaxiBumper", new Vector3 (0, 0, 2), true).tag = "colliderPeople";
		}));
		spawner.Kid = Engine.Prefab (Person ("Kid", 5, p => {
			p.isKid = p.stationery = true;
			GameObject cone = Child (p.gameObject, "IceCream", new Vector3 (0.3f, 1, 0));
			cone.AddComponent<SphereCollider> ();
			icecream licked = cone.AddComponent<icecream> ();
			licked.icecreamPoo = Child (cone, "IceCreamPoo", new Vector3 (0, 0.2f, 0));
			licked.kidAnim = p.anim;
		}));
		spawner.SoupMan = Engine.Prefab (Person ("SoupMan", 10, p => {
			p.isSoupGuy = p.stationery = true;
			p.mySign = Child (p.gameObject, "SoupSign", new Vector3 (0, 1, -0.3f));
			p.anim.Play ("SoupGuySit");
		}));
		// Runs once every spawner field is set but before the first frame, so no script has had
		// Start yet.
		spawner.ReplenishAll ();
		// The cop is the one person placed straight into the scene. Its root moves after CopMiddle
		// is made and carries it along: root (8, -1.35, -1) plus local (-8, 0.1, -3) puts
		// CopMiddle at (0, -1.25, -4).
		Person ("Cop", 25, p => {
			p.isCop = p.stationery = true;
			p.middle = Child (p.transform.parent.gameObject, "CopMiddle", new Vector3 (-8, 0.1f, -3));
		}).transform.position = new Vector3 (8, -1.35f, -1);
		Engine.Frame ();
	}

	/// <summary>
	/// The parent is set before the position, so at is measured from the parent; with a null parent
	/// the object is a root placed at at.
	/// </summary>
	static GameObject Child (GameObject parent, string name, Vector3 at = default) {
		GameObject child = new GameObject (name);
		child.transform.parent = parent?.transform;
		child.transform.localPosition = at;
		return child;
	}

	static GameObject Solid (GameObject parent, string name, Vector3 at, bool trigger = false) {
		GameObject solid = Child (parent, name, at);
		solid.AddComponent<Collider> ().isTrigger = trigger;
		return solid;
	}

	static shockwave Target (GameObject parent, string name, Vector3 at) {
		shockwave target = Solid (parent, name, at).AddComponent<shockwave> ();
		target.shockWave = shockwavePrefab;
		return target;
	}

	// What stays behind: a squished dropping or a ragdoll, which shrinks away and goes on Restart.
	static GameObject Leftover (string name, Vector3 scale) {
		GameObject leftover = Engine.Prefab (new GameObject (name));
		leftover.transform.localScale = scale;
		leftover.AddComponent<destroyObject> ().time = 5;
		leftover.AddComponent<deleteOnReset> ();
		return leftover;
	}

	static GameObject Dropping (string name, GameObject squished, GameObject mini) {
		GameObject dropping = Engine.Prefab (Solid (null, name, default));
		dropping.tag = "poo";
		dropping.AddComponent<Rigidbody> ();
		pooGenics flight = dropping.AddComponent<pooGenics> ();
		flight.squishedPoo = squished;
		flight.miniPoos = mini;
		return dropping;
	}

	// A person: a root holding its left and right markers and the walker, which carries its head, its
	// model with the dropping shown when hit, and its footsteps.
	static GameObject Person (string name, int value, Action<pedestrian> type) {
		GameObject root = new GameObject (name);
		root.AddComponent<deleteOnReset> ();
		GameObject walker = Solid (root, name + "Walker", new Vector3 (0, 0.1f, 0));
		pedestrian person = walker.AddComponent<pedestrian> ();
		person.left = Child (root, name + "Left", new Vector3 (-12, 0.1f, 0));
		person.right = Child (root, name + "Right", new Vector3 (12, 0.1f, 0));
		person.anim = walker.AddComponent<Animator> ();
		person.headCollider = Solid (walker, name + "Head", new Vector3 (0, 1.7f, 0));
		person.headCollider.AddComponent<headCollider> ().value = value;
		person.model = Child (walker, name + "Model");
		person.myPoo = Child (person.model, name + "Poo", new Vector3 (0, 1.9f, 0));
		person.footstepsFX = Child (walker, name + "Steps");
		person.footstepsFX.AddComponent<AudioSource> ();
		person.ragdoll = Leftover (name + "Ragdoll", new Vector3 (1, 1, 1));
		type (person);
		return root;
	}
}
