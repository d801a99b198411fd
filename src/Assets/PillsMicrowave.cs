/*
 * Makes the pill edible once it finishes cooking. It is renamed with its view ID padded to five
 * digits (1001 gives "Radioactive Pill01001"), retagged, and given particles and a self-destroying
 * MakeSick, and it loses its Fork.
 */
using UnityEngine;

public class PillsMicrowave : MonoBehaviour
{
    public GameObject particleSys;
    public GameObject crunch;
    // Start is called before the first frame update
    public void Start()
    {
        
    }

    public void MicrowaveCooked()
    {
        name = "Radioactive Pill" +GetComponent<PhotonView>().viewID.ToString("00000");
        particleSys.SetActive(true);
        gameObject.tag = "DadEat";
        gameObject.AddComponent(typeof(MakeSick));
        MakeSick sickMaker = GetComponent<MakeSick>();
        sickMaker.destruct = true;
        sickMaker.soundObj = crunch;
        Destroy(GetComponent<Fork>());
    }
}
