/*
 * Hosts a networked game in one menu session, then starts again and checks that refreshing lists
 * the host's game name and that pressing it joins as a client.
 */
using UnityEngine;
using Xunit;

public class VersusTests : GameTest
{
	[Fact]
	public void HostedGameIsListedAndJoinedByASecondStart()
	{
		Start();
		Run("press Refresh", "wait 0.1");
		// Before any game is hosted, the refresh finds no game.
		Assert.Equal("No game", Text("HostButtonLabel"));
		Run("press HostGame", "wait 0.1");
		Assert.Contains("Server initialized and ready", Log.ToString());
		Assert.Contains("Registered Server", Log.ToString());
		Assert.True(Network.isServer);

		Start();
		Run("press Refresh", "wait 0.1");
		Assert.Equal(MasterServer.PollHostList()[0].gameName, Text("HostButtonLabel"));
		Assert.False(Network.isClient);
		Run("press HostButton", "wait 0.1");
		Assert.True(Network.isClient);
	}
}
