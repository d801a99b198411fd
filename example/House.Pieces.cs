// The small pieces' objects: a fork behind the dad, a TV to his left, a pool with a leaf in it to his right, the
// score text, the console with its mask, and Daddy's Nightmare's lights and spawn point.
using UnityEngine;
using UnityEngine.UI;

public static partial class House
{
    /// <summary>
    /// Layer 8 with a tag is the pairing every interactable in the house uses, and the tag names
    /// the kind of action: "Grab" here, "Open" for doors, "Turn On" for the TV and stove, "Press"
    /// for the microwave keys, "Lock" for the oven lock.
    /// </summary>
    static partial void BuildPieces()
    {
        var fork = Obj("Fork", null, typeof(BoxCollider), typeof(Rigidbody), typeof(PhotonView));
        fork.layer = 8;
        fork.tag = "Grab";
        fork.transform.position = new Vector3(0, 1.6f, -1.2f);
        fork.GetComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.3f);
        fork.AddComponent<Fork>().changeName = false;
        fork.AddComponent<NetworkMovementRB>();

        var tv = Obj("TV", null, typeof(BoxCollider), typeof(PhotonView), typeof(MeshRenderer));
        tv.layer = 8;
        tv.tag = "Turn On";
        tv.transform.position = new Vector3(-1.2f, 1.6f, 0);
        // The box is thin along x. The TV stands at x = -1.2, so its broad face points back toward
        // the dad's spawn at x = 0.
        tv.GetComponent<BoxCollider>().size = new Vector3(0.1f, 0.6f, 1);
        var screen = tv.AddComponent<TV>();
        // camMats holds one bare material built from a null shader, since there is no art; only
        // its name, MonitorScreen, sets it apart.
        screen.camMats = new[] { new Material((Shader)null) { name = "MonitorScreen" } };
        screen.babyCam = Obj("MonitorCam", null, typeof(Camera));
        // The monitor camera starts inactive and is handed to the TV script that way.
        screen.babyCam.SetActive(false);

        var pool = Obj("Pool", null, typeof(BoxCollider));
        // The trigger is 2 m tall and centred at y = 1, so it spans the floor's top (y = 0) to y =
        // 2, and x from 1 to 2. The leaf at (1.2, 1.6, 0) therefore starts inside it.
        pool.layer = 4;
        pool.transform.position = new Vector3(1.5f, 1, 0);
        pool.GetComponent<BoxCollider>().size = new Vector3(1, 2, 1);
        pool.GetComponent<BoxCollider>().isTrigger = true;
        var leaf = Obj("Leaf", null, typeof(BoxCollider), typeof(Rigidbody), typeof(PhotonView), typeof(Grab));
        leaf.layer = 18;
        leaf.transform.position = new Vector3(1.2f, 1.6f, 0);
        leaf.GetComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
        var skim = pool.AddComponent<PoolTrigger>();
        skim.triggerHolder = pool;
        skim.poolObjs.Add(leaf);
        pool.AddComponent<PoolChore>();
        // Canvas is found by name. It already exists because BuildPieces runs from BuildHouse, at
        // the end of BuildGame, after the HUD was made.
        Label("ScoreText", GameObject.Find("Canvas"), "");

        var console = Obj("Console", null, typeof(RectTransform)).AddComponent<Console>();
        var line = Obj("ConsoleLine", console.gameObject, typeof(RectTransform)).AddComponent<InputField>();
        line.textComponent = Label("Text", line.gameObject, "");
        // The console's line starts inactive; its Text is a child so the InputField shows what is
        // typed.
        line.gameObject.SetActive(false);
        // Nothing is wired to these two objects; they exist only to be found by name.
        Obj("MaskParent", null, typeof(RectTransform));
        Obj("Background", null, typeof(RectTransform), typeof(Image));

        // Daddy's Nightmare's lights and spawn point.
        var pnm = GameObject.Find("NetworkManager").GetComponent<PhotonNetworkManager>();
        var nightmare = Obj("DaddysNightmare", null).AddComponent<DisableLights>();
        nightmare.lights = new[] { Obj("HouseLight", null, typeof(Light)) };
        nightmare.babyLights = new[] { Obj("BabyLight", null, typeof(Light)) };
        nightmare.dadLights = new[] { Obj("DadLight", null, typeof(Light)) };
        // The whole Daddy's Nightmare object, with its three light groups, is handed to the
        // network manager inactive.
        nightmare.gameObject.SetActive(false);
        pnm.daddysNightmareObj = nightmare.gameObject;
        pnm.dadNightmareSpawnPos = new[] { Obj("DadNightmareSpawn", null).transform };
        pnm.dadNightmareSpawnPos[0].position = new Vector3(-5, 1, -5);
    }
}
