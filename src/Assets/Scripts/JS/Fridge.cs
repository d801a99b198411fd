/*
 * Toggles an appliance that heats the babies listed in babys and, if it has a tumbler, spins that
 * tumbler. Interact flips state over Photon or locally; AddBaby and RemoveBaby keep the list by
 * object name.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Object = UnityEngine.Object;

[Serializable]
public class Fridge : MonoBehaviour
{
    public bool state;
    public GameObject textObj;
    public bool babyOn;
    public bool canCook;
    public BabyStats babyStats;
    public PhotonView netView;
    public float cookSpeed = 50;
    public Sink showerHandle;
    public List<GameObject> babys = new List<GameObject>();
    public bool isOn = true;
    public Transform washTumbler;
    public float maxRotSpeed;
    public float rotSpeed;
    public Vector3 dir;
    void Start()
    {
        if (washTumbler)
            dir = washTumbler.right;
        netView = GetComponent<PhotonView>();
    }

    public void Interact(GameObject inputObj)
    {
        if (PhotonNetwork.connected)
            netView.RPC("RPCInteract", PhotonTargets.All);
        else
        {
            state = !state;
        }
    }

    [PunRPC]
    public void RPCInteract()
    {
        state = !state;
    }

    void Update()
    {
        for (var i = 0; i < babys.Count; i++)
        {
            if (state && babys[i].GetComponent<BabyStats>())
            {
                // While on, each baby with BabyStats gains cookSpeed / 2 heat per second, which is
                // 25 at the default of 50; a linked showerHandle must also be on.
                if (showerHandle == null)
                    babys[i].GetComponent<BabyStats>().heat += (cookSpeed/2) * Time.deltaTime;
                else if (showerHandle.state == true)
                    babys[i].GetComponent<BabyStats>().heat += (cookSpeed / 2) * Time.deltaTime;
            }
        }

        if (showerHandle && washTumbler)
        {
            // Rotates by dir, the tumbler's right vector as read in Start; rotSpeed ramps by 50
            // per second up to maxRotSpeed while running and back down to 0 otherwise.
            washTumbler.Rotate(dir * Time.deltaTime * rotSpeed);
            if (state && showerHandle.state)
                rotSpeed = Mathf.Clamp(rotSpeed + (Time.deltaTime * 50), 0, maxRotSpeed);
            else
                rotSpeed = Mathf.Clamp(rotSpeed - (Time.deltaTime * 50), 0, maxRotSpeed);
        }
    }

    public void AddBaby(string input)
    {
        babys.Add(GameObject.Find(input));
    }

    public void RemoveBaby(string input)
    {
        for (var i = 0; i < babys.Count; i++)
        {
            // Stepping i back after RemoveAt rechecks the element that shifted into slot i, so
            // every entry with that name is removed.
            if (babys[i].name == input)
                babys.RemoveAt(i--);
        }
    }
}
