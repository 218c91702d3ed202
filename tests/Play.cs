using System;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Steps the example's scenes in game time, without sleeping, and reads and sets the counts on the board.
static class Play {
	public static void Run (float seconds) {
		for (float time = 0; time < seconds; time += Engine.fixedStep) {
			Engine.Step (Engine.fixedStep);
		}
	}

	//steps until done, giving what comes over the network a moment to arrive
	public static void Until (Func<bool> done) {
		for (int frame = 0; !done (); frame++) {
			Assert.True (frame < 1000, "not done after 1000 frames");
			Thread.Sleep (1);
			Engine.Step (Engine.fixedStep);
		}
	}

	//houses 0-13, then heads 0 and 1
	public static int[] Counts (Scene scene) {
		return scene.houses.Concat (scene.heads).Select (holder => int.Parse (Scene.Count (holder))).ToArray ();
	}

	public static void Arrange (Scene scene, params int[] counts) {
		GameObject[] holders = scene.houses.Concat (scene.heads).ToArray ();
		for (int i = 0; i < counts.Length; i++) {
			holders[i].GetComponentInChildren<Pebbles> ().setPebbles (counts[i] + "");
		}
	}

	//as the other player's board holds the same counts
	public static int[] Mirror (int[] counts) {
		return counts.Skip (7).Take (7).Concat (counts.Take (7)).Concat (new[] { counts[15], counts[14] }).ToArray ();
	}
}
