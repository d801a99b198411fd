// The players' jobs in the local game: running on energy, the halt of the pause menu, the taser, the stun trap,
// the candy and the Hungry Games packs, each changing what the player does; and what the baby holds to a crib.
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

public class PlayerTests : Play
{
    readonly Transform dad, baby;

    /// <summary>
    /// Every player test starts in the local game, with both players spawned.
    /// </summary>
    public PlayerTests()
    {
        Type("click LocalGame", "wait 0.5");
        dad = GameObject.Find("DadCam").transform.parent;
        baby = GameObject.Find("BabyCam").transform.parent;
    }

    // The baby side-steps right at walking pace (1.5 m each quarter second) to a treat of the row and eats it.
    void Eat(string seconds) => Type("hold p2 Right", "wait " + seconds, "release p2 Right", "press p2 Interact");

    /// <summary>
    /// The result is the straight-line distance from where the player was when the wait began.
    /// </summary>
    float Moved(Transform player, string seconds)
    {
        Vector3 at = player.position;
        Type("wait " + seconds);
        return Vector3.Distance(at, player.position);
    }

    // A thing of the house on the baby's eye level, with a tag and its scripts.
    static GameObject Thing(string name, Vector3 at, Vector3 size, string tag, params System.Type[] components)
    {
        var go = new GameObject(name, components);
        go.AddComponent<BoxCollider>().size = size;
        (go.transform.position, go.layer, go.tag) = (at, 11, tag);
        return go;
    }

    [Fact]
    public void TheDadRunsUntilHisEnergyIsSpentAndRunsAgainAfterARest()
    {
        // Running diagonally, the dad moves 10 m per second. Once his energy is spent he falls to
        // the walking pace of 6 m per second. After 2 s of rest, 0.5 s of running covers 5 m
        // again.
        Type("hold p1 Run", "hold p1 Back", "hold p1 Right");
        Assert.InRange(Moved(dad, "1"), 9.5f, 10.5f);
        Type("wait 4");
        Assert.InRange(Moved(dad, "1"), 5.5f, 6.5f);

        Type("release p1 Back", "release p1 Right", "wait 2", "hold p1 Left");
        Assert.InRange(Moved(dad, "0.5"), 4.5f, 5.5f);
    }

    [Fact]
    public void ThePauseMenuHaltsThePlayersUntilItCloses()
    {
        Vector3 dadAt = dad.position, babyAt = baby.position;
        // The mouse turn, the held keys and the wait all come while paused, so nothing may move or
        // turn.
        Type("press p1 Menu", "hold p1 Back", "hold p2 Left", "axis Mouse X 45", "axis Mouse X 0", "wait 0.5");
        Assert.Contains("[Title] Paused", screen.ToString());
        Assert.Equal(dadAt, dad.position);
        Assert.Equal(Quaternion.identity, dad.rotation);
        Assert.Equal(babyAt, baby.position);

        Type("press p1 Menu", "wait 0.5");
        Assert.True(dad.position.z < dadAt.z - 2);
        Assert.True(baby.position.x < babyAt.x - 2);
        Assert.Empty(errors);
    }

    [Fact]
    public void TheDadTasesTheBabyWhoCannotMoveForThreeSeconds()
    {
        // The two turns add up to 45 degrees. The first faces the taser to grab it, and the
        // second, with the downward tilt, aims at the baby.
        Type("axis Mouse X -22.5", "axis Mouse X 0", "press p1 Interact");
        Type("axis Mouse X 67.5", "axis Mouse X 0", "axis Mouse Y -7", "axis Mouse Y 0", "press p1 Use", "hold p2 Forward");
        Assert.Contains("[ActionText] You Grab the Taser", screen.ToString());
        // The baby is frozen at 2.5 s but moves over 2 m within the next second, so the freeze
        // ends between 2.5 s and 3.5 s.
        Assert.Equal(0, Moved(baby, "2.5"));
        Assert.True(Moved(baby, "1") > 2);
        Assert.Empty(errors);
    }

    [Fact]
    public void TheStunTrapHoldsTheBabyForFiveSeconds()
    {
        // Walking back for 1 s sets off the trap, which is then removed.
        Type("hold p2 Back", "wait 1");
        Assert.Null(GameObject.Find("Stun Trap"));
        Assert.Equal(0, Moved(baby, "3.5"));
        Assert.True(Moved(baby, "1") > 2);
    }

    [Fact]
    public void CandyLetsTheSpentBabyRunAgain()
    {
        // Running left and then right for 2.5 s each spends the energy and brings the baby back to
        // its row.
        Type("hold p2 Run", "hold p2 Left", "wait 2.5", "release p2 Left", "hold p2 Right", "wait 2.5", "release p2 Right");
        Vector3 at = baby.position;
        Eat("0.25");
        // Still spent, the baby walks the 1.5 m to the candy. Afterwards it runs 5 m in 0.5 s.
        Assert.InRange(Vector3.Distance(at, baby.position), 1.4f, 1.7f);
        Assert.Contains("[ActionText] You Eat the Candy", screen.ToString());
        Type("hold p2 Left");
        Assert.InRange(Moved(baby, "0.5"), 4.5f, 5.5f);
        Assert.Empty(errors);
    }

    [Fact]
    public void TheHealthPackCuresTheSickBaby()
    {
        var stats = baby.GetComponent<BabyStats>();
        // The baby is made sick at 10, and the sickness is 0 one second after the pack.
        baby.SendMessage("MakeSick", 10f);
        Eat("0.5");
        Assert.Contains("[ActionText] You Eat the Health Pack", screen.ToString());
        Type("wait 1");
        Assert.Equal(0, stats.sickness);
        Assert.Empty(errors);
    }

    [Fact]
    public void TheStaminaPackLetsTheBabyRunWithoutSpendingEnergy()
    {
        Eat("0.75");
        Type("hold p2 Run", "hold p2 Back");
        Assert.InRange(Moved(baby, "1"), 9.5f, 10.5f);
        // The energy stays full, at 1, while the baby runs at 10 m per second.
        Assert.Equal(1, baby.GetComponent<FirstPersonController>().energy);
    }

    [Fact]
    public void TheJumpPackLetsTheBabyJumpThreeTimesInTheAir()
    {
        float ground = baby.position.y;
        Eat("1");
        Type("press p2 Jump", "wait 0.3", "press p2 Jump", "wait 0.3", "press p2 Jump", "wait 0.3");
        // Three jumps 0.3 s apart lift the baby over 4 m, more than ground jumps would reach.
        Assert.True(baby.position.y > ground + 4);
    }

    [Fact]
    public void TheSpeedPackMakesTheBabyWalkFaster()
    {
        Eat("1.25");
        Type("hold p2 Left");
        // Without Run held, the baby walks at 9 m per second against the normal 6.
        Assert.InRange(Moved(baby, "0.5"), 4.4f, 4.6f);
    }

    [Fact]
    public void TheBulkPackMakesTheBabyBigger()
    {
        Eat("1.5");
        Type("wait 0.5");
        // The camera rises with the bigger body, to between 0.7 m and 0.8 m.
        Assert.Equal(Vector3.one * 1.5f, baby.localScale);
        Assert.InRange(GameObject.Find("BabyCam").transform.position.y, 0.7f, 0.8f);
    }

    // A crib to use (not a baby) at the baby's left, a rattle and a spoon in front of it, 1.5 m and 3 m along: the baby
    // holds the rattle to the crib and drops it; in the Hungry Games it holds the spoon to the crib.
    [Fact]
    public void TheBabyHoldsWhatItTakesUpToACrib()
    {
        Thing("Crib", new Vector3(2.75f, 0.5f, 0.9f), new Vector3(2.5f, 0.4f, 0.3f), "Use");
        var things = new[] { typeof(Rigidbody), typeof(PhotonView), typeof(NetworkMovementRB) };
        Thing("Rattle", new Vector3(3.5f, 0.5f, 0.5f), Vector3.one * 0.1f, "LeftGrab", things).AddComponent<LeftHand>().changeName = false;
        Thing("Spoon", new Vector3(2, 0.5f, 0.5f), Vector3.one * 0.1f, "Grab", things).AddComponent<Fork>().changeName = false;

        // Walking 1.5 m left brings the baby to the rattle, which is taken and then dropped.
        Type("hold p2 Left", "wait 0.25", "release p2 Left", "press p2 Interact", "press p2 Drop");
        Assert.Contains("[ActionText] You Drop the Rattle", screen.ToString());
        // The second 1.5 m walk reaches the spoon after the mode switch.
        Find<PhotonNetworkManager>("NetworkManager").SetMode(2);
        Type("hold p2 Left", "wait 0.25", "release p2 Left", "press p2 Interact");
        // The sight text must be the last line on screen.
        Assert.EndsWith("[SightText2] Use Spoon on Crib", screen.ToString().Trim());
        Assert.Empty(errors);
    }
}
