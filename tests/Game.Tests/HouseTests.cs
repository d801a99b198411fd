// The house's chores and hazards, each with the objects it needs added to the start's level in front of the dad or
// around the baby: the cooking chore, the smoke detector battery and the toaster plug, a full tub, a freezer, the
// dad eating trash, a shower door, a dish rack in a Dadlympics round, and the dad carrying the tired baby.
using System;
using UnityEngine;
using Xunit;

public class HouseTests : Play
{
    /// <summary>
    /// A player object is the parent of its camera, found by the camera's name.
    /// </summary>
    static Transform Player(string cam) => GameObject.Find(cam).transform.parent;

    // A box of the house at a place, on a layer, with a tag and its scripts.
    static GameObject Item(string name, Vector3 at, float size, int layer, string tag, params Type[] components)
    {
        // The size is the side of a cube collider; the layer and tag decide how the game takes the
        // object.
        var go = new GameObject(name, components);
        go.AddComponent<BoxCollider>().size = Vector3.one * size;
        go.transform.position = at;
        go.layer = layer;
        go.tag = tag;
        return go;
    }

    // A trigger around a place that sends the baby who enters it to its hazard.
    static T Hazard<T>(string name, Vector3 at, int layer) where T : Component
    {
        // The 0.8 trigger's SendObjMessage targets the hazard's own object, so a baby entering
        // reaches it as AddBaby and one leaving as RemoveBaby.
        var go = Item(name, at, 0.8f, layer, "Untagged", typeof(T), typeof(SendObjMessage), typeof(PhotonView));
        go.GetComponent<BoxCollider>().isTrigger = true;
        var send = go.GetComponent<SendObjMessage>();
        (send.obj, send.message, send.removeMessage) = (go, "AddBaby", "RemoveBaby");
        return go.GetComponent<T>();
    }

    // Online as the dad: a grill in front of him with two raw steaks, one at his eye level and one below it; he picks
    // each up once, and both cook there.
    [Fact]
    public void TwoWellDoneSteaksCompleteTheCookingChoreAndPayTheCook()
    {
        QuickMatchAsDad();
        var oven = new GameObject("Oven").AddComponent<CookingChore>();
        var grill = Item("Grill", new Vector3(0, 1.3f, 0.7f), 0.6f, 2, "Untagged", typeof(CookingArea));
        grill.GetComponent<BoxCollider>().isTrigger = true;
        var area = grill.GetComponent<CookingArea>();
        (area.isGrill, area.canCook, area.cookChore) = (true, true, oven.gameObject);
        // The steak at 1.6 is at the dad's eye level and the one at 1 is below it.
        foreach (float y in new[] { 1.6f, 1 })
            Item("Raw Steak", new Vector3(0, y, 0.6f), 0.1f, 18, "Untagged", typeof(Rigidbody), typeof(PhotonView), typeof(MeshRenderer), typeof(Grab))
                .AddComponent<Cookable>().sizzleSound = new GameObject("Sizzle");

        // Mouse Y at -22.5 for one step lowers his look to the lower steak, and the 0 stops it;
        // the 8.5 seconds let both steaks cook.
        Type("wait 0.1", "press p1 Interact", "press p1 Interact", "axis Mouse Y -22.5", "axis Mouse Y 0", "press p1 Interact", "wait 8.5");
        Assert.Contains("[CenterSmall] Cooking for Baby!", screen.ToString());
        Assert.Contains("[CenterBig] Chore Completed", screen.ToString());
        Assert.Contains("[CenterSmall] Power up earned: Master Cook", screen.ToString());
        // Each cooked steak counts one, so two steaks give a score of 2.
        Assert.Equal(2, Player("DadCam").GetComponent<DadPowerUps>().score);
        Assert.Empty(errors);
    }

    // The toaster's plug in its socket at the dad's eye level, the battery below it.
    [Fact]
    public void TheDadsGrabUnplugsTheToasterAndStartsTheBatteryChore()
    {
        Type("click LocalGame", "wait 0.5");
        var detector = new GameObject("Smoke Detector", typeof(MeshRenderer), typeof(PhotonView)).AddComponent<SmokeDectector>();
        (detector.rend, detector.beepSound) = (detector.GetComponent<MeshRenderer>(), new GameObject("Beep"));
        detector.rend.materials = new Material[2];
        var battery = Item("Smoke Detector Battery", new Vector3(0, 1, 0.6f), 0.1f, 11, "Grab", typeof(Rigidbody), typeof(PhotonView), typeof(NetworkMovementRB));
        battery.AddComponent<Fork>().changeName = false;
        battery.AddComponent<SmokeDetectorBattery>();
        var socket = new GameObject("Socket").transform;
        // At 1.529 the plug is at eye level, above the battery at 1, so the first grab reaches the
        // plug.
        socket.position = new Vector3(0, 1.529f, 0.45f);
        var plug = Item("Toaster Plug", socket.position, 0.1f, 11, "Grab", typeof(Rigidbody), typeof(PhotonView), typeof(NetworkMovementRB));
        plug.AddComponent<Fork>().changeName = false;
        var toaster = plug.AddComponent<ToasterPlug>();
        (toaster.isPlugged, toaster.plugTrans, toaster.toaster, toaster.prevBone) = (true, socket, socket, plug.GetComponent<Rigidbody>());

        Type("wait 0.1", "press p1 Interact");
        // The first Interact only pulls the plug out; the battery is grabbed after looking down.
        Assert.False(toaster.isPlugged);
        Type("axis Mouse Y -22.5", "axis Mouse Y 0", "press p1 Interact");
        Assert.Contains("[ActionText] You Grab the Smoke Detector Battery", screen.ToString());
        Assert.Contains("[CenterSmall] Put battery in smoke detector", screen.ToString());
        Assert.Empty(errors);
    }

    // The tub's water, above its drown line, around the baby where it stands.
    [Theory]
    [InlineData("stays", true)]
    [InlineData("has a floaty", false)]
    [InlineData("climbs out", false)]
    public void ABabyLeftInAFullTubDrownsUnlessItHasAFloatyOrClimbsOut(string baby, bool drowns)
    {
        Type("click LocalGame", "wait 0.5");
        var stats = Player("BabyCam").GetComponent<BabyStats>();
        if (baby == "has a floaty")
        {
            var ring = Item("Floaty00123", stats.transform.position, 0.1f, 11, "Floaty", typeof(Rigidbody), typeof(PhotonView), typeof(NetworkMovementRB));
            // UseInteract gets the ring's name and the dad's name.
            stats.SendMessage("UseInteract", new[] { ring.name, Player("DadCam").name });
        }
        // A drown height of 0 puts the standing baby above the drown line, on layer 4.
        Hazard<BathWater>("Tub Water", stats.transform.position, 4).drownHeight = 0;
        // After a second in the water the baby walks right for 0.3 seconds, out of the 0.8
        // trigger.
        if (baby == "climbs out") Type("wait 1", "hold p2 Right", "wait 0.3", "release p2 Right");

        Type("wait 4");
        // A drowning ends the round with the game's "Baby Wins" log; otherwise nothing is logged.
        Assert.Equal(drowns ? new[] { "Baby Wins" } : new string[0], errors);
        Assert.Equal(drowns, stats.drownness > 0);
    }

    // A running freezer at the dad's right, the baby walking into it; the dad turns and looks down at it.
    [Fact]
    public void TheDadSeesABabyInTheFreezerInItsRealState()
    {
        Type("click LocalGame", "wait 0.5");
        var freezer = Hazard<Fridge>("Freezer", new Vector3(1, 0.3f, 0), 2);
        (freezer.state, freezer.cookSpeed) = (true, -120);

        // The baby walks into the freezer; then the dad turns right and looks down so the baby is
        // in view.
        Type("hold p2 Left", "wait 0.65", "release p2 Left", "axis Mouse X 45", "axis Mouse X 0", "axis Mouse Y -25", "axis Mouse Y 0", "wait 3.5");
        Assert.Contains("[Status] Status: Bad", screen.ToString());
        Assert.Empty(errors);
    }

    [Fact]
    public void TheDadEatingTrashCountsOnce()
    {
        Type("click LocalGame", "wait 0.5");
        Item("Trash00123", new Vector3(0, 1.6f, 0.6f), 0.1f, 11, "DadEat", typeof(PhotonView)).AddComponent<MakeSick>().isTrash = true;

        Type("press p1 Interact");
        Assert.Contains("[ActionText] You Eat the Trash", screen.ToString());
        // One eaten trash sets the achievement's count to 1.
        Assert.Equal(1, PlayerPrefs.GetInt("Achievement4"));
        Assert.Empty(errors);
    }

    // A shower door in front of the dad: he opens it, closes it, and opens it again.
    [Fact]
    public void TheDadOpensTheShowerDoorAgainAfterClosingIt()
    {
        Type("click LocalGame", "wait 0.5");
        var door = Item("Shower Door", new Vector3(0, 1.6f, 0.6f), 0.3f, 8, "Open", typeof(Rigidbody), typeof(HingeJoint), typeof(PhotonView)).AddComponent<Door1>();

        // Three presses: open, close, open.
        Type("wait 0.1", "press p1 Interact", "press p1 Interact", "press p1 Interact");
        Assert.True(door.state);
        // The tag names the next action, so an open door is tagged "Close".
        Assert.Equal("Close", door.tag);
        Assert.Empty(errors);
    }

    // In a Great Dadlympics round, the dad walks out of the dish rack's trigger around him.
    [Fact]
    public void TheDadWalksOutOfTheDishRackInADadlympicsRound()
    {
        Type("type LobbyName Alice", "click Online", "click GreatDadlympics", "wait 1.5", "click StartDadlympics", "wait 7");
        var rack = Item("Dish Rack", Player("DadCam").position, 0.8f, 17, "Untagged", typeof(DishTrigger));
        rack.GetComponent<BoxCollider>().isTrigger = true;
        // layerNum2 matches the rack's own layer, 17.
        rack.GetComponent<DishTrigger>().layerNum2 = 17;

        // One second backwards takes the dad more than 1 from the rack's centre, out of its 0.8
        // box.
        Type("wait 0.1", "hold p1 Back", "wait 1", "release p1 Back");
        Assert.True(Vector3.Distance(rack.transform.position, Player("DadCam").position) > 1);
        Assert.Equal(new[] { "Clocks Started", "IsMasterClient?: True" }, errors); // the game's own logs
    }

    // The baby runs to the dad's right; he turns, takes it up, turns with it and, once it has rested, puts it down.
    [Fact]
    public void TheDadCarriesTheTiredBabyAndPutsItDown()
    {
        Type("click LocalGame", "wait 0.5");
        var baby = Player("BabyCam");
        // The baby runs 0.38 seconds; the dad turns 45, looks down 25, takes it up, then turns
        // another 22.5 with it.
        Type("hold p2 Run", "hold p2 Left", "wait 0.38", "release p2 Left", "release p2 Run",
             "axis Mouse X 45", "axis Mouse X 0", "axis Mouse Y -25", "axis Mouse Y 0", "press p1 Interact",
             "axis Mouse X 22.5", "axis Mouse X 0", "wait 1");
        // The carried baby has moved behind the dad, past -0.3 in z.
        Assert.True(baby.position.z < -0.3f);

        Vector3 down = baby.position;
        Type("press p1 Interact", "axis Mouse X -22.5", "axis Mouse X 0", "wait 0.5");
        Assert.Contains("[ActionText] You Drop the Baby", screen.ToString());
        // The baby is put down where it was held: x and z stay the same, only the height may
        // change.
        Assert.Equal((down.x, down.z), (baby.position.x, baby.position.z));
        Assert.Empty(errors);
    }
}
