// The legacy master-server matchmaking (NetworkManager, added on the "NetworkManager" object with a list of its
// own built from the Photon list's GameJoiner row): a hosted game listed under its name, a row joining another
// machine's game, and a hosted quick match seeing another machine join.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LegacyNetworkTests : Play
{
    readonly NetworkManager legacy;

    /// <summary>
    /// The legacy manager takes the Photon manager's prefabs, spawn points, menu, state controller,
    /// spawner and joiner row, so both spawn alike.
    /// </summary>
    public LegacyNetworkTests()
    {
        var pnm = Find<PhotonNetworkManager>("NetworkManager");
        legacy = pnm.gameObject.AddComponent<NetworkManager>();
        legacy.dadObj = (GameObject)Resources.Load("dadObj");
        legacy.babyObj = (GameObject)Resources.Load("babyObj");
        (legacy.dadSpawnPos, legacy.babySpawnPos) = (pnm.dadSpawnPos, pnm.babySpawnPos);
        (legacy.MenuObj, legacy.gameStateController, legacy.itemSpawner) = (pnm.menuObj, pnm.gameStateController, pnm.itemSpawner);
        legacy.gameJoiner = pnm.gameJoiner;
        // The legacy list gets an object of its own with a Text for the active games.
        legacy.listObj = new GameObject("LegacyList", typeof(RectTransform));
        legacy.activeGamesText = legacy.listObj.AddComponent<Text>();
    }

    static bool InMenu3 => Find<MenuController>("Menu").menus[3].activeSelf;

    [Fact]
    public void AGameHostedUnderANameIsListedUnderThatName()
    {
        legacy.ChangeName("AliceHouse");
        legacy.CreateGame();
        // The coroutine is started by name; the 0.6 seconds let it fill the list.
        legacy.StartCoroutine("RefreshList");
        Type("wait 0.6");
        Assert.Equal("AliceHouse", Find<Text>("GameName").text);
        Assert.Empty(errors);
    }

    [Fact]
    public void ClickingARowJoinsThatGameAndSpawnsTheBaby()
    {
        // The game is hosted under the legacy manager's own game type, so its list shows it.
        LegacyServer.Host(legacy.typeMName, "BobHouse12345678");
        legacy.StartCoroutine("RefreshList");
        Type("wait 0.6", "click JoinButton");
        // Clicking the row shows menu 3 at once, before the game has spawned anything.
        Assert.True(InMenu3);
        Type("wait 3");
        Assert.NotNull(GameObject.Find("BabyCam"));
        Assert.Contains("[Clock] 12:00", screen.ToString());
        Assert.Empty(errors);
    }

    [Fact]
    public void AHostedQuickMatchSeesAnotherMachineJoinAndSpawnsTheDad()
    {
        legacy.StartCoroutine("StartMatchServer");
        Type("wait 1");
        LegacyServer.Connect();
        Type("wait 0.1");
        Assert.True(InMenu3);
        Type("wait 5");
        Assert.NotNull(GameObject.Find("DadCam"));
        Assert.Contains("[Clock] 12:00", screen.ToString());
        // Exactly one connection: the other machine that joined.
        Assert.Single(Network.connections);
        // The house's item spawner spawns through Photon, which a legacy game is not in.
        Assert.Equal(new[] { "Failed to Instantiate prefab: Key. Client should be in a room." }, errors);
    }
}
