/*
 * Drives versus networking from static flags other scripts set: each frame Update starts a server
 * and registers it with the master server, or requests the host list, then clears that flag so the
 * action runs once. The first non-empty host poll is stored, and while unconnected the first
 * host's name fills the host button and hostButt connects to it.
 */
using UnityEngine;

public class NetWorkManager : MonoBehaviour {

	public GameObject playerPrefab;
	public Transform spawnPoint1;
	public Transform spawnPoint2;
	public GameObject HostButton;
    public UILabel HostButtonText;
	
	public static bool startServer;
	public static bool refreshHost;
    public static bool hostButt;
	
	public string gameName = "LevitonVS";
	private bool refreshing;
	private HostData[] hostData;
	
	void Start ()
	{
		
	}
	
	
	void Update ()
	{
		if (startServer)
		{
            Debug.Log("Server Started");
			StartServer();
			startServer = false;
		}
		
		if (refreshHost)
		{
            Debug.Log("Refreshing");
			refreshHostList();
			refreshHost = false;
		}
		
		if (refreshing && MasterServer.PollHostList().Length > 0)
		{
			refreshing = false;
			Debug.Log(MasterServer.PollHostList().Length);
			hostData = MasterServer.PollHostList();
		}
		
		if (!Network.isClient && !Network.isServer && hostData != null)
		{
            HostButtonText.text = hostData[0].gameName;
            Debug.Log(hostData[0].gameName);
			if (hostButt)
			{
				Network.Connect(hostData[0]);
				hostButt = false;
			}
		}
	}
	
	private void StartServer ()
	{
		// Allows two connections on port 25000 and uses NAT when no public address is found.
		Network.InitializeServer(2,25000,!Network.HavePublicAddress());
		MasterServer.RegisterHost(gameName, "Leviton Racers", "versus mode");
	}
	
	void OnServerInitialized ()
	{
		Debug.Log("Server initialized and ready");
	}
	
	void OnConnectedToServer()
	{
	}
	
	void OnMasterServerEvent(MasterServerEvent mse)
	{
		if (mse == MasterServerEvent.RegistrationSucceeded)
		{
			Debug.Log("Registered Server");
		}
	}
	
	private void refreshHostList()
	{
		MasterServer.RequestHostList(gameName);
		refreshing = true;
	}
}
