// Stand-in for the Unity engine's legacy networking (Network, MasterServer), with no sockets and
// no address: the master server's list of hosted games is a plain file beside the PlayerPrefs
// file, so a second start on this machine sees the game that the first one hosts. Not Unity's code.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum MasterServerEvent { RegistrationSucceeded }

	public class HostData
	{
		public string gameType, gameName, comment;
	}

	public static class Network
	{
		public static bool isServer { get; private set; }
		public static bool isClient { get; private set; }

		internal static void Reset() { isServer = isClient = false; MasterServer.hosts = new HostData[0]; }

		public static bool HavePublicAddress() => false;

		public static void InitializeServer(int connections, int listenPort, bool useNat)
		{
			isServer = true;
			Engine.Broadcast("OnServerInitialized");
		}

		public static void Connect(HostData host)
		{
			isClient = true;
			System.Console.WriteLine("Connected to " + host.gameName + " as a client");
			Engine.Broadcast("OnConnectedToServer");
		}
	}

	public static class MasterServer
	{
		internal static HostData[] hosts = new HostData[0];
		static string File => Path.Combine(Engine.dataFolder, "hosts.txt");

		public static void RegisterHost(string gameTypeName, string gameName, string comment)
		{
			Directory.CreateDirectory(Engine.dataFolder);
			System.IO.File.AppendAllLines(File, new[] { gameTypeName + "\t" + gameName + "\t" + comment });
			Engine.Broadcast("OnMasterServerEvent", MasterServerEvent.RegistrationSucceeded);
		}

		public static void RequestHostList(string gameTypeName)
		{
			List<HostData> list = new List<HostData>();
			if (System.IO.File.Exists(File))
				foreach (string line in System.IO.File.ReadAllLines(File))
				{
					string[] f = line.Split('\t');
					if (f.Length == 3 && f[0] == gameTypeName) list.Add(new HostData { gameType = f[0], gameName = f[1], comment = f[2] });
				}
			hosts = list.ToArray();
		}

		public static HostData[] PollHostList() => hosts;
	}
}
