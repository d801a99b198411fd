// The online moves: what the other machine serializes for the views it owns (its baby, an item of the room it is
// the master of) moves their copies here; a private game, listed without its password and joined with it.
using UnityEngine;
using Xunit;

public class OnlineTests : Play
{
    [Fact]
    public void TheRemoteBabysMovesAndLookShowHere()
    {
        var remote = QuickMatchAsDad();
        var baby = PhotonServer.Instantiate(remote, "babyObj", new Vector3(5, 0.3f, 0), Quaternion.identity);
        Type("wait 0.1");
        // The position (3, 1.3, 2) and a 90 degree yaw are for the baby's root, and the last two
        // values are its child's local position and a 30 degree pitch.
        PhotonServer.Serialize(baby.GetComponent<PhotonView>(), new Vector3(3, 1.3f, 2), Quaternion.Euler(0, 90, 0),
                               new Vector3(0, 0.2f, 0), Quaternion.Euler(30, 0, 0));
        Type("wait 2");
        // With precision 1 the distance must round to 0.0, that is under 0.05. With precision 0
        // each angle below must round to 0, that is under half a degree.
        Assert.Equal(0, Vector3.Distance(new Vector3(3, 1.3f, 2), baby.transform.position), 1);
        Assert.Equal(0, Quaternion.Angle(Quaternion.Euler(0, 90, 0), baby.transform.rotation), 0);
        Assert.Equal(0, Quaternion.Angle(Quaternion.Euler(30, 0, 0), baby.transform.GetChild(0).localRotation), 0);
        Assert.Empty(errors);
    }

    [Fact]
    public void AnItemOfTheRoomOfARemoteMasterMovesAsItSends()
    {
        // The room exists before the local player goes online, so the remote player is its master
        // and owns its items. The "FG_" prefix matches the Family Gathering button.
        PhotonServer.CreateRoom("FG_Bob12345678", new RoomOptions { maxPlayers = 8 }, new TypedLobby("Public", LobbyType.Default));
        Type("click Online", "click FamilyGathering", "wait 5");
        var fork = ((Fork)Object.FindObjectsOfType(typeof(Fork))[0]).transform;
        // Zero vectors fill the child parts, since only the fork's own pose is checked.
        PhotonServer.Serialize(fork.GetComponent<PhotonView>(), new Vector3(0, 1.6f, -3), Quaternion.Euler(0, 45, 0), Vector3.zero, Vector3.zero);
        Type("wait 2");
        Assert.Equal(0, Vector3.Distance(new Vector3(0, 1.6f, -3), fork.position), 1);
        Assert.Equal(0, Quaternion.Angle(Quaternion.Euler(0, 45, 0), fork.rotation), 0);
        Assert.Empty(errors);
    }

    [Fact]
    public void APrivateGameIsListedWithoutItsPasswordAndTheJoinerTypingItMeetsTheHost()
    {
        var pnm = Find<PhotonNetworkManager>("NetworkManager");
        (pnm.joinGameButton, pnm.searchInput) = (new GameObject("JoinPrivate"), "");
        Type("click Online");
        pnm.ChangeLobby("Private");
        Type("wait 0.5");
        (pnm.gameName, pnm.privatePass, pnm.curGameMode) = ("Alice", "hush", 1);
        pnm.CreatePrivateFamilyGatheringGame();
        Type("wait 1");
        PhotonServer.AddPlayer();
        // The host adds a second player and then leaves, so the room list is seen from outside.
        // The password must not appear in any listed name, and the listed name is "FG_Alice".
        pnm.DisconnectGame();
        Type("wait 0.5");
        Assert.DoesNotContain(PhotonNetwork.GetRoomList(), r => r.name.Contains("hush"));
        Assert.Equal("FG_Alice", Find<UnityEngine.UI.Text>("GameName").text);

        Type("click JoinButton");
        // The password is set after the row is clicked and before JoinPrivateServer. A count of 2
        // means the joiner met the player already in the room.
        pnm.privateJoinPass = "hush";
        pnm.JoinPrivateServer();
        Type("wait 0.5");
        Assert.Equal(2, PhotonNetwork.room.playerCount);
        Assert.Empty(errors);
    }
}
