/*
 * Small menu and HUD behaviours driven by PlayerPrefs and key input: showing an object from a
 * flag, skipping a disclaimer, a backquote console for commands, a countdown that can cut the
 * lights, and an averaged FPS readout.
 */
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ActivateIfPP : MonoBehaviour
{

	public GameObject obj;

	public string playerPref;

	public virtual void Start()
	{
	}

	public virtual void OnEnable()
	{
		// A missing key counts as 1, so obj stays hidden unless the pref has been set to 0.
		obj.SetActive(PlayerPrefs.GetInt(playerPref, 1) == 0);
	}

	public virtual void Main()
	{
	}

}

[System.Serializable]
public class CheckDisclaimer : MonoBehaviour
{

	public bool skip;

	public virtual void Start()
	{
		int didSee = PlayerPrefs.GetInt("PADisclaimer", 0);
		// Skips only when skip is set and SawDisclaimer has stored 1 in an earlier visit.
		if ((didSee == 1 && skip))
		{
			StartCoroutine(SkipDisclaimer());
		}
	}

	public virtual void SawDisclaimer()
	{
		PlayerPrefs.SetInt("PADisclaimer", 1);
	}

	public virtual IEnumerator SkipDisclaimer()
	{
		// Waits one frame before loading scene index 1.
		yield return null;
		Application.LoadLevel(1);
	}

	public virtual void Main()
	{
	}

}

[System.Serializable]
public partial class Console : MonoBehaviour
{

	public string consoleLine;

	public GameObject obj;

	public Text txt;

	public GameObject[] objNames;

	public virtual void Start()
	{
		// Needs a "Console" object with a "ConsoleLine" child holding an InputField and a "Text"
		// child. GameObject.Find only finds active objects, so "Console" must be active when Start
		// runs.
		obj = GameObject.Find("Console").transform.Find("ConsoleLine").gameObject;
		txt = obj.transform.Find("Text").GetComponent<Text>();
	}

	public virtual void NewInput(string input)
	{
		consoleLine = input;
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.BackQuote))
		{
			Destroy(GameObject.Find("ConsoleLine Input Caret"));
			// Backquote toggles the line and clears it. Focus is given only when the line has just
			// been opened.
			obj.SetActive(!obj.activeSelf);
			obj.GetComponent<InputField>().text = string.Empty;
			if (obj.activeSelf)
			{
				obj.GetComponent<InputField>().ActivateInputField();
			}
		}
		if (Input.GetKeyDown(KeyCode.Return) && obj.activeSelf)
		{
			Destroy(GameObject.Find("ConsoleLine Input Caret"));
			obj.SetActive(!obj.activeSelf);
			// Reads the command from the InputField's displayed text child before the field is
			// cleared.
			StartCoroutine(CheckCommand(txt.text));
			obj.GetComponent<InputField>().text = string.Empty;
		}
	}

	public virtual IEnumerator CheckCommand(string cmd)
	{

		// Console Commands
		if (cmd == "-noArrows")
		{
			PlayerPrefs.SetInt("HideArrows", 1);
		}
		if (cmd == "-arrows")
		{
			PlayerPrefs.SetInt("HideArrows", 0);
		}

		if (cmd == "-seealperfectzoom")
		{
			GameObject.Find("MaskParent").SetActive(false);
			GameObject.Find("Background").SetActive(false);
		}
		if (cmd == "-seeal")
		{
			StartCoroutine(CloseMask());
		}

		if (cmd == "-hideui")
		{
			// Finds the four HUD objects while they are still active. Once hidden, Find could not
			// get them back, so the array is kept for "-showui".
			objNames = new GameObject[] { GameObject.Find("P1Text"), GameObject.Find("P2Text"), GameObject.Find("FPSText"), GameObject.Find("Target Arrows") };
			objNames[0].SetActive(false);
			objNames[1].SetActive(false);
			objNames[2].SetActive(false);
			objNames[3].SetActive(false);
		}
		// Each element is restored only if its setting asks for it. HUD parts that are turned off
		// in settings stay hidden.
		if (cmd == "-showui" && objNames.Length > 0)
		{
			if (PlayerPrefs.GetInt("ShowFPS", 0) == 1)
			{
				objNames[2].SetActive(true);
			}
			if (PlayerPrefs.GetInt("StatusBar", 0) == 1)
			{
				objNames[0].SetActive(true);
				objNames[1].SetActive(true);
			}
			if (PlayerPrefs.GetInt("HideArrows", 0) == 0)
			{
				objNames[3].SetActive(true);
			}
		}
		yield return null;
	}

	public virtual void Main()
	{
	}

}

[System.Serializable]
public class Countdown : MonoBehaviour
{

	public float startTime;

	public GameObject menuObj;

	private float timer;

	private Text textComp;

	public GameObject sound;

	public bool lightsOut;

	public GameObject sky;

	public PhotonNetworkManager netManager;

	public virtual void Start()
	{
		timer = startTime;
		textComp = GetComponent<Text>();
		netManager = GameObject.Find("NetworkManager").GetComponent<PhotonNetworkManager>();
	}

	public virtual void Update()
	{
		timer -= Time.deltaTime;
		// "f0" rounds, so "1" shows while the timer is roughly between 0.5 and 1.5. lightsOut
		// makes the lights-out step fire once, and only in game mode 4.
		textComp.text = timer.ToString("f0");
		if (((textComp.text == "1" && (! lightsOut)) && netManager.curGameMode == 4))
		{
			lightsOut = true;
			Instantiate(sound);
			sky.SendMessage("Switch");
			GameObject.Find("LightHolder").SendMessage("AllGoOut");
		}

	}

	public virtual void Main()
	{
	}

}

[System.Serializable]
public class FpsDisplay : MonoBehaviour
{

	public float updateInterval;

	private Text textComp;

	private float accum;

	private int frames;

	private float timeleft;

	public FpsDisplay()
	{
		updateInterval = 0.5f;
	}

	public virtual void Start()
	{
		timeleft = updateInterval;
		textComp = GetComponent<Text>();
	}

	public virtual void Update()
	{
		timeleft -= Time.deltaTime;
		// Each frame adds its instant rate. For example, 30 frames at 1/60 s each add 60, so the
		// shown average is 60. Scaled time raises or lowers the value.
		accum += Time.timeScale / Time.deltaTime;
		frames++;
		if (! (timeleft > 0))
		{
			textComp.text = RuntimeServices.op_Addition(string.Empty, (accum / frames).ToString("f0"));
			timeleft = updateInterval;
			accum = 0;
			frames = 0;
		}
	}

	public virtual void Main()
	{
	}

}
