using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in engine keeps one scene, so the tests take turns.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test plays the scene that the start builds, with the start's commands.
public abstract class Game {
	protected readonly playerController hero;
	protected readonly scoreScript score;
	protected readonly toPooScript list;

	protected Game () {
		Street.Build (7);
		hero = Get<playerController> ("Hero");
		score = Get<scoreScript> ("ScoreBoard");
		list = Get<toPooScript> ("ToPooList");
	}

	protected static void Play (params string[] commands) {
		foreach (string command in commands) {
			Program.Do (command);
		}
	}

	protected static T Get<T> (string name) where T : Component => GameObject.Find (name).GetComponent<T> ();
	protected static string Label (string name) => Get<Text> (name).text;
	protected static int Count (string name) => Engine.Scene.Count (o => o.name == name);
	protected static bool Shown (string name) => GameObject.Find (name) != null;
	protected bool Mark (string field) => ((GameObject)typeof (toPooScript).GetField (field).GetValue (list)).active;

	// Throws a dropping onto the target; returns the points it gave before the combo multiplied them.
	protected int Drop (string target) {
		int before = score.totalScore;
		Play ("space", "hit Poo(Clone) " + target);
		return (score.totalScore - before) / System.Math.Max (score.combo, 1);
	}

	// Shows the first crosses of the checklist, as met goals would.
	protected void Tick (int crosses) {
		foreach (FieldInfo cross in typeof (toPooScript).GetFields ().Where (f => f.Name.StartsWith ("Cross_")).Take (crosses)) {
			((GameObject)cross.GetValue (list)).active = true;
		}
		Play ("wait 0.1");
	}
}
