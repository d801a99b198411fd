/*
 * Turns keyboard, mouse and controller input into per-frame button states and pushes them to
 * whichever player, camera, item, animation, menu and chat components are assigned. Each entry in
 * btn has three binding slots: slots 0 and 1 hold key names, and slot 2 also carries a controller
 * axis and direction. Bindings live in PlayerPrefs under keys built from player, button index and
 * slot. Start records defaults, resets the slots and reloads saved bindings a frame later. UI
 * callbacks then rebind, clear or toggle single slots and save straight away.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using System.Collections;
using UnityStandardAssets;
using UnityStandardAssets.Characters.FirstPerson;

[System.Serializable]
public class ActionInput : MonoBehaviour
{
    /// <summary>
    /// Goes into every PlayerPrefs key, so each player value keeps its own saved bindings.
    /// </summary>
    public string player;
    public button[] btn = new button[12];
    public FirstPersonController myPlayer;
    public Crouch dadCrouch;
    public DadItemTargeting dadItem;
    public DadAnimator dadAnim;
    public ItemTargeting babyItem;
    public BabyAnimator babyAnim;

    public InGameMenuHelper igmh;
    public InGameMenuHelper igmh2;
    public DeathCam deathCam;
    public RpcChat rpcChat;
    public bool useControllerOnly;
    public bool useKeyboardOnly;

    /// <summary>
    /// Spliced into controller axis names and into "But..." key names, so the same bindings can
    /// read a different controller.
    /// </summary>
    public string joystickNum = "1";

    /// <summary>
    /// The UI object's name encodes the target: all but the last character is the button index and
    /// the last character is the slot. For example, "102" means button 10, slot 2. A new capture
    /// starts only when the button is not already setting one, and the slot is cleared and saved
    /// first.
    /// </summary>
    public virtual void SetButtonFromUI(GameObject inputObj)
    {
        string name = inputObj.name;
        int buttonNumber = int.Parse(name.Substring(0, name.Length - 1));
        int keyNumber = int.Parse(name.Substring(name.Length - 1, 1));
        if(!btn[buttonNumber].settingBtn)
        {
            ClearButton(inputObj);
            StartCoroutine(btn[buttonNumber].setButton(keyNumber, inputObj));
        }
    }

    /// <summary>
    /// Toggle objects carry one extra trailing character, so the slot is the second-to-last
    /// character. For example, "72T" means button 7, slot 2. A slot with no key ("None") can't be
    /// made toggleable, and the UI checkbox is forced back off.
    /// </summary>
    public virtual void SetToggleableFromUI(GameObject inputObj)
    {
        string name = inputObj.name;
        int buttonNumber = int.Parse(name.Substring(0, name.Length - 2));
        int keyNumber = int.Parse(name.Substring(name.Length - 2, 1));
        if(btn[buttonNumber].keycodes[keyNumber] != "None")
        {
            btn[buttonNumber].useToggle[keyNumber] = inputObj.GetComponent<Toggle>().isOn;
            SaveControls();
        }
        else inputObj.GetComponent<Toggle>().isOn = false;
    }

    public virtual IEnumerator Start()
    {
        // Runs before the reset loop below, so the "D_" defaults are whatever btn holds at this
        // point.
        SaveDefaultControls();
        // The first-run flag is keyed by the seventh character of this object's name. Only on the
        // first run are the current bindings written as the saved set, so the LoadControls call
        // further down has something to read.
        if(PlayerPrefs.GetInt("LoadedDefaultControls00" + gameObject.name[6], 0) == 0)
        {
            SaveControls();
            PlayerPrefs.SetInt("LoadedDefaultControls00" + gameObject.name[6], 1);
        }
        // Every slot is reset to "None", axis "0", direction 0 and no toggle. LoadControls then
        // uses these values as fallbacks for any key that was never saved.
        for(int i = 0; i < btn.Length; i++)
        {
            btn[i].isToggled = new bool[3];
            btn[i].useToggle = new bool[3];
            btn[i].axis = new string[3];
            btn[i].axis = new string[] { "0", "0", "0" };
            btn[i].keycodes = new string[] { "None", "None", "None" };
            btn[i].axisDirection = new float[3];
            btn[i].main = this;
        }
        // Loading is deferred to the end of the frame rather than done right after the reset.
        yield return new WaitForEndOfFrame();
        LoadControls();
    }

    public virtual void Update()
    {
        // The flags are cleared every frame, so isDown and isUp are true only on the frame they
        // happen.
        for(int buttonNumber =0; buttonNumber < btn.Length; buttonNumber++)
        {
            btn[buttonNumber].isDown = false;
            btn[buttonNumber].isHeld = false;
            btn[buttonNumber].isUp = false;
            btn[buttonNumber].jNum = joystickNum;
            // The analog value on slot 2 is used only when its sign matches the bound direction,
            // so one physical axis can drive two opposite buttons. For example, pushing the stick
            // negative feeds only the button bound with a negative direction. Keyboard-only mode
            // ignores it.
            if(Mathf.Sign(Input.GetAxis("Controller" + joystickNum + "Axis" + btn[buttonNumber].axis[2])) == Mathf.Sign(btn[buttonNumber].axisDirection[2]) && !useKeyboardOnly)
                btn[buttonNumber].axisVal = Input.GetAxis("Controller" + joystickNum + "Axis" + btn[buttonNumber].axis[2]);
            else btn[buttonNumber].axisVal = 0;
            for(int keyNumber =0; keyNumber < btn[buttonNumber].keycodes.Length; keyNumber++)
            {
                // Controller-only mode skips slots 0 and 1, and keyboard-only mode stops before
                // slot 2.
                if(keyNumber == 2 || !useControllerOnly)
                {
                    if(useKeyboardOnly && keyNumber == 2) break;
                    string keyCode = btn[buttonNumber].keycodes[keyNumber];
                    // Stored names beginning "But" are made controller-specific. For example,
                    // "Button0" with joystickNum "1" becomes "Joystick1Button0", which is then
                    // parsed as a KeyCode name.
                    if(keyCode.Length >= 3 && keyCode.Substring(0, 3) == "But") keyCode = "Joystick" + joystickNum + keyCode;
                    KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), keyCode);
                    if(Input.GetKeyDown(key))
                    {
                        btn[buttonNumber].isDown = true;
                        // A toggleable slot flips on each press. While it is toggled, isHeld stays
                        // true with the key released, and isUp is not raised.
                        if(btn[buttonNumber].useToggle[keyNumber])
                            btn[buttonNumber].isToggled[keyNumber] = !btn[buttonNumber].isToggled[keyNumber];
                    }
                    else if(Input.GetKey(key) || btn[buttonNumber].isToggled[keyNumber]) btn[buttonNumber].isHeld = true;
                    else if(Input.GetKeyUp(key)) btn[buttonNumber].isUp = true;
                }                
            }
        }
        if(myPlayer)
        {
            // Digital input eases toward -1, 0 or 1 with t = deltaTime × 60. At 60 fps t is 1 and
            // the value jumps straight there, while at 120 fps it moves halfway each frame. Analog
            // magnitudes are then added on top, positive for the first button and negative for the
            // second.
            myPlayer.xAxis = Mathf.Lerp(myPlayer.xAxis, (btn[2].isHeld ? 1 : 0) + (btn[3].isHeld ? -1 : 0), Time.deltaTime * 60) + Mathf.Abs(btn[2].axisVal) + -Mathf.Abs(btn[3].axisVal);
            myPlayer.yAxis = Mathf.Lerp(myPlayer.yAxis, (btn[0].isHeld ? 1 : 0) + (btn[1].isHeld ? -1 : 0), Time.deltaTime * 60) + Mathf.Abs(btn[0].axisVal) + -Mathf.Abs(btn[1].axisVal);

			if(deathCam)
			{
				deathCam.xAxis = Mathf.Lerp(deathCam.xAxis, (btn[2].isHeld ? 1 : 0) + (btn[3].isHeld ? -1 : 0), Time.deltaTime * 60) + Mathf.Abs(btn[2].axisVal) + -Mathf.Abs(btn[3].axisVal);
				deathCam.yAxis = Mathf.Lerp(deathCam.yAxis, (btn[0].isHeld ? 1 : 0) + (btn[1].isHeld ? -1 : 0), Time.deltaTime * 60) + Mathf.Abs(btn[0].axisVal) + -Mathf.Abs(btn[1].axisVal);
				deathCam.boost = btn[4].isHeld;
			}

            myPlayer.runButton = btn[4].isHeld;
            myPlayer.jumpButton = btn[5].isDown;
        
            // Mouse movement is added only when controller-only mode is off. Buttons 12 to 15
            // drive looking in both modes.
            if(!useControllerOnly)
            {
                myPlayer.m_MouseLook.xAxis = Input.GetAxis("Mouse X") + (btn[14].isHeld ? 1 : 0) + (btn[15].isHeld ? -1 : 0) + Mathf.Abs(btn[14].axisVal) + -Mathf.Abs(btn[15].axisVal);
                myPlayer.m_MouseLook.yAxis = Input.GetAxis("Mouse Y") + (btn[12].isHeld ? 1 : 0) + (btn[13].isHeld ? -1 : 0) + Mathf.Abs(btn[12].axisVal) + -Mathf.Abs(btn[13].axisVal);
            }
            else
            {
                myPlayer.m_MouseLook.xAxis = (btn[14].isHeld ? 1 : 0) + (btn[15].isHeld ? -1 : 0) + Mathf.Abs(btn[14].axisVal) + -Mathf.Abs(btn[15].axisVal);
                myPlayer.m_MouseLook.yAxis = (btn[12].isHeld ? 1 : 0) + (btn[13].isHeld ? -1 : 0) + Mathf.Abs(btn[12].axisVal) + -Mathf.Abs(btn[13].axisVal);
            }    
        }        

        if(dadItem)
        {
            // A trigger-style axis past 0.5 fires interact once and then stays blocked through
            // axisInUse until it drops below 0.5 again. A digital press fires on every isDown.
            if((Mathf.Abs(btn[7].axisVal) > 0.5f || btn[7].isDown))
            {
                if(!btn[7].axisInUse || btn[7].isDown)
                {
                    btn[7].axisInUse = true;
                    dadItem.interactButton = true;
                }
                else dadItem.interactButton = false;
            }
            else dadItem.interactButton = false;
            
            if(Mathf.Abs(btn[7].axisVal) < 0.5f)
                btn[7].axisInUse = false;
                
            dadItem.dropLeft = btn[9].isDown;
            
            // Same one-shot edge detection as interact, applied to button 8 for the left-hand use
            // action.
            if((Mathf.Abs(btn[8].axisVal) > 0.5f || btn[8].isDown))
            {
                if(!btn[8].axisInUse || btn[8].isDown)
                {
                    btn[8].axisInUse = true;
                    dadItem.useLeft = true;
                }
                else dadItem.useLeft = false;
            }
            else dadItem.useLeft = false;
            
            if(Mathf.Abs(btn[8].axisVal) < 0.5f)
                btn[8].axisInUse = false;
        }

        if(dadCrouch)
        {
            dadCrouch.crouchButton = btn[6].isHeld;
			dadCrouch.proneButton = btn[16].isHeld;
        }

        if(dadAnim)
        {
            dadAnim.xAxis = Mathf.Lerp(dadAnim.xAxis, (btn[2].isHeld ? 1 : 0) + (btn[3].isHeld ? -1 : 0), Time.deltaTime * 60) + Mathf.Abs(btn[2].axisVal) + -Mathf.Abs(btn[3].axisVal);
            dadAnim.yAxis = Mathf.Lerp(dadAnim.yAxis, (btn[0].isHeld ? 1 : 0) + (btn[1].isHeld ? -1 : 0), Time.deltaTime * 60) + Mathf.Abs(btn[0].axisVal) + -Mathf.Abs(btn[1].axisVal);
			
			dadAnim.runButton = btn[4].isHeld;
			dadAnim.proneButton = btn[16].isHeld;
        }


        // Repeats the item logic for the baby side, reusing the same axisInUse latches on buttons
        // 7 and 8.
        if(babyItem)
        {
            if((Mathf.Abs(btn[7].axisVal) > 0.5f || btn[7].isDown))
            {
                if(!btn[7].axisInUse || btn[7].isDown)
                {
                    btn[7].axisInUse = true;
                    babyItem.interactButton = true;
                }
                else babyItem.interactButton = false;
            }
            else babyItem.interactButton = false;
            
            if(Mathf.Abs(btn[7].axisVal) < 0.5f)
                btn[7].axisInUse = false;
                
            babyItem.dropLeft = btn[9].isDown;
            
            if((Mathf.Abs(btn[8].axisVal) > 0.5f || btn[8].isDown))
            {
                if(!btn[8].axisInUse || btn[8].isDown)
                {
                    btn[8].axisInUse = true;
                    babyItem.useLeft = true;
                }
                else babyItem.useLeft = false;
            }
            else babyItem.useLeft = false;
            
            if(Mathf.Abs(btn[8].axisVal) < 0.5f)
                btn[8].axisInUse = false;
        }

        if(babyAnim)
        {
            babyAnim.xAxis = Mathf.Lerp(babyAnim.xAxis, (btn[2].isHeld ? 1 : 0) + (btn[3].isHeld ? -1 : 0), Time.deltaTime * 60) + Mathf.Abs(btn[2].axisVal) + -Mathf.Abs(btn[3].axisVal);
            babyAnim.yAxis = Mathf.Lerp(babyAnim.yAxis, (btn[0].isHeld ? 1 : 0) + (btn[1].isHeld ? -1 : 0), Time.deltaTime * 60) + Mathf.Abs(btn[0].axisVal) + -Mathf.Abs(btn[1].axisVal);
            babyAnim.runButton = btn[4].isHeld;
        }

        // Button 11 is the menu press shared by both menu helpers and chat.
        if(igmh) igmh.menuButton = btn[11].isDown;
        if(igmh2) igmh2.menuButton = btn[11].isDown;

        if(rpcChat)
        {
            rpcChat.openChat = btn[10].isDown;
            rpcChat.menuButton = btn[11].isDown;
        }
    }

    /// <summary>
    /// Parses the slot from the object name the same way SetButtonFromUI does. It resets the slot's
    /// key, toggle, axis and direction, unchecks the matching "T" toggle, labels the child Text
    /// "None", and saves immediately.
    /// </summary>
    public virtual void ClearButton(GameObject inputObj)
    {
        string name = inputObj.name;
        int buttonNumber = int.Parse(name.Substring(0, name.Length - 1));
        int keyNumber = int.Parse(name.Substring(name.Length - 1, 1));
        btn[buttonNumber].keycodes[keyNumber] = "None";
        btn[buttonNumber].useToggle[keyNumber] = false;
        btn[buttonNumber].axis[keyNumber] = "0";
        btn[buttonNumber].axisDirection[keyNumber] = 0;        
        GameObject toggleObj = GameObject.Find(inputObj.name + "T");
        if(toggleObj) toggleObj.GetComponent<Toggle>().isOn = false;
        if(keyNumber == 2) btn[buttonNumber].axisDirection[2] = 0;
        inputObj.transform.GetChild(0).GetComponent<Text>().text = "None";
        
        SaveControls();
    }

    /// <summary>
    /// Key layout: "Player" + player + "Button" + i + "KeyCode" + j. For example, player "1",
    /// button 7, slot 2 gives "Player1Button7KeyCode2". Axis and direction are written only for
    /// slot 2.
    /// </summary>
    public virtual void SaveControls()
    {
        for(int i = 0; i < btn.Length; i++)
        {
            for(int j = 0; j < btn[i].keycodes.Length; j++)
            {
                PlayerPrefs.SetString("Player" + player + "Button" + i.ToString() + "KeyCode" + j.ToString(), btn[i].keycodes[j]);
                PlayerPrefs.SetInt("Player" + player + "Button" + i.ToString() + "Toggleable" + j.ToString(), btn[i].useToggle[j] ? 1 : 0);
                if(j == 2)
                {
                    PlayerPrefs.SetString("Player" + player + "Button" + i.ToString() + "Axis" + j.ToString(), btn[i].axis[2]);
                    PlayerPrefs.SetFloat("Player" + player + "Button" + i.ToString() + "AxisDirection" + j.ToString(), btn[i].axisDirection[2]);
                }

            }
        }       
    }

	/// <summary>
	/// Writes the same layout as SaveControls under a "D_" prefix, giving a separate snapshot that
	/// SetDefaultControls reads back.
	/// </summary>
	public virtual void SaveDefaultControls()
    {
        for(int i = 0; i < btn.Length; i++)
        {
            for(int j = 0; j < btn[i].keycodes.Length; j++)
            {
                PlayerPrefs.SetString("D_Player" + player + "Button" + i.ToString() + "KeyCode" + j.ToString(), btn[i].keycodes[j]);
                PlayerPrefs.SetInt("D_Player" + player + "Button" + i.ToString() + "Toggleable" + j.ToString(), btn[i].useToggle[j] ? 1 : 0);

                if(j == 2)
                {
                    PlayerPrefs.SetString("D_Player" + player + "Button" + i.ToString() + "Axis" + j.ToString(), btn[i].axis[2]);
                    PlayerPrefs.SetFloat("D_Player" + player + "Button" + i.ToString() + "AxisDirection" + j.ToString(), btn[i].axisDirection[2]);
                }
            }
        }
    }

    /// <summary>
    /// Copies the "D_" snapshot into btn, falling back to the current values for keys that are
    /// missing. It then overwrites the saved set and refreshes the UI labels.
    /// </summary>
    public virtual void SetDefaultControls()
    {
        for(int i = 0; i < btn.Length; i++)
        {
            for(int j = 0; j < btn[i].keycodes.Length; j++)
            {
                btn[i].keycodes[j] = PlayerPrefs.GetString("D_Player" + player + "Button" + i.ToString() + "KeyCode" + j.ToString(), btn[i].keycodes[j]);
                btn[i].useToggle[j] = PlayerPrefs.GetInt("D_Player" + player + "Button" + i.ToString() + "Toggleable" + j.ToString(), 0) == 1;

                if(j == 2)
                {
                    btn[i].axis[2] = PlayerPrefs.GetString("D_Player" + player + "Button" + i.ToString() + "Axis" + j.ToString(), btn[i].axis[2]);
                    btn[i].axisDirection[2] = PlayerPrefs.GetFloat("D_Player" + player + "Button" + i.ToString() + "AxisDirection" + j.ToString(), btn[i].axisDirection[2]);
                }
            }
        }
        SaveControls();
        LoadControlsNames();
    }

    /// <summary>
    /// Missing key names and axes keep the current values. A missing toggle entry reads as off.
    /// </summary>
    public virtual void LoadControls()
    {
        for(int i = 0; i < btn.Length; i++)
        {
            for(int j = 0; j < btn[i].keycodes.Length; j++)
            {
                btn[i].keycodes[j] = PlayerPrefs.GetString("Player" + player + "Button" + i.ToString() + "KeyCode" + j.ToString(), btn[i].keycodes[j]);
                btn[i].useToggle[j] = PlayerPrefs.GetInt("Player" + player + "Button" + i.ToString() + "Toggleable" + j.ToString(), 0) == 1;

                if(j == 2)
                {
                    btn[i].axis[2] = PlayerPrefs.GetString("Player" + player + "Button" + i.ToString() + "Axis" + j.ToString(), btn[i].axis[2]);
                    btn[i].axisDirection[2] = PlayerPrefs.GetFloat("Player" + player + "Button" + i.ToString() + "AxisDirection" + j.ToString(), btn[i].axisDirection[2]);
                }
            }
        }
    }

    /// <summary>
    /// UI labels are found by the name of button index plus slot, for example "72". For slot 2, the
    /// axis name is shown when its last character isn't "0", and the key name otherwise.
    /// </summary>
    public virtual void LoadControlsNames()
    {
        for(int i = 0; i < btn.Length; i++)
        {
            for(int j = 0; j < btn[i].keycodes.Length; j++)
            {
                GameObject keyText = GameObject.Find(i.ToString() + j.ToString());
                if(keyText)
                {
                    if(j == 2 && btn[i].axis[2].Substring(btn[i].axis[2].Length - 1, 1) != "0")
                        keyText.transform.GetChild(0).GetComponent<Text>().text = btn[i].axis[j];
                    else keyText.transform.GetChild(0).GetComponent<Text>().text = btn[i].keycodes[j];
                }

                GameObject toggleObj = GameObject.Find(i.ToString() + j.ToString() + "T");
                if(toggleObj) toggleObj.GetComponent<Toggle>().isOn = btn[i].useToggle[j];
            }
        }
    }

    public virtual void Main()
    {}
}
