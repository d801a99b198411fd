// The objects of the mended messages' jobs: a quick 1v1 match online as the dad, the
// multi-display option, a microwave with a pill in it behind the dad on his left (its "9" key at his eye level,
// "Start" below it), a turret at his front right with an oven under it (its lock below the turret, its door lower).
using UnityEngine;
using UnityEngine.UI;

public static partial class House
{
    static partial void BuildMends()
    {
        var pnm = GameObject.Find("NetworkManager").GetComponent<PhotonNetworkManager>();
        var menuRoot = GameObject.Find("Menu");
        var menu = menuRoot.GetComponent<MenuController>();
        var quick = menu.menus[13];
        quick.name = "QuickMatchMenu";
        Label("Title", quick, "Quick Match");
        Btn("PlayAsDaddy", quick, () => pnm.SetIsDad(true), () => pnm.ChangeLobby("StandardMatchmaking"));
        Btn("QuickMatch", GameObject.Find("MainMenu"), pnm.ConnectToPhoton, () => menu.ChangeToMenu(13));
        var split = GameObject.Find("SplitOptions").GetComponent<SplitOptionsController>();
        Btn("MultiDisplayUp", split.gameObject, split.RaiseMultiDisplay);

        // The microwave: its keys send their number, or "Cook", to the panel, which cooks what is inside.
        var inside = Obj("Microwave", null, typeof(BoxCollider)).AddComponent<InsideMicrowave>();
        inside.transform.position = new Vector3(-0.85f, 1.5f, -0.85f);
        inside.GetComponent<BoxCollider>().size = new Vector3(0.4f, 0.3f, 0.4f);
        inside.GetComponent<BoxCollider>().isTrigger = true;
        var panel = Obj("MicrowaveDisplay", inside.gameObject, typeof(RectTransform), typeof(Text), typeof(AudioSource)).AddComponent<MicrowavePanel>();
        panel.clockScript = panel.gameObject.AddComponent<DigitalClock>();
        panel.whatsCookin = inside;
        MicrowaveKey("9", new Vector3(-0.5f, 1.6f, -0.5f), panel, "AddNumber", "9");
        MicrowaveKey("Start", new Vector3(-0.5f, 1f, -0.5f), panel, "Cook", "");
        var pill = Obj("Pill", null, typeof(PhotonView), typeof(Rigidbody), typeof(BoxCollider));
        pill.transform.position = inside.transform.position;
        pill.GetComponent<BoxCollider>().size = new Vector3(0.05f, 0.05f, 0.05f);
        pill.AddComponent<Fork>().changeName = false;
        pill.AddComponent<Microwavable>().cookTime = 0.25f;
        var pills = pill.AddComponent<PillsMicrowave>();
        pills.particleSys = Obj("RadioactiveGlow", pill);
        pills.particleSys.SetActive(false);

        // The turret: the one who holds it turns with it, and its Use shoots a cannon ball the way he looks.
        var turret = Obj("Turret", null, typeof(PhotonView), typeof(Rigidbody), typeof(BoxCollider), typeof(NetworkMovementRB));
        turret.layer = 11;
        turret.tag = "LeftGrab";
        turret.transform.position = new Vector3(0.5f, 1.6f, 0.5f);
        turret.GetComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.3f);
        var t = turret.AddComponent<Turrent>();
        t.balls = new[] { Obj("Ball", turret) };
        t.shootPos = Obj("ShootPos", turret).transform;
        t.shootPos.localPosition = new Vector3(0, 0, 0.3f);
        t.bullet = Prefab("CannonBall", () =>
        {
            var ball = Obj("CannonBall", null, typeof(PhotonView), typeof(Rigidbody), typeof(SphereCollider));
            ball.GetComponent<SphereCollider>().radius = 0.1f;
            ball.AddComponent<CannonBall>();
            return ball;
        });
        var hand = turret.AddComponent<LeftHand>();
        hand.turrent = t;
        hand.changeName = false;

        // The oven under the turret: its lock closes its door and locks it.
        var door = Obj("Oven Door", null, typeof(BoxCollider), typeof(PhotonView));
        door.layer = 8;
        door.tag = "Open";
        door.transform.position = new Vector3(0.5f, 0.4f, 0.5f);
        door.GetComponent<BoxCollider>().size = new Vector3(0.05f, 0.4f, 0.4f);
        door.AddComponent<Cabinet2>().lockSound = Prefab("LockSound", () => Obj("LockSound", null));
        var ovenLock = Obj("Oven Lock", null, typeof(BoxCollider), typeof(PhotonView), typeof(Image));
        ovenLock.layer = 8;
        ovenLock.tag = "Lock";
        ovenLock.transform.position = new Vector3(0.5f, 1f, 0.5f);
        ovenLock.GetComponent<BoxCollider>().size = new Vector3(0.05f, 0.2f, 0.2f);
        ovenLock.AddComponent<OvenLock>().OvenDoor = door;
    }

    static void MicrowaveKey(string name, Vector3 at, MicrowavePanel panel, string msg, string param)
    {
        var key = Obj(name, null, typeof(BoxCollider), typeof(PhotonView));
        key.layer = 8;
        key.tag = "Press";
        key.transform.position = at;
        key.GetComponent<BoxCollider>().size = new Vector3(0.05f, 0.2f, 0.2f);
        var send = key.AddComponent<InteractSendMessage>();
        send.obj = panel.gameObject;
        send.msg = msg;
        send.param = param;
    }
}
