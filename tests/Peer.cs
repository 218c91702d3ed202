using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

// The other player, speaking the network stand-in's wire to the board in this process.
class Peer : IDisposable {
	TcpClient client;
	StreamReader reader;
	StreamWriter writer;
	Task<string> pending;

	Peer (TcpClient client) {
		this.client = client;
		reader = new StreamReader (client.GetStream ());
		writer = new StreamWriter (client.GetStream ()) { AutoFlush = true };
	}

	//the board hosts, the peer joins
	public static Peer Joining (out Scene host, bool winnerHost = false) {
		int port = FreePort ();
		Task waiting = Task.Run (() => Network.InitializeServer (1, port, false));
		Peer peer = null;
		while (peer == null) {
			try {
				peer = new Peer (new TcpClient ("localhost", port));
			} catch (SocketException) {
				Thread.Sleep (10);
			}
		}
		waiting.Wait ();
		host = Scene.Multi (0.1f, winnerHost, false);
		return peer;
	}

	//the peer hosts, the board joins
	public static Peer Hosting (out Scene joiner, bool winnerHost = false) {
		TcpListener listener = TcpListener.Create (0);
		listener.Start ();
		Network.Connect ("localhost", ((IPEndPoint)listener.LocalEndpoint).Port);
		Peer peer = new Peer (listener.AcceptTcpClient ());
		listener.Stop ();
		joiner = Scene.Multi (0.1f, winnerHost, false);
		return peer;
	}

	static int FreePort () {
		TcpListener listener = TcpListener.Create (0);
		listener.Start ();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop ();
		return port;
	}

	public void Send (string line) {
		writer.WriteLine (line);
	}

	//steps the board until it sends a line; null once it has closed the connection
	public string Next () {
		for (int frame = 0; !(pending = pending ?? reader.ReadLineAsync ()).Wait (5); frame++) {
			Assert.True (frame < 300, "nothing sent after 300 frames");
			Engine.Step (Engine.fixedStep);
		}
		string line = pending.Result;
		pending = null;
		return line;
	}

	//steps the board until it has sent that line (null: until it has closed the connection), passing over others
	public bool Sent (string expected) {
		for (string line = Next (); line != expected; line = Next ()) {
			if (line == null) {
				return false;
			}
		}
		return true;
	}

	public void Leave () {
		client.Close ();
	}

	public void Dispose () {
		Leave ();
		Network.Disconnect ();
	}
}
