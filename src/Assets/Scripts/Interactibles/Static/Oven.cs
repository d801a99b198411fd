/*
 * Runs a stovetop burner whose knob toggles heat for every client. Each toggle flips state, starts
 * TurnKnob to rotate the knob, and fades the coil's emission up or down over two seconds before
 * telling any registered pan whether it can cook. While the burner is on, Update adds heat to each
 * tracked baby. AddBaby and RemoveBaby keep that list by name, and TogglePan registers or clears
 * the pan. Once RPCLockKnob has set locked, Interact ignores further toggles.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Oven : MonoBehaviour
{
    public float temp;
    public Renderer coilRenderer;

    /// <summary>
    /// Degrees the knob turns per toggle: TurnKnob rotates at targetTurn * 2 degrees per second for
    /// half a second, so the default 30 gives about 30 degrees.
    /// </summary>
    public float targetTurn = 30;

    public bool state = false;

    public GameObject textObj;
    public bool babyOn;
    public bool canCook;
    public BabyStats babyStats;
    public List<GameObject> babys = new List<GameObject>();

    public PhotonView netView;

    public GameObject pan;
    public CookingArea panScript;

    public float cookSpeed = 50;

    public bool locked = false;

	// Use this for initialization
	void Start () {
        netView = GetComponent<PhotonView>();
    }

    public virtual IEnumerator Interact(GameObject inputObj)
    {
        if (!locked)
        {
            // When networked, every client, this one included, runs RPCInteract; offline the same
            // sequence runs here.
            if (PhotonNetwork.connected)
                netView.RPC("RPCInteract", PhotonTargets.All);
            else
            {
                float timer = 0;
                state = !state;
                StartCoroutine(TurnKnob());

                if (state)
                {

                    while (timer < 2)
                    {
                        // Emission grows with the timer squared, so at timer 2 it reaches (0.5*2,
                        // 0.075*2, 0) * 3 = (3, 0.45, 0), the same color the SetEmissive call
                        // below gives to global illumination.
                        coilRenderer.material.SetColor("_EmissionColor", new Color(0.5f * timer, 0.075f * timer, 0, 1) * (timer * 1.5f));
                        timer += Time.deltaTime;
                        yield return null;
                    }

                    DynamicGI.SetEmissive(coilRenderer, new Color(1, 0.15f, 0, 1) * 3);

                    if (pan)
                        pan.SendMessage("CanCook", true);
                }
                else
                {
                    timer = 2;
                    while (timer > 0)
                    {
                        coilRenderer.material.SetColor("_EmissionColor", new Color(0.5f * timer, 0.075f * timer, 0, 1) * (timer * 1.5f));
                        timer -= Time.deltaTime;
                        yield return null;
                    }

                    DynamicGI.SetEmissive(coilRenderer, new Color(1, 0.15f, 0, 1) * 3);

                    if (pan)
                        pan.SendMessage("CanCook", false);
                }
            }
        }
    }

    public virtual void LockKnob()
    {
        // Offline this does nothing, so locked stays false.
        if (PhotonNetwork.connected)
            netView.RPC("RPCLockKnob", PhotonTargets.All);
    }



    [PunRPC]
    public virtual void RPCLockKnob()
    {
        locked = true;
    }

    [PunRPC]
    public virtual IEnumerator RPCInteract()
    {
        float timer = 0;
        state = !state;
        StartCoroutine(TurnKnob());

        if (state)
        {

            while (timer < 2)
            {
                coilRenderer.material.SetColor("_EmissionColor", new Color(0.5f * timer, 0.075f * timer, 0, 1) * (timer * 1.5f));
                timer += Time.deltaTime;
                yield return null;
            }

            DynamicGI.SetEmissive(coilRenderer, new Color(1, 0.15f, 0, 1) * 3);

            if (pan)
                pan.SendMessage("CanCook", true);
        }
        else
        {
            timer = 2;
            while (timer > 0)
            {
                coilRenderer.material.SetColor("_EmissionColor", new Color(0.5f * timer, 0.075f * timer, 0, 1) * (timer * 1.5f));
                timer -= Time.deltaTime;
                yield return null;
            }

            DynamicGI.SetEmissive(coilRenderer, new Color(1, 0.15f, 0, 1) * 3);

            if (pan)
                pan.SendMessage("CanCook", false);
        }
    }



    public virtual IEnumerator TurnKnob()
    {
        float timer = 0;

        if (state)
        {

            while (timer < 0.5f)
            {
                transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, transform.localEulerAngles.z + targetTurn * 2 * Time.deltaTime);
                timer += Time.deltaTime;
                yield return null;
            }
        }
        else
        {

            timer = 0.5f;
            while (timer > 0)
            {
                transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, transform.localEulerAngles.z - targetTurn * 2 * Time.deltaTime);
                timer -= Time.deltaTime;
                yield return null;
            }
        }
    }

    public virtual void Update()
    {
        for (int i = 0; i < babys.Count; i++)
        {
            if (state && babys[i].GetComponent<BabyStats>())
                babys[i].GetComponent<BabyStats>().heat += ((cookSpeed / 2) * Time.deltaTime);

            if (state && babys[i].GetComponent<CookableToyBaby>())
                babys[i].GetComponent<CookableToyBaby>().heat += ((cookSpeed / 2) * Time.deltaTime);
        }

        // canCook is set again every frame while the burner is on, so the pan regains it even if
        // it was cleared elsewhere.
        if (pan && state)
            panScript.canCook = true;
    }

    public virtual void AddBaby(string input)
    {
        babys.Add(GameObject.Find(input));
    }

    public virtual void RemoveBaby(string input)
    {
        for (int i = 0; i < babys.Count; i++)
        {
            if (babys[i].name == input)
            {
                // Decrementing i rechecks the element that shifted into this slot, so every entry
                // with the name is removed.
                babys.RemoveAt(i--);
            }
        }
    }

    public virtual void TogglePan(GameObject input)
    {
        // A name starting with "Fry" registers a pan only when none is held. Any call while a pan
        // is registered, whatever the input, switches that pan off and clears it. The name must be
        // at least three characters long.
        if (input.name.Substring(0, 3) == "Fry" && !pan)
        {
            pan = input.gameObject;
            panScript = pan.GetComponent<CookingArea>();
        }
        else if(pan)
        {
            pan.SendMessage("CanCook", false);
            pan = null;
        }
    }

}
