// The example: does the host's part for the game's scripts. It connects the two players, builds the scene,
// runs the frames in real time, applies each typed line at the next frame and prints the screen when it changes.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;

public class Program {
	public static int Main (string[] args) {
		string mode = args.Length > 0 ? args[0] : string.Empty;
		string speed = args.FirstOrDefault (arg => arg.StartsWith ("gameSpeed="));
		// Substring (10) drops the ten characters of "gameSpeed=", so gameSpeed=1.5 gives 1.5,
		// parsed with the invariant culture in any locale; with no such argument the speed is 0.5.
		float gameSpeed = speed == null ? 0.5f : float.Parse (speed.Substring (10), CultureInfo.InvariantCulture);
		Scene scene;
		if (mode == "single") {
			scene = Scene.Single (gameSpeed, args.Contains ("debugMode"));
		} else if (mode == "test") {
			scene = Scene.Test ();
		} else if (mode == "host" && args.Length > 1 || mode == "join" && args.Length > 2) {
			if (mode == "host") {
				Console.WriteLine ("Waiting for the other player on port " + args[1]);
				// Blocks until the other player connects.
				Network.InitializeServer (1, int.Parse (args[1]), false);
			} else {
				Network.Connect (args[1], int.Parse (args[2]));
			}
			Console.WriteLine ("Connected");
			scene = Scene.Multi (gameSpeed, args.Contains ("winnerHost"), args.Contains ("winnerClient"));
		} else {
			Console.Error.WriteLine ("usage: example single [gameSpeed=S] [debugMode] | host PORT [gameSpeed=S] [winnerHost|winnerClient] | join ADDRESS PORT [...] | test");
			return 2;
		}

		ConcurrentQueue<string> typed = new ConcurrentQueue<string> ();
		bool ended = false;
		// Reads standard input on its own thread so that a frame never waits for typing; ended
		// marks the end of input.
		new Thread (() => {
			for (string line = Console.ReadLine (); line != null; line = Console.ReadLine ()) {
				typed.Enqueue (line.Trim ());
			}
			ended = true;
		}) { IsBackground = true }.Start ();

		Stopwatch clock = Stopwatch.StartNew ();
		string shown = null;
		while (Application.requestedLevel == null) {
			// ended is read before the queue is tried, so a line queued just before input ended is
			// still applied before the loop stops.
			bool inputEnded = ended;
			string line;
			if (typed.TryDequeue (out line)) {
				scene.Apply (line);
			} else if (inputEnded) {
				break;
			}
			// Each frame gets the real seconds since the last one, at most one typed line, and
			// about 20 milliseconds of sleep afterwards.
			Engine.Step ((float)clock.Elapsed.TotalSeconds);
			clock.Restart ();
			string screen = scene.Render ();
			if (screen != shown) {
				Console.WriteLine (shown = screen);
			}
			Thread.Sleep (20);
		}
		if (Application.requestedLevel != null) {
			Console.WriteLine ("The game asks for the level " + Application.requestedLevel);
		}
		Network.Disconnect ();
		return 0;
	}
}
