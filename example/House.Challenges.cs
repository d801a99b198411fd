// The dad's challenges: the challenge menu from the main menu, the ChallengeManager (child 6 of ManagerObjects,
// off until a challenge starts), its timer and challenge-done menu, the candles challenge (three candles over a sink
// that the dad turns on, the water rising to put them out) and the pictures challenge (a picture on the wall that a
// ball thrown hard knocks down); the leaderboards menu with the candles' board. And a baby's challenge: the
// BabyChallengeManager (child 7, off too), sharing the timer and the done menu, its cooking challenge (3), the
// baby on the stove, and its bedroom challenge (9), the baby running from an AI dad to the bedroom in front of it.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class House
{
    static partial void BuildChallenges()
    {
        // Six empty managers go first so that the ChallengeManager added next is child 6 of
        // ManagerObjects and the BabyChallengeManager added later is child 7.
        var managers = Obj("ManagerObjects", null);
        for (int i = 0; i < 6; i++) Obj("Manager" + i, managers);
        var cm = Add<ChallengeManager>("ChallengeManager", managers);
        cm.gameObject.SetActive(false);
        // Every per-challenge array is indexed by challenge id and must be as long as challenges:
        // 0 is the candles, 1 the pictures.
        cm.challenges = new[] { "Put Out the Candles", "Knock Down the Pictures" };
        // Each challenge allows 60 s; 5 s or less earns gold, 10 s or less silver.
        cm.challengeTimes = new[] { 60f, 60f };
        cm.challengeCount = new[] { 1f, 1f };
        cm.curChallengeCounts = new[] { 0f, 0f };
        cm.challengeGoldTimes = new[] { 5f, 5f };
        cm.challengeSilverTimes = new[] { 10f, 10f };
        // Neither of the dad's challenges activates an object, so both slots stay null.
        cm.objToActivate = new GameObject[2];
        cm.choreSpawnPositions = new[] { Obj("CandlesSpawn", null).transform, Obj("PicturesSpawn", null).transform };
        cm.choreSpawnPositions[0].position = new Vector3(-10, 1, -10);
        cm.choreSpawnPositions[1].position = new Vector3(10, 1, -10);
        cm.challengeRetryObj = Prefab("ChallengeRetry", () => Obj("ChallengeRetry", null, typeof(ChallengeRetry)));

        // Spawned out of the way: the baby of the dad's challenges has its stats off, the dad of the baby's challenges
        // his targeting.
        ((GameObject)Resources.Load("babyObj 1")).GetComponent<BabyStats>().enabled = false;
        ((GameObject)Resources.Load("dadObj 1")).GetComponent<DadItemTargeting>().enabled = false;
        var pnm = GameObject.Find("NetworkManager").GetComponent<PhotonNetworkManager>();
        // A scene that already has a sponge spawner keeps it; one is built only when the network
        // manager has none.
        if (pnm.spongeSpawner == null)
        {
            var sponges = Obj("SpongeSpawner", null).AddComponent<DadlympicsSpawner>();
            sponges.sponge = Prefab("Sponge", () => Obj("Sponge", null, typeof(PhotonView)));
            sponges.spongeSpawns = new[] { Obj("SpongeSpawn", null) };
            pnm.spongeSpawner = sponges.gameObject;
        }

        var timerUI = Obj("ChallengeTimerUI", GameObject.Find("Canvas"), typeof(RectTransform));
        var timer = Label("ChallengeTimer", timerUI, "").gameObject.AddComponent<TimerChallenge>();
        timer.cManager = cm;
        timer.gCol = Color.yellow; timer.sCol = Color.gray; timer.bCol = new Color(0.8f, 0.5f, 0.2f);
        cm.timerObj = timer.gameObject;
        // The timer UI stays hidden until a challenge runs. Both managers share this one timer.
        timerUI.SetActive(false);

        var inGame = GameObject.Find("InGameMenu").GetComponent<MenuController>();
        cm.inGameMenu = inGame.gameObject;
        // Menu 11 is the challenge-done menu. BabyStats opens menu 12 when the baby fails.
        var done = inGame.menus[11];
        Label("Title", done, "Challenge complete!");
        cm.curFinishedTimeObj = Label("YourTime", done, "");
        cm.recordFinishedTimeObj = Label("BestTime", done, "");
        var bcm = Add<BabyChallengeManager>("BabyChallengeManager", managers);
        bcm.gameObject.SetActive(false);
        // The baby's arrays hold 10 slots indexed by challenge id, and only slots 3 and 9 are
        // filled. Slot 3 must match cookChallengeId in BabyStats, and slot 9 must match the id set
        // on the bedroom trigger below.
        bcm.challenges = new[] { "", "", "", "Cook Yourself", "", "", "", "", "", "Get to the Bedroom" };
        bcm.challengeTimes = new[] { 0, 0, 0, 60f, 0, 0, 0, 0, 0, 60f };
        bcm.challengeCount = new[] { 0, 0, 0, 1f, 0, 0, 0, 0, 0, 1f };
        bcm.curChallengeCounts = new float[10];
        bcm.challengeGoldTimes = new[] { 0, 0, 0, 5f, 0, 0, 0, 0, 0, 5f };
        bcm.challengeSilverTimes = new[] { 0, 0, 0, 10f, 0, 0, 0, 0, 0, 10f };
        bcm.objToActivate = new GameObject[10];
        var bedroomSpawn = Obj("BedroomSpawn", null).transform;
        bedroomSpawn.position = new Vector3(-5, 0.3f, 10);
        // The cooking challenge starts at the network manager's usual baby spawn. The bedroom
        // challenge starts at bedroomSpawn.
        bcm.choreSpawnPositions = new[] { null, null, null, pnm.babySpawnPos, null, null, null, null, null, bedroomSpawn };
        bcm.timerObj = timer.gameObject;
        // The retry object and both time labels are shared, so one done menu serves both managers.
        bcm.challengeRetryObj = cm.challengeRetryObj;
        bcm.inGameMenu = inGame.gameObject;
        bcm.curFinishedTimeObj = cm.curFinishedTimeObj;
        bcm.recordFinishedTimeObj = cm.recordFinishedTimeObj;
        // The done menu is both managers': its Retry is the one of the challenge that ran.
        Btn("Retry", done, () => { if (bcm.challengeMode) bcm.Retry(); else cm.Retry(); });
        Btn("MainMenu", done, () => inGame.StartCoroutine(inGame.QuitToMainMenu()));

        var menu = GameObject.Find("Menu").GetComponent<MenuController>();
        var challenges = menu.menus[2];
        Label("Title", challenges, "Challenges");
        // A challenge's button: it sets its manager's challenge mode, then its starter begins the challenge.
        void Challenge(string name, string code, ChallengeManager dad, BabyChallengeManager baby, UnityAction mode)
        {
            var button = Btn(name, challenges, mode);
            var starter = button.gameObject.AddComponent<ChallengeStarter>();
            (starter.challengeManager, starter.babyChallengeManager) = (dad, baby);
            // Btn adds the mode action first, so the manager is in challenge mode before
            // StartChallenge runs.
            button.onClick.AddListener(() => starter.StartChallenge(code));
        }
        Challenge("Candles", "0000", cm, null, () => cm.SetChallengeMode(true));
        Challenge("CookYourself", "0303", null, bcm, () => bcm.SetChallengeMode(true));
        Challenge("Pictures", "0101", cm, null, () => cm.SetChallengeMode(true));
        Challenge("GetToTheBedroom", "0909", null, bcm, () => bcm.SetChallengeMode(true));
        Btn("Back", challenges, () => menu.ChangeToMenu(0));
        Btn("Challenges", menu.menus[0], () => menu.ChangeToMenu(2));

        // The leaderboards: a board's button chooses it and downloads its rows (names and times).
        var boards = menu.menus[5];
        boards.name = "LeaderboardsMenu";
        var buttons = boards.AddComponent<LeaderboardButtons>();
        buttons.cTitle = Label("Title", boards, "Leaderboards").gameObject.AddComponent<TextChanger>();
        var rows = Obj("LeaderboardContent", boards, typeof(RectTransform)).AddComponent<ScoreObjCreater>();
        rows.playerName = Label("Names", rows.gameObject, "");
        rows.playerScore = Label("Times", rows.gameObject, "");
        // The board is chosen before its scores are downloaded, so the download reads the chosen
        // board.
        Btn("CandlesBoard", boards, () => buttons.ChangeLeaderboard("Candles"), () => buttons.SendTo("DownloadScores"));
        Btn("Back", boards, () => menu.ChangeToMenu(0));
        Btn("Leaderboards", menu.menus[0], () => menu.ChangeToMenu(5));

        // The sink: its handle turns the water on, and the rising water reaches the candles.
        var sink = Obj("Sink", null, typeof(BoxCollider), typeof(PhotonView));
        sink.layer = 8;
        sink.tag = "Turn On";
        sink.transform.position = new Vector3(-10, 1.6f, -8.8f);
        sink.GetComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
        // The water box is 0.8 wide at x -10, spanning x -10.4 to -9.6. All three candles, at x
        // -10.3, -10.0 and -9.7, stand within that width.
        var water = Obj("SinkWater", null, typeof(BoxCollider));
        water.layer = 4;
        water.transform.position = new Vector3(-10, 0.7f, -8.6f);
        water.GetComponent<BoxCollider>().size = new Vector3(0.8f, 0.1f, 0.5f);
        water.GetComponent<BoxCollider>().isTrigger = true;
        var bath = water.AddComponent<BathWater>();
        // The water fills and drains at the same rate.
        bath.fillSpeed = bath.emptySpeed = 0.1f;
        bath.fullHeight = 0.9f;
        bath.drownHeight = 10;
        var wet = water.AddComponent<SendObjMessage>();
        wet.obj = water;
        wet.water = true;
        sink.AddComponent<Sink>().waterObj = water;

        // The candles are counted by a PictureKnockDown like the pictures. Its challengeId keeps
        // its default here, while the pictures' one is set to 1.
        var counter = Add<PictureKnockDown>("CandleCounter", cm.gameObject);
        for (int i = 1; i <= 3; i++)
        {
            var candle = Obj("Candle (" + i + ")", null, typeof(BoxCollider), typeof(Rigidbody), typeof(Candle));
            // With i = 1..3 this gives x = -10.3, -10.0 and -9.7, so the candles stand 0.3 m
            // apart.
            candle.transform.position = new Vector3(-10.3f + 0.3f * (i - 1), 0.85f, -8.6f);
            candle.GetComponent<BoxCollider>().size = new Vector3(0.05f, 0.1f, 0.05f);
            Obj("Flame", candle);
            Obj("Glow", candle);
            counter.pictures.Add(candle);
        }

        // A picture on the wall 2 m to the dad's right and 1 m behind him, hung by a joint that a hard hit breaks, and a
        // ball on a shelf in front of him: he picks it up, swings round to his right and lets go, and the ball flies on
        // the way it swung, out to his right and back, into the picture.
        var knockDown = Add<PictureKnockDown>("PictureChallenge", cm.gameObject);
        // 1 is the index of "Knock Down the Pictures".
        knockDown.challengeId = 1;
        var picture = Obj("Picture", null, typeof(BoxCollider), typeof(Rigidbody), typeof(PictureJointBreak));
        picture.transform.position = new Vector3(12, 1.6f, -11);
        picture.GetComponent<BoxCollider>().size = new Vector3(0.6f, 0.4f, 0.1f);
        // The joint breaks only when the force on it exceeds 100, so a gentle touch leaves the
        // picture hanging.
        picture.AddComponent<HingeJoint>().breakForce = 100;
        knockDown.pictures.Add(picture);
        var ball = Obj("Ball", null, typeof(SphereCollider), typeof(Rigidbody), typeof(PhotonView), typeof(Grab));
        ball.layer = 18;
        ball.transform.position = new Vector3(10, 1.6f, -9);
        ball.GetComponent<SphereCollider>().radius = 0.1f;

        // The bedroom challenge: the AI dad, off until the challenge starts, behind the baby; the bedroom in front.
        var aiDad = Obj("AIDad", null, typeof(AIDaddyFollow));
        // The AI dad stands at z 6, the baby spawns at z 10 and the bedroom trigger is at z 12.
        // The baby starts 4 m ahead of the dad and 2 m short of the bedroom.
        aiDad.transform.position = new Vector3(-5, 0, 6);
        aiDad.SetActive(false);
        // The dad is stored in slot 9, the bedroom challenge's id.
        bcm.objToActivate[9] = aiDad;
        var bedroom = Obj("Bedroom", null, typeof(BoxCollider));
        bedroom.transform.position = new Vector3(-5, 0.5f, 12);
        bedroom.GetComponent<BoxCollider>().isTrigger = true;
        // Entering this trigger reports challenge 9.
        bedroom.AddComponent<SendToBabyChallenge>().challengeId = 9;
    }
}
