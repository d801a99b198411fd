// The small pieces' jobs: a chore credited to its doer, Daddy's Nightmare putting out the lights, the TV toggling
// its camera, a dad's death showing its effect, a held item found by its hand, the movement sync turned off when
// the other player leaves, the console's "-seeal" and its "-hideui" and "-showui", the Dadlympics score board
// shown while Tab is held, the spider's dropping made by the master.
using System.Linq;
using UnityEngine;
using Xunit;

public class PiecesTests : Play
{
    static GameObject Dad() => GameObject.Find("DadCam").transform.parent.gameObject;

    // A Daddy's Nightmare room whose master (a remote player) has made the local player a daddy and started the
    // round; a remote baby is in it too.
    void PlayDaddysNightmareAsDad()
    {
        // The room is created first so that JoinServer finds it. Each 0.1 second wait lets the
        // connect or join finish before the next step.
        PhotonServer.CreateRoom("DNM_Nightmare");
        var pnm = Find<PhotonNetworkManager>("NetworkManager");
        pnm.ConnectToPhoton();
        Type("wait 0.1");
        pnm.JoinServer("DNM_Nightmare");
        Type("wait 0.1");
        var view = pnm.GetComponent<PhotonView>();
        // The master's RPCs come in this order: the join into Daddy's Nightmare, making the local
        // player a dad, then the respawn. The added remote player is the baby.
        PhotonServer.ReceiveRPC(view, "PlayerJoinedDaddysNightmare");
        PhotonServer.ReceiveRPC(view, "SetIsDad", true);
        PhotonServer.ReceiveRPC(view, "RespawnLotsOfPlayers");
        PhotonServer.AddPlayer();
        Type("wait 0.5");
    }

    [Fact]
    public void TheDadWhoSkimsTheLeafOutOfThePoolIsCreditedWithTheChore()
    {
        // The leaf is taken from the pool's first object before the game starts, and it is read
        // again after the dad walks away.
        var leaf = GameObject.Find("Pool").GetComponent<PoolTrigger>().poolObjs[0].GetComponent<Grab>();
        // Mouse X 1 is held for 0.75 seconds so the dad turns gradually toward the pool.
        Type("click LocalGame", "wait 0.5", "axis Mouse X 1", "wait 0.75", "axis Mouse X 0", "press p1 Interact");
        Assert.Contains("[ActionText] You Pick Up the Leaf", screen.ToString());

        // Walking back for a second carries the leaf off, which credits the dad by his root's
        // name, scores 1 and earns Dad Bod.
        Type("hold p1 Back", "wait 1", "release p1 Back");
        Assert.Equal(Dad().name, leaf.choreDoer);
        Assert.Equal(1, Dad().GetComponent<DadPowerUps>().score);
        Assert.Contains("[ScoreText] 1", screen.ToString());
        Assert.Contains("[CenterBig] Chore Completed", screen.ToString());
        Assert.Contains("[CenterSmall] Power up earned: Dad Bod", screen.ToString());
        Assert.Empty(errors);
    }

    [Fact]
    public void DaddysNightmarePutsOutTheHouseLightsAndTheDadsOnTheDadsScreen()
    {
        // The lights are fetched from the nightmare object before the round starts, and only the
        // first entry of each list is checked.
        var lights = Find<PhotonNetworkManager>("NetworkManager").daddysNightmareObj.GetComponent<DisableLights>();
        PlayDaddysNightmareAsDad();
        Assert.True(Vector3.Distance(new Vector3(-5, 0.9f, -5), Dad().transform.position) < 0.1f);
        Assert.Contains("[CenterBig] Get the power on!", screen.ToString());
        Assert.False(lights.lights[0].activeSelf);
        Assert.False(lights.dadLights[0].activeSelf);
        Assert.True(lights.babyLights[0].activeSelf);
        Assert.Empty(errors);
    }

    [Fact]
    public void TheDadTurnsTheTVOnToTheMonitorCameraAndOffAgain()
    {
        var tv = GameObject.Find("TV").GetComponent<TV>();
        Type("click LocalGame", "wait 0.5", "axis Mouse X -1", "wait 0.75", "axis Mouse X 0", "press p1 Interact");
        Assert.True(tv.babyCam.activeSelf);
        Assert.Equal("Turn Off", tv.tag);
        // Unity's renderer.material returns an instanced copy whose name ends in " (Instance)", so
        // that suffix is removed before the compare.
        Assert.Equal("MonitorScreen", tv.rend.material.name.Replace(" (Instance)", ""));

        Type("press p1 Interact");
        Assert.False(tv.babyCam.activeSelf);
        Assert.Equal("Turn On", tv.tag);
        Assert.Contains("[ActionText] You Turn Off the TV", screen.ToString());
        Assert.Empty(errors);
    }

    [Fact]
    public void ADadBeatenToDeathInDaddysNightmareShowsHisTasedEffectAndTheBabyWins()
    {
        PlayDaddysNightmareAsDad();
        var dad = Dad();
        var fx = dad.transform.GetChild(1).GetComponent<TasedEffect>().tasedFx;
        // Six sword hits leave the tased effect off, and the seventh turns it on and ends the
        // round with the baby's win.
        for (int hit = 0; hit < 6; hit++) PhotonServer.ReceiveRPC(dad.GetComponent<PhotonView>(), "SwordedRPC");
        Type("wait 0.1");
        Assert.False(fx.activeSelf);

        PhotonServer.ReceiveRPC(dad.GetComponent<PhotonView>(), "SwordedRPC");
        Type("wait 0.1");
        Assert.True(fx.activeSelf);
        Assert.Contains("[Title] Baby wins!", screen.ToString());
        Assert.Equal(new[] { "Baby Wins" }, errors);
    }

    [Fact]
    public void TheDadTurnsRoundAndTakesTheForkIntoHisHand()
    {
        // Holding Mouse X 1 for 1.5 seconds turns the dad twice as long as in the leaf test,
        // toward the fork.
        Type("click LocalGame", "wait 0.5", "axis Mouse X 1", "wait 1.5", "axis Mouse X 0", "press p1 Interact", "wait 0.2");
        var fork = (Fork)GameObject.FindObjectsOfType(typeof(Fork))[0];
        Assert.True(fork.held);
        Assert.Equal("DadHoldPos", fork.transform.parent.name);
        // Assert.Same checks that the fork now sits under the dad's own root, not under a copy.
        Assert.Same(Dad().transform, fork.transform.root);
        Assert.Contains("[ActionText] You Grab the Fork", screen.ToString());
        Assert.Empty(errors);
    }

    [Fact]
    public void TheDadWhoseBabyLeavesTheMatchStopsSyncingHisMovement()
    {
        var remote = QuickMatchAsDad();
        PhotonServer.Instantiate(remote, "babyObj", new Vector3(5, 0.3f, 0), Quaternion.identity);
        Type("wait 0.1");
        // The remote player leaves after its baby exists. Both the dad's body and his camera are
        // expected to stop their NetworkMovement.
        PhotonServer.RemovePlayer(remote);
        Type("wait 0.2");
        Assert.False(Dad().GetComponent<NetworkMovement>().enabled);
        Assert.False(GameObject.Find("DadCam").GetComponent<NetworkMovement>().enabled);
        Assert.Contains("[Title] The baby left the game.", screen.ToString());
    }

    [Fact]
    public void TheConsolesSeeAllCommandZoomsTheMaskOpenAndTakesItAway()
    {
        var mask = GameObject.Find("MaskParent");
        // BackQuote opens the console, and the command runs on Return. Half a second later the
        // mask is expected to have grown past a scale of 5, and after another 0.6 seconds it is
        // hidden and Background is gone.
        Type("press BackQuote", "type ConsoleLine -seeal", "press Return", "wait 0.5");
        Assert.True(mask.transform.localScale.x > 5);

        Type("wait 0.6");
        Assert.False(mask.activeSelf);
        Assert.Null(GameObject.Find("Background"));
        Assert.Empty(errors);
    }

    [Fact]
    public void InADadlympicsRoundHoldingTabShowsTheScoreBoard()
    {
        Type("type LobbyName Alice", "click Online", "click GreatDadlympics", "wait 1.5", "click StartDadlympics", "wait 7");
        // The board exists neither before Tab is held nor after it is released.
        Assert.Null(GameObject.Find("ScoreBoard"));
        Type("hold Tab");
        Assert.Contains("[Name] Alice", screen.ToString());
        Type("release Tab");
        Assert.Null(GameObject.Find("ScoreBoard"));
        Assert.Equal(new[] { "Clocks Started", "IsMasterClient?: True" }, errors); // the game's own logs
    }

    // A spider in a room whose master is another player: its timer here asks for no dropping, and the dropping that
    // the master's RPC asks for is the master's to make.
    [Fact]
    public void TheSpidersDroppingIsMadeByTheMasterAlone()
    {
        PlayDaddysNightmareAsDad();
        var poop = new GameObject("Spider Poop", typeof(Rigidbody), typeof(PhotonView));
        // The dropping is registered under its own name, so an instantiate by that name would
        // leave a "Spider Poop(Clone)" the last check can find.
        Engine.AddPrefab(poop.name, poop);
        var spider = new GameObject("Spider", typeof(Animator), typeof(AudioSource), typeof(PhotonView)).AddComponent<Spider>();
        (spider.anim, spider.poop, spider.poopPos, spider.poopCount) = (spider.GetComponent<Animator>(), poop, spider.transform, 0);
        (spider.poopSound, spider.poopSounds) = (spider.GetComponent<AudioSource>(), new[] { new AudioClip("Plop", 0.2f) });

        Type("wait 0.1");
        (spider.canPoopTime, spider.poopCount) = (0, 1);
        Type("wait 0.1");
        Assert.False(spider.poopSound.isPlaying);
        PhotonServer.ReceiveRPC(spider.GetComponent<PhotonView>(), "RPCPoop");
        // The master's RPC plays the sound, but no clone is expected in this scene.
        Assert.True(spider.poopSound.isPlaying);
        Assert.Null(GameObject.Find("Spider Poop(Clone)"));
        Assert.Empty(errors);
    }

    [Fact]
    public void TheConsolesShowUIBringsBackTheHiddenHUDThatTheOptionsShow()
    {
        // The HUD objects are made before the commands run, and ShowFPS is set to 1. After -showui
        // the test expects P1Text and P2Text to stay hidden, and FPSText and Target Arrows to come
        // back.
        var hud = new[] { "P1Text", "P2Text", "FPSText", "Target Arrows" }.Select(n => new GameObject(n, typeof(RectTransform))).ToArray();
        PlayerPrefs.SetInt("ShowFPS", 1);
        Type("press BackQuote", "type ConsoleLine -hideui", "press Return", "wait 0.1");
        Assert.DoesNotContain(hud, o => o.activeSelf);
        Type("press BackQuote", "type ConsoleLine -showui", "press Return", "wait 0.1");
        Assert.Equal(new[] { false, false, true, true }, hud.Select(o => o.activeSelf));
        Assert.Empty(errors);
    }
}
