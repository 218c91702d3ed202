// Stand-in for Unity's frame loop, not Unity: the scene's objects, and the frames that the host steps.
// A frame: the RPCs received, Start once on each new behaviour, FixedUpdate at fixed steps of scaled time,
// Update, then the coroutines whose wait is over. Nothing runs on an object that is not active in the hierarchy.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Engine {
		public const float fixedStep = 0.02f;
		public static List<GameObject> scene = new List<GameObject> ();
		static List<Routine> routines = new List<Routine> ();
		static float fixedTime;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float resumeAt;
		}

		// a new, empty scene
		public static void Clear () {
			scene.Clear ();
			routines.Clear ();
			fixedTime = 0;
			Time.timeScale = 1;
			Application.requestedLevel = null;
		}

		public static void Step (float seconds) {
			Network.Dispatch ();
			float scaled = seconds * Time.timeScale;
			Call ("Start");
			fixedTime += scaled;
			Time.deltaTime = fixedStep;
			while (fixedTime >= fixedStep) {
				fixedTime -= fixedStep;
				Call ("FixedUpdate");
			}
			Time.time += scaled;
			Time.deltaTime = scaled;
			Call ("Update");
			foreach (Routine routine in routines.ToArray ()) {
				if (!routine.owner.gameObject.activeInHierarchy) {
					routines.Remove (routine);
				} else if (Time.time >= routine.resumeAt) {
					Resume (routine);
				}
			}
			Input.EndFrame ();
		}

		static void Call (string methodName) {
			foreach (GameObject obj in scene.ToArray ()) {
				foreach (Component component in obj.components.ToArray ()) {
					MonoBehaviour behaviour = component as MonoBehaviour;
					//Start only on a behaviour not started yet, the rest only on one started
					if (behaviour == null || !obj.activeInHierarchy || behaviour.started == (methodName == "Start")) {
						continue;
					}
					behaviour.started = true;
					behaviour.Call (methodName, null);
				}
			}
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator steps) {
			Routine routine = new Routine { owner = owner, steps = steps };
			routines.Add (routine);
			Resume (routine);
		}

		static void Resume (Routine routine) {
			if (!routine.steps.MoveNext ()) {
				routines.Remove (routine);
				return;
			}
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
		}
	}
}
