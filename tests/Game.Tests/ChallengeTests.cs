// The dad's challenges: the candles challenge chosen from the challenge menu, played to its end, and retried; its
// board on the leaderboards menu; a toy baby burning on a stove during the candles; the pictures challenge, completed
// by a ball thrown hard at its picture. And a baby's challenges (the baby cooking on the stove; the baby running from
// an AI dad to the bedroom), retried.
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

public class ChallengeTests : Play
{
    /// <summary>
    /// The saved best candles time: the tests compare it with the result texts and with the
    /// leaderboard rows.
    /// </summary>
    static float Record => PlayerPrefs.GetFloat("RecordChallengeScore00");

    [Fact]
    public void TheCandlesChallengeSpawnsTheDadAtTheSinkAndStartsTheTimer()
    {
        Type("click Challenges", "click Candles", "wait 0.5");
        var dad = GameObject.Find("DadCam").transform.parent;
        Assert.Same(dad.gameObject, Find<ChallengeManager>("ChallengeManager").dadObj);
        Assert.Same(dad.GetComponent<FirstPersonController>(), Find<ActionInput>("Player1Input").myPlayer);
        // Only x and z are checked, so the dad's height at the sink spawn doesn't matter.
        Assert.Equal(new Vector2(-10, -10), new Vector2(dad.position.x, dad.position.z));
        Assert.Null(GameObject.Find("MainMenu"));
        Assert.Contains("[CenterBig] Put Out the Candles", screen.ToString());
        // The timer shows the half second waited after choosing Candles, in the two-digit seconds
        // form.
        Assert.Contains("[ChallengeTimer] 00.50", screen.ToString());
        Assert.Empty(errors);
    }

    [Fact]
    public void TheSinkTurnedOnPutsOutTheCandlesAndTheTimeIsKeptAsTheBest()
    {
        Type("click Challenges", "click Candles", "wait 1");
        Assert.NotNull(GameObject.Find("Flame"));
        Assert.DoesNotContain("Challenge complete", screen.ToString());

        Type("press p1 Interact", "wait 1");
        Assert.Contains("[ActionText] You Turn On the Sink", screen.ToString());
        Assert.Null(GameObject.Find("Flame"));
        Assert.Null(GameObject.Find("ChallengeTimer"));
        Assert.Contains("[Title] Challenge complete!", screen.ToString());
        // The stored best must lie between 1.4 and 1.6 seconds, and both result texts must show
        // exactly its float ToString form.
        Assert.InRange(Record, 1.4f, 1.6f);
        Assert.Equal(Record.ToString(), Find<Text>("YourTime").text);
        Assert.Equal(Record.ToString(), Find<Text>("BestTime").text);
        Assert.Empty(errors);
    }

    [Fact]
    public void ARetriedChallengeStartsAgainAndASlowerTimeKeepsTheBest()
    {
        // The first run presses Interact at once, so the retry below, which waits a second before
        // pressing, must end slower.
        Type("click Challenges", "click Candles", "press p1 Interact", "wait 1");
        float best = Record;
        Type("click Retry", "wait 1");
        Assert.True(Find<ChallengeManager>("ChallengeManager").timeGo);
        Assert.NotNull(GameObject.Find("Flame"));
        Assert.Null(GameObject.Find("ChallengeRetry(Clone)"));

        Type("press p1 Interact", "wait 1");
        Assert.Null(GameObject.Find("Flame"));
        // The slower retry shows its own time in YourTime, while BestTime and the saved record
        // keep the first run's time.
        Assert.True(float.Parse(Find<Text>("YourTime").text) > best);
        Assert.Equal(best.ToString(), Find<Text>("BestTime").text);
        Assert.Equal(best, Record);
        Assert.Empty(errors);
    }

    [Fact]
    public void ARetriedBabysChallengeStartsThatBabyChallengeAgain()
    {
        // Walking forward for 0.4 seconds and then waiting 4 seconds lets the baby cook and finish
        // the challenge.
        Type("click Challenges", "click CookYourself", "press p1 Interact", "hold p1 Forward", "wait 0.4", "release p1 Forward", "wait 4");
        Assert.Contains("[Title] Challenge complete!", screen.ToString());
        Type("click Retry", "wait 0.5");
        var manager = Find<BabyChallengeManager>("BabyChallengeManager");
        // After Retry the same baby challenge (number 3 here) runs again, with the timer on and
        // not complete, and no dad's ChallengeManager exists.
        Assert.Equal((3, true, false), (manager.currentChallenges, manager.timeGo, manager.isComplete));
        Assert.Same(manager.babyObj.GetComponent<FirstPersonController>(), Find<ActionInput>("Player1Input").myPlayer);
        Assert.Null(GameObject.Find("ChallengeManager"));
        Assert.Empty(errors);
    }

    [Fact]
    public void TheAIDadOfARetriedBedroomChallengeFollowsTheRetriedBaby()
    {
        Type("click Challenges", "click GetToTheBedroom", "wait 0.5");
        // Before the retry the AI dad follows the baby object named Baby01001.
        Assert.Same(GameObject.Find("Baby01001").transform, Find<AIDaddyFollow>("AIDad").followee);
        Type("hold p1 Forward", "wait 0.5", "release p1 Forward", "wait 0.5");
        Assert.Contains("[Title] Challenge complete!", screen.ToString());

        Type("click Retry", "wait 1");
        var baby = Find<BabyChallengeManager>("BabyChallengeManager").babyObj.transform;
        var aiDad = Find<AIDaddyFollow>("AIDad");
        // After Retry the AI dad follows the new babyObj, not the first baby, and starts within 3
        // units of it.
        Assert.Same(baby, aiDad.followee);
        Assert.InRange(Vector3.Distance(aiDad.transform.position, baby.position), 0, 3);
        Assert.Empty(errors);
    }

    [Fact]
    public void AFasterRetryUpdatesTheChallengesBoardWhichStillHoldsItAtTheMainMenu()
    {
        // Waiting 2 seconds before the first Interact makes the retry, which waits only 1 second,
        // the faster run.
        Type("click Challenges", "click Candles", "wait 2", "press p1 Interact", "wait 1");
        float first = Record;
        Type("click Retry", "wait 1", "press p1 Interact", "wait 1");
        Assert.True(Record < first);

        Type("click MainMenu", "wait 1.2", "click Leaderboards", "click CandlesBoard");
        // One row, because UpdateScore keeps only the lower score per persona name; "Player" is
        // the stub SteamManager's default persona name.
        Assert.Equal("Player\n", Find<Text>("Names").text);
        Assert.Equal(Record + "\n", Find<Text>("Times").text);
        Assert.Empty(errors);
    }

    // While the dad does the candles, a toy baby lies on a stove at his left, which he turns on: the meat challenge
    // isn't running, and the toy baby burns all the same.
    [Fact]
    public void AToyBabyOnAStoveBurnsWhileAnotherChallengeRuns()
    {
        Type("click Challenges", "click Candles", "wait 0.5");
        // The stove is built by hand: a small box collider tagged "Turn On" on layer 8, and an
        // Oven whose coil renderer is its own MeshRenderer.
        var stove = new GameObject("Cooker", typeof(BoxCollider), typeof(PhotonView), typeof(MeshRenderer));
        (stove.layer, stove.tag, stove.transform.position) = (8, "Turn On", new Vector3(-11.2f, 1.6f, -10));
        stove.GetComponent<BoxCollider>().size = Vector3.one * 0.2f;
        var oven = stove.AddComponent<Oven>();
        (oven.coilRenderer, oven.cookSpeed) = (stove.GetComponent<MeshRenderer>(), 150);
        // The trigger above the stove sends AddBaby to the stove, and the kinematic Rigidbody
        // keeps the toy baby from falling while the stove cooks it.
        var top = new GameObject("CookerTop", typeof(BoxCollider)).AddComponent<SendObjMessage>();
        (top.obj, top.message, top.GetComponent<BoxCollider>().isTrigger) = (stove, "AddBaby", true);
        var toy = new GameObject("Toy Baby", typeof(Animator), typeof(Rigidbody), typeof(PoolBaby));
        toy.GetComponent<Rigidbody>().isKinematic = true;
        toy.transform.position = top.transform.position = new Vector3(-12, 0.5f, -12);
        var doll = new GameObject("Baby Doll", typeof(BoxCollider), typeof(MeshRenderer)).AddComponent<CookableToyBaby>();
        doll.transform.SetParent(toy.transform, false);
        (doll.babyRend, doll.smokeEffect) = (doll.GetComponent<MeshRenderer>(), new GameObject("Toy Smoke"));

        // Turning the view 45 to the left faces the stove, so Interact turns it on rather than the
        // sink.
        Type("axis Mouse X -45", "axis Mouse X 0", "press p1 Interact", "wait 2");
        Assert.Contains("[ActionText] You Turn On the Cooker", screen.ToString());
        // Cooking must leave an object named Burnt Baby and a clone of the toy's smoke object,
        // though the candles challenge is the one running.
        Assert.NotNull(GameObject.Find("Burnt Baby"));
        Assert.NotNull(GameObject.Find("Toy Smoke(Clone)"));
        Assert.Empty(errors);
    }

    [Fact]
    public void ABallThrownHardKnocksThePictureDownAndTheChallengeCompletes()
    {
        Type("click Challenges", "click Pictures", "wait 0.5", "press p1 Interact", "wait 0.5");
        Assert.Contains("[ActionText] You Pick Up the Ball", screen.ToString());
        Assert.NotNull(GameObject.Find("Picture").GetComponent<HingeJoint>());

        // Turning 45 to the right and interacting throws the ball at the picture; the test passes
        // only if the hit breaks the picture's HingeJoint.
        Type("axis Mouse X 45", "axis Mouse X 0", "press p1 Interact", "wait 0.5");
        Assert.Contains("[ActionText] You Drop the Ball", screen.ToString());
        Assert.Null(GameObject.Find("Picture").GetComponent<HingeJoint>());
        Assert.Null(GameObject.Find("PictureChallenge"));
        Assert.Contains("[Title] Challenge complete!", screen.ToString());
        Assert.Empty(errors);
    }
}
