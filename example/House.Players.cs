// The players' jobs: a taser on a shelf at the dad's front left, a stun trap behind the baby, and a candy and the
// Hungry Games packs in a row at the baby's right, each 1.5 m further along.
using UnityEngine;

public static partial class House
{
    /// <summary>
    /// The order matters: index 0 becomes the Candy, and every later entry becomes a pack with an
    /// Enhancer. Each entry's index also sets its place in the row.
    /// </summary>
    static readonly string[] treats = { "Candy", "Health Pack", "Stamina Pack", "Jump Pack", "Speed Pack", "Bulk Pack" };

    static partial void BuildPlayerJobs()
    {
        var taser = Obj("Taser", null, typeof(BoxCollider), typeof(Rigidbody), typeof(PhotonView), typeof(NetworkMovementRB));
        // Layer 11 with "LeftGrab" is the same pairing the turret uses, and each of them carries a
        // LeftHand script.
        taser.layer = 11;
        taser.tag = "LeftGrab";
        taser.transform.position = new Vector3(-0.85f, 1.6f, 0.85f);
        taser.GetComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.3f);
        var shot = taser.AddComponent<Taser>();
        shot.fx = Prefab("TaserSpark", () => Obj("TaserSpark", null));
        shot.taserSound = Prefab("TaserSound", () => Obj("TaserSound", null, typeof(AudioSource)));
        var hand = taser.AddComponent<LeftHand>();
        hand.taser = shot;
        // mainCol is the taser's own box, the same one sized just above.
        hand.mainCol = taser.GetComponent<BoxCollider>();
        hand.changeName = false;
        hand.kineticAtStart = true;

        var trap = Obj("Stun Trap", null, typeof(BoxCollider));
        // The baby spawns at (5, 0.3, 0), so the trap is 1.5 m behind it. Its 0.5 m box centred at
        // y = 0.25 spans from the floor's top up to 0.5.
        trap.transform.position = new Vector3(5, 0.25f, -1.5f);
        trap.GetComponent<BoxCollider>().size = new Vector3(0.6f, 0.5f, 0.6f);
        trap.GetComponent<BoxCollider>().isTrigger = true;
        trap.AddComponent<StunTrap>();

        for (int i = 0; i < treats.Length; i++)
        {
            var treat = Obj(treats[i], null, typeof(BoxCollider), typeof(PhotonView), typeof(MeshRenderer));
            treat.layer = 11;
            treat.tag = "Eat";
            // x = 6.5 + 1.5 * i gives Candy 6.5, Health Pack 8, Stamina Pack 9.5, Jump Pack 11,
            // Speed Pack 12.5 and Bulk Pack 14. Each is at z = 0.7, beside the baby's spawn.
            treat.transform.position = new Vector3(6.5f + 1.5f * i, 0.5f, 0.7f);
            treat.GetComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.3f);
            // Only the Candy gets the MeshRenderer and one bare material. The packs instead get a
            // child named "Pills" and an Enhancer.
            if (i == 0)
            {
                var candy = treat.AddComponent<Candy>();
                candy.currentMesh = treat.GetComponent<MeshRenderer>();
                candy.mats = new[] { new Material((Shader)null) };
            }
            else
            {
                Obj("Pills", treat);
                treat.AddComponent<Enhancer>();
            }
        }
    }
}
