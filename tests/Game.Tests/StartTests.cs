// The start's jobs: the local split-screen game from the main menu, the options kept for the next start (applied
// there before the options menu is opened), the resolution applied in them kept too, the wide split's toggle, a
// toggle on a player's key, a text and the fader fading.
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

/// <summary>
/// Each test starts from the fresh house, prefs file and screen that Play sets up, so any option
/// kept here comes only from clicks within that test.
/// </summary>
public class StartTests : Play
{
    /// <summary>
    /// The camera's parent is taken as the player body; GameObject.Find returns null for an unknown
    /// name, so a wrong camera name fails with a NullReferenceException, not an assertion.
    /// </summary>
    static Transform Player(string cam) => GameObject.Find(cam).transform.parent;

    [Fact]
    public void TheLocalGameSpawnsDadAndBabyEachMovingWithItsOwnKeys()
    {
        Type("click LocalGame", "wait 0.5");
        Transform dad = Player("DadCam"), baby = Player("BabyCam");
        // Each input object must drive its own player's controller, so p1 keys can only move the
        // dad and p2 keys only the baby.
        Assert.Same(dad.GetComponent<FirstPersonController>(), Find<ActionInput>("Player1Input").myPlayer);
        Assert.Same(baby.GetComponent<FirstPersonController>(), Find<ActionInput>("Player2Input").myPlayer);
        Vector3 dadAt = dad.position, babyAt = baby.position;

        // Back lowers the dad's z by more than 1 m in half a second, while the unmoved baby shows
        // that p1 keys do not reach it.
        Type("hold p1 Back", "wait 0.5", "release p1 Back");
        Assert.True(dad.position.z < dadAt.z - 1);
        Assert.Equal(babyAt, baby.position);

        Type("hold p2 Left", "wait 0.5", "release p2 Left");
        Assert.True(baby.position.x < babyAt.x - 1);
        Assert.Empty(errors);
    }

    [Fact]
    public void TheDadOpensTheDoorWithTheInteractKey()
    {
        Type("click LocalGame", "wait 0.5", "press p1 Interact", "wait 1");
        Assert.Equal("Close", GameObject.Find("Door").tag);
        Assert.Contains("[ActionText] You Open the Door", screen.ToString());
    }

    [Fact]
    public void AtFourMommyIsHomeAndTheDadWins()
    {
        // The title must appear between 238 and 241 seconds of play, and by then the clock has
        // shown 03:59.
        Type("click LocalGame", "wait 238");
        Assert.DoesNotContain("Daddy wins", screen.ToString());
        Type("wait 3");
        Assert.Contains("[Clock] 03:59", screen.ToString());
        Assert.Contains("[Title] Daddy wins! Mommy is home.", screen.ToString());
    }

    [Fact]
    public void TheBabyOnTheHotStoveDiesAndTheBabyWins()
    {
        // The baby interacts, walks forward for 0.4 s onto the stove, and is given 4 s to die.
        Type("click LocalGame", "wait 0.5", "press p2 Interact", "hold p2 Forward", "wait 0.4", "release p2 Forward", "wait 4");
        Assert.Contains("has died", screen.ToString());
        Assert.Contains("[Title] Baby wins!", screen.ToString());
    }

    [Fact]
    public void AnOptionChangedIsStillSetAtTheNextStart()
    {
        Type("click Options", "click InvertMouseY");
        // House.Start runs again on the same prefs path, so the second start can only know the
        // option from that file.
        House.Start();
        // A new writer holds only the second start's screen, so text left from the first start
        // cannot satisfy the assertion.
        var again = new StringWriter();
        new Driver(again).Run("click Options");
        Assert.Contains("[InvertMouseY] [x]", again.ToString());
    }

    [Fact]
    public void AResolutionAppliedInTheOptionsIsInUseAtTheNextStart()
    {
        Type("click Options", "click LowerResolution", "click FullScreen", "click ApplyResolution", "wait 0.1");
        PlayerPrefs.path = PlayerPrefs.path; // the next start reads the file again
        House.Start();
        // The start itself must apply the kept size and windowed mode, before any options menu
        // opens.
        Assert.Equal((1600, 900, false), (Screen.width, Screen.height, Screen.fullScreen));
        var again = new StringWriter();
        new Driver(again).Run("click Options");
        Assert.Contains("[Resolution] 1600 x 900", again.ToString());
        Assert.Contains("[FullScreen] [ ]", again.ToString());
    }

    [Fact]
    public void KeptOptionsAreInForceAtTheNextStartBeforeTheOptionsAreOpened()
    {
        Type("click Options", "click HideChat", "click LowQualityTextures", "click RaiseAA");
        // The slider is set directly; the assertion below needs its value kept as the volume of
        // the NetworkManager's audio source.
        Find<Slider>("MusicVolume").value = 0.2f;
        House.Start();
        // With no options menu open, every setting checked below must have been applied from prefs
        // by the start alone.
        Assert.Null(GameObject.Find("OptionsMenu"));
        Assert.False(Find<RpcChat>("InputField").enabled);
        Assert.False(Find<InputField>("InputField").interactable);
        Assert.Equal(0.2f, Find<AudioSource>("NetworkManager").volume);
        Assert.Equal(3, QualitySettings.masterTextureLimit);
        Assert.Equal(2, QualitySettings.antiAliasing);
        Assert.Empty(errors);
    }

    [Fact]
    public void TheDeferredRenderingOptionRendersTheLocalGamesCamerasDeferred()
    {
        Type("click Options");
        // The test builds the DeferredRendering toggle and wires it to ToggleDeferred, then clicks
        // it after the local game is running, so both cameras already exist when the path changes.
        var deferred = new GameObject("DeferredRendering", typeof(RectTransform)).AddComponent<Toggle>();
        deferred.onValueChanged.AddListener(Find<OptionsController>("OptionsMenu").ToggleDeferred);
        Type("click Back", "click LocalGame", "wait 0.5", "click DeferredRendering");
        Assert.Equal(RenderingPath.DeferredShading, Find<Camera>("DadCam").renderingPath);
        Assert.Equal(RenderingPath.DeferredShading, Find<Camera>("BabyCam").renderingPath);
    }

    [Fact]
    public void OnAFirstRunTheWideSplitToggleShowsTheWideSplitInUse()
    {
        Type("click Options");
        // A new prefs file is a first run, and the toggle must still show the wide split as in
        // use.
        Assert.Contains("[WideSplitScreen] [x]", screen.ToString());
    }

    [Fact]
    public void TheKeptMultiDisplayMonitorIsShownAtTheNextStart()
    {
        var displays = Display.displays;
        // Two displays give MultiDisplayUp a second monitor; the finally block restores the list
        // even when a click throws.
        Display.displays = new[] { new Display(), new Display() };
        try
        {
            Type("click Options", "click MultiDisplayUp");
            House.Start();
            new Driver(new StringWriter()).Run("click Options");
        }
        finally { Display.displays = displays; }
        // One MultiDisplayUp click from a fresh start must be kept as display 1, both in the
        // controller and in its text.
        Assert.Equal(1, Find<SplitOptionsController>("SplitOptions").curDisplay);
        Assert.Equal("1", Find<Text>("Display").text);
    }

    [Fact]
    public void AnEmptiedLobbyNameShowsTheSameDadNameAtTheNextStart()
    {
        Type("type LobbyName");
        string dadName = Find<PhotonNetworkManager>("NetworkManager").lobbyName;
        // An emptied lobby name falls back to one of the dad names.
        Assert.Contains(dadName, Find<PhotonNetworkManager>("NetworkManager").dadNames);
        House.Start();
        var again = new StringWriter();
        var driver = new Driver(again);
        foreach (var line in new[] { "click Online", "click FamilyGathering", "wait 1.5" }) driver.Run(line);
        Assert.Contains("[Baby0] " + dadName, again.ToString());
    }

    [Fact]
    public void AToggleIsSetOnABoundKeyAndRefusedOnAnUnboundOne()
    {
        var p1 = Find<ActionInput>("Player1Input");
        // Each toggle passes its own game object to SetToggleableFromUI, which reads the object's
        // name.
        foreach (string name in new[] { "00T", "120T" })
        {
            var toggle = new GameObject(name, typeof(RectTransform)).AddComponent<Toggle>();
            toggle.onValueChanged.AddListener(on => p1.SetToggleableFromUI(toggle.gameObject));
        }
        Type("click 00T", "click 120T");
        // Only the first toggle takes: btn[0] has its first useToggle set, btn[12] stays unset and
        // the second toggle is switched back off.
        Assert.True(p1.btn[0].useToggle[0]);
        Assert.False(p1.btn[12].useToggle[0]);
        Assert.False(Find<Toggle>("120T").isOn);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void AFadedTextAndTheFaderFadeInAgainInTheirFadeTime(float fadeTime)
    {
        var text = new GameObject("Hint", typeof(RectTransform)).AddComponent<Text>();
        text.gameObject.AddComponent<TextFade>().fadeTime = fadeTime;
        var fader = Find<ImgFade>("Fader");
        fader.fadeTime = fadeTime;
        Type("wait 0.1");
        text.SendMessage("Fade");
        fader.SendMessage("Fade");
        // The extra 0.2 s lets the fade finish even when frames do not land exactly on fadeTime.
        Type($"wait {fadeTime}", "wait 0.2");
        // The text ends at alpha 0 exactly, and the fader within 0.1 of opaque.
        Assert.Equal(0, text.color.a);
        Assert.InRange(fader.GetComponent<Image>().color.a, 0.9f, 1);
        // A second Fade reverses each one, so the text returns to alpha 1 and the fader to nearly
        // clear.
        text.SendMessage("Fade");
        fader.SendMessage("Fade");
        Type($"wait {fadeTime}", "wait 0.2");
        Assert.Equal(1, text.color.a);
        Assert.InRange(fader.GetComponent<Image>().color.a, 0, 0.1f);
    }
}
