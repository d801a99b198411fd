// The jobs of the mended messages: the online round's end (at four, and with all must die), the Hungry Games round
// (a player back in the room spawns, the round ends with the last baby though some have left), the spawned dad's own
// crouch (his pause menu is in PlayerTests), the microwave, the turret and the multi-display option; and the oven
// lock, whose cabinet closes before it locks.
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

public class MendsTests : Play
{
    [Fact]
    public void OnlineAtFourTheRoundEndsWithBothPlayersOffAndTheDadsWinCamera()
    {
        // The returned player is the remote one and owns the baby made next, while the dad is
        // found later through DadCam.
        var remote = QuickMatchAsDad();
        var baby = PhotonServer.Instantiate(remote, "babyObj", new Vector3(5, 0.3f, 0), Quaternion.identity);
        // The remote baby is handed to the GameStateController's view through its AddBaby RPC
        // before the round ends, so the checks below can expect its FirstPersonController to be
        // off as well as the dad's.
        PhotonServer.ReceiveRPC(Find<PhotonView>("GameStateController"), "AddBaby", baby);
        Type("wait 0.1");

        // MomsHome is called directly instead of waiting out the clock, and the 0.1 second wait
        // lets the end of the round run before the checks.
        Find<DigitalClock>("Clock").MomsHome();
        Type("wait 0.1");
        var dad = GameObject.Find("DadCam").transform.parent;
        Assert.False(dad.GetComponent<FirstPersonController>().enabled);
        Assert.False(baby.GetComponent<FirstPersonController>().enabled);
        // The child at index 2 of the dad's root is taken as his win camera, so this check depends
        // on the prefab's child order.
        Assert.True(dad.GetChild(2).gameObject.activeSelf);
        Assert.Contains("[Title] Daddy wins! Mommy is home.", screen.ToString());
        // errors also gathers the game's own logs, and "Dad Wins" is the only one expected.
        Assert.Equal(new[] { "Dad Wins" }, errors);
    }

    [Fact]
    public void WithAllMustDieTheFamilyGatheringRoundGoesOnWhileABabyLivesAndEndsWithTheLast()
    {
        Type("type LobbyName Alice", "click Online", "click FamilyGathering", "wait 1.5");
        var bob = PhotonServer.AddPlayer();
        // allMustDie is set after the lobby wait and before StartMatch, so the round begins with
        // it on, and Bob is added first so he is in the room when the match starts.
        Find<GameStateController>("GameStateController").allMustDie = true;
        Type("click StartMatch", "wait 2");
        PhotonServer.ReceiveRPC(Find<PhotonView>("NetworkManager"), "RematchAdd");
        Type("wait 5");
        // Bob's baby is placed at x 8, away from the local baby, and is registered through the
        // same AddBaby RPC as any remote baby.
        var bobsBaby = PhotonServer.Instantiate(bob, "babyObj", new Vector3(8, 0.3f, 0), Quaternion.identity);
        PhotonServer.ReceiveRPC(Find<PhotonView>("GameStateController"), "AddBaby", bobsBaby);

        // The local player, Alice, interacts and walks forward for 0.4 seconds, then waits 4
        // seconds. The test expects her death in the chat while the round stays open, because
        // Bob's baby still lives.
        Type("press p1 Interact", "hold p1 Forward", "wait 0.4", "release p1 Forward", "wait 4");
        Assert.Contains("Alice has died", Find<Text>("ChatText").text);
        Assert.False(Find<GameStateController>("GameStateController").gameOver);
        Assert.DoesNotContain("[Title] Baby wins!", screen.ToString());

        // A sickness of 101 ends Bob's baby, the last one alive. Two "Baby Wins" logs are expected
        // in all.
        bobsBaby.GetComponent<BabyStats>().sickness = 101;
        Type("wait 0.1");
        Assert.True(Find<GameStateController>("GameStateController").gameOver);
        Assert.True(bobsBaby.transform.GetChild(2).gameObject.activeSelf);
        Assert.Contains("[Title] Baby wins!", screen.ToString());
        Assert.Equal(new[] { "Baby Wins", "Baby Wins" }, errors);
    }

    // The Hungry Games' scene objects (two spawn points), and the local player in the room that Bob hosts.
    PhotonPlayer JoinBobsHungryGames()
    {
        var pnm = Find<PhotonNetworkManager>("NetworkManager");
        (pnm.hungryGamesObj, pnm.hgCountdown) = (new GameObject("HungryGames"), new GameObject("HGCountdown"));
        pnm.hungryGamesSpawnPos = new[] { new GameObject("HGSpawn1").transform, new GameObject("HGSpawn2").transform };
        // Only the second spawn point is moved, to (4, 0.3, 0), so a player put there can be told
        // apart from one at the origin.
        pnm.hungryGamesSpawnPos[1].position = new Vector3(4, 0.3f, 0);
        // The room's "THG_" prefix and "Public" lobby match the tag and lobby chosen below. It is
        // created before the click on Online, so it already exists when the menu connects.
        var bob = PhotonServer.CreateRoom("THG_Bob12345678", new RoomOptions { maxPlayers = 8 }, new TypedLobby("Public", LobbyType.Default));
        Type("click Online");
        pnm.ChangeTag("THG");
        pnm.ChangeLobby("Public");
        Type("wait 1.5");
        // The RPC comes after the 1.5 second wait, once the local player is in Bob's room.
        PhotonServer.ReceiveRPC(pnm.netView, "PlayerJoinedHungryGames");
        return bob;
    }

    [Fact]
    public void BackInTheHungryGamesRoomThePlayerSpawnsAtTheSecondSpawnPoint()
    {
        JoinBobsHungryGames();
        Find<PhotonNetworkManager>("NetworkManager").DisconnectGame();
        Type("wait 1.5");
        PhotonServer.ReceiveRPC(Find<PhotonView>("NetworkManager"), "RespawnHungryPlayers");
        Type("wait 0.1");
        // After leaving and coming back, the local player is expected to have ID 3 and to stand at
        // the second spawn point.
        Assert.Equal(3, PhotonNetwork.player.ID);
        Assert.Equal(new Vector3(4, 0.3f, 0), GameObject.Find("BabyCam").transform.parent.position);
        Assert.Equal(new[] { "SendMessage Countdown has no receiver!" }, errors);
    }

    [Fact]
    public void WithBabiesGoneTheHungryGamesGoOnWhileTwoLiveAndTheLastOneWins()
    {
        var bob = JoinBobsHungryGames();
        var (carl, dan, eve) = (PhotonServer.AddPlayer(), PhotonServer.AddPlayer(), PhotonServer.AddPlayer());
        var addBaby = Find<PhotonView>("GameStateController");
        GameObject Baby(PhotonPlayer p)
        {
            // Each baby's z is its owner's ID, which keeps the babies apart.
            var baby = PhotonServer.Instantiate(p, "babyObj", new Vector3(8, 0.3f, p.ID), Quaternion.identity);
            PhotonServer.ReceiveRPC(addBaby, "AddBaby", baby);
            return baby;
        }
        // The babies in turn: Bob's, Carl's, the local one, Dan's and Eve's; Carl and Eve leave.
        var bobs = Baby(bob);
        Baby(carl);
        // The respawn RPC falls between Carl's and Dan's babies, so the local baby is third in the
        // order.
        PhotonServer.ReceiveRPC(Find<PhotonView>("NetworkManager"), "RespawnHungryPlayers");
        var dans = Baby(dan);
        Baby(eve);
        PhotonServer.RemovePlayer(carl);
        PhotonServer.RemovePlayer(eve);
        Type("wait 0.1");

        // With Carl and Eve gone, the babies left are Bob's, Dan's and the local one. Bob's death
        // leaves two, so the round goes on, and Dan's death leaves the local baby as the winner.
        bobs.GetComponent<BabyStats>().sickness = 101;
        Type("wait 0.1");
        Assert.False(Find<GameStateController>("GameStateController").gameOver);
        dans.GetComponent<BabyStats>().sickness = 101;
        Type("wait 0.1");
        Assert.True(Find<GameStateController>("GameStateController").gameOver);
        Assert.True(Find<PhotonNetworkManager>("NetworkManager").playerObj.transform.GetChild(2).gameObject.activeSelf);
        Assert.Contains("[Title] Baby wins!", screen.ToString());
        Assert.Equal(new[] { "SendMessage Countdown has no receiver!", "Baby Wins", "Baby Wins" }, errors);
    }

    [Fact]
    public void TheSpawnedDadCrouchesWithHisOwnButton()
    {
        Type("click LocalGame", "wait 0.5", "hold p1 Crouch", "wait 0.2");
        // After Crouch is held for 0.2 seconds, the camera's local height is expected to be 0.2,
        // compared to three decimals.
        Assert.Equal(0.2f, GameObject.Find("DadCam").transform.localPosition.y, 3);
        Assert.Empty(errors);
    }

    [Fact]
    public void TheMicrowaveCooksThePillRadioactive()
    {
        // Mouse X -67.5 turns the dad toward the microwave. The two Interact presses are split by
        // a small downward look held for 0.3 seconds, and one second is waited before the display
        // is read.
        Type("click LocalGame", "wait 0.5", "axis Mouse X -67.5", "axis Mouse X 0", "press p1 Interact",
             "axis Mouse Y -1", "wait 0.3", "axis Mouse Y 0", "press p1 Interact", "wait 1");
        Assert.Contains("[MicrowaveDisplay] 00:09", screen.ToString());
        Assert.Contains("[MicrowaveDisplay] 00:00", screen.ToString());
        // The pill is found by its PillsMicrowave component, and only the start of its name is
        // checked.
        Assert.StartsWith("Radioactive Pill", Object.FindObjectsOfType(typeof(PillsMicrowave))[0].name);
        Assert.Empty(errors);
    }

    [Fact]
    public void TheTurretHeldByTheDadFiresACannonBallTheWayHeLooks()
    {
        // A 22.5 turn faces the turret. Interact grabs it and Use fires it, and 0.2 seconds later
        // the ball is expected past x 3.
        Type("click LocalGame", "wait 0.5", "axis Mouse X 22.5", "axis Mouse X 0", "press p1 Interact", "press p1 Use", "wait 0.2");
        Assert.Contains("[ActionText] You Grab the Turret", screen.ToString());
        Assert.True(GameObject.Find("Cannon Ball").transform.position.x > 3);
        Assert.Empty(errors);
    }

    [Fact]
    public void TheOvenLockClosesTheOpenOvenDoorBeforeLockingIt()
    {
        // The dad looks down for 0.5 seconds to open the oven door, then looks up for 0.17 seconds
        // to reach the lock and presses Interact again.
        Type("click LocalGame", "wait 0.5", "axis Mouse X 22.5", "axis Mouse X 0",
             "axis Mouse Y -1", "wait 0.5", "axis Mouse Y 0", "press p1 Interact", "wait 1",
             "axis Mouse Y 1", "wait 0.17", "axis Mouse Y 0", "press p1 Interact", "wait 1");
        Assert.Contains("[ActionText] You Open the Oven Door", screen.ToString());
        var door = (Cabinet2)Object.FindObjectsOfType(typeof(Cabinet2))[0];
        // The "Open" tag shows the door was closed before it was locked.
        Assert.Equal(("Oven Door (Locked)", "Open"), (door.name, door.tag));
        Assert.Empty(errors);
    }

    [Fact]
    public void WithTheMultiDisplayChosenTheLocalGameIsNotSplit()
    {
        var displays = Display.displays;
        // Two displays are faked so that the multi-display option can be chosen. The finally block
        // puts the real list back even if a step throws, so later tests see the real displays.
        Display.displays = new[] { new Display(), new Display() };
        try { Type("click Options", "click MultiDisplayUp", "click Back", "click LocalGame", "wait 0.2"); }
        finally { Display.displays = displays; }
        Assert.Contains("[Display] 1 (Multi-Screen)", screen.ToString());
        // A viewport height of 1 means each camera fills the screen instead of sharing it.
        Assert.Equal(1, Find<Camera>("DadCam").rect.height);
        Assert.Equal(1, Find<Camera>("BabyCam").rect.height);
    }
}
