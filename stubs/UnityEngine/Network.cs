// Stand-in for Unity's Network, not Unity: one TCP connection between two processes, the host and the peer that joined.
// An RPC is a line: the method's name, then each argument behind i (an int) or s (a string), split by tabs.
// What arrives runs on the frame loop's thread, in the order sent. Once the connection is gone, sending does nothing.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace UnityEngine {
	public static class Network {
		public static bool isClient;
		static TcpClient peer;
		static StreamWriter writer;
		static ConcurrentQueue<string> received = new ConcurrentQueue<string> ();

		// waits for the other player to join
		public static void InitializeServer (int connections, int listenPort, bool useNat) {
			TcpListener listener = TcpListener.Create (listenPort);
			listener.Start ();
			Open (listener.AcceptTcpClient (), false);
			listener.Stop ();
		}

		public static void Connect (string IP, int remotePort) {
			Open (new TcpClient (IP, remotePort), true);
		}

		public static void Disconnect () {
			if (peer != null) {
				peer.Close ();
			}
			peer = null;
			writer = null;
			isClient = false;
		}

		static void Open (TcpClient client, bool joined) {
			ConcurrentQueue<string> lines = received = new ConcurrentQueue<string> ();
			StreamReader reader = new StreamReader (client.GetStream ());
			peer = client;
			writer = new StreamWriter (client.GetStream ()) { AutoFlush = true };
			isClient = joined;
			new Thread (() => {
				try {
					for (string line = reader.ReadLine (); line != null; line = reader.ReadLine ()) {
						lines.Enqueue (line);
					}
				} catch (Exception) {
					// closed on this side
				}
			}) { IsBackground = true }.Start ();
		}

		internal static void Send (string name, object[] args) {
			string line = name;
			foreach (object arg in args ?? new object[0]) {
				line += "\t" + (arg is int ? "i" : "s") + arg;
			}
			try {
				writer?.WriteLine (line);
			} catch (Exception) {
				// the other side has gone
			}
		}

		internal static void Dispatch () {
			string line;
			while (received.TryDequeue (out line)) {
				string[] parts = line.Split ('\t');
				object[] args = new object[parts.Length - 1];
				for (int i = 1; i < parts.Length; i++) {
					string value = parts[i].Substring (1);
					args[i - 1] = parts[i][0] == 'i' ? (object)int.Parse (value) : value;
				}
				foreach (GameObject obj in Engine.scene.ToArray ()) {
					obj.GetComponent<NetworkView> ()?.Receive (parts[0], args);
				}
			}
		}
	}
}
