// The start's jobs: the local split-screen game from the main menu, and the options and the resolution applied in
// them kept for the next start.
using System.IO;
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

public class StartTests : Play
{
    static Transform Player(string cam) => GameObject.Find(cam).transform.parent;

    [Fact]
    public void TheLocalGameSpawnsDadAndBabyEachMovingWithItsOwnKeys()
    {
        Type("click LocalGame", "wait 0.5");
        Transform dad = Player("DadCam"), baby = Player("BabyCam");
        Assert.Same(dad.GetComponent<FirstPersonController>(), Find<ActionInput>("Player1Input").myPlayer);
        Assert.Same(baby.GetComponent<FirstPersonController>(), Find<ActionInput>("Player2Input").myPlayer);
        Vector3 dadAt = dad.position, babyAt = baby.position;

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
        Type("click LocalGame", "wait 238");
        Assert.DoesNotContain("Daddy wins", screen.ToString());
        Type("wait 3");
        Assert.Contains("[Clock] 03:59", screen.ToString());
        Assert.Contains("[Title] Daddy wins! Mommy is home.", screen.ToString());
    }

    [Fact]
    public void TheBabyOnTheHotStoveDiesAndTheBabyWins()
    {
        Type("click LocalGame", "wait 0.5", "press p2 Interact", "hold p2 Forward", "wait 0.4", "release p2 Forward", "wait 4");
        Assert.Contains("has died", screen.ToString());
        Assert.Contains("[Title] Baby wins!", screen.ToString());
    }

    [Fact]
    public void AnOptionChangedIsStillSetAtTheNextStart()
    {
        Type("click Options", "click InvertMouseY");
        House.Start();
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
        Assert.Equal((1600, 900, false), (Screen.width, Screen.height, Screen.fullScreen));
        var again = new StringWriter();
        new Driver(again).Run("click Options");
        Assert.Contains("[Resolution] 1600 x 900", again.ToString());
        Assert.Contains("[FullScreen] [ ]", again.ToString());
    }
}
