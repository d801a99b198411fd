/*
 * Holds one rebindable input action and a coroutine that waits for a key press, or for slot 2 a
 * controller axis, and stores it in that slot. Each frame the coroutine polls every KeyCode and,
 * for slot 2, nine controller axes. It then writes the captured name into keycodes or axis, shows
 * it on the first child Text of textObj, and calls SaveControls on main. settingBtn stays true for
 * the whole capture.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class button
{
    public string name;
    public bool isDown;
    public bool isHeld;
    public bool isUp;
    public float axisVal;
    public bool axisInUse;
    public string[] keycodes = new string[3];
    public bool[] useToggle = new bool[1];
    public bool[] isToggled = new bool[3];
    public string[] axis = new string[3];
    public float[] axisDirection = new float[3];
    public KeyCode[] defaultKeycodes = new KeyCode[1];
    public ActionInput main;
    /// <summary>
    /// Controller number held as text; it is parsed with int.Parse and spliced into axis names such
    /// as "Controller1Axis3".
    /// </summary>
    public string jNum;
    public bool settingBtn;

    public virtual IEnumerator setButton(int buttonNumber, GameObject textObj)
    {
        {
            settingBtn = true;
            textObj.transform.GetChild(0).GetComponent<Text>().text = "Press A Key";
            // GetKeyDown is true only in the frame of the press, so waiting one frame keeps the
            // press that started this coroutine from being captured.
            yield return null;
            string newButton = "None";
            int newAxis = -1;
            float axisDir = 0f;
            while (newButton == "None" && newAxis == -1)
            {
                IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(Enum.GetValues(typeof(KeyCode)));
                // When several keys go down in the same frame, the last one in KeyCode order wins.
                while (enumerator.MoveNext())
                {
                    KeyCode kcode = (KeyCode)enumerator.Current;
                    if (Input.GetKeyDown(kcode))
                    {
                        newButton = kcode.ToString();
                        UnityRuntimeServices.Update(enumerator, kcode);
                    }
                }
                if (buttonNumber == 2)
                {
                    for (int i = 0; i < 9; i++)
                    {
                        // Lowers jNum to the number of connected controllers, so "3" with two
                        // connected becomes "2".
                        if (Input.GetJoystickNames().Length < int.Parse(jNum))
                        {
                            jNum = Input.GetJoystickNames().Length.ToString();
                        }
                        float tempAxis = Input.GetAxis(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Controller", jNum), "Axis"), i));
                        // 0.2 acts as a dead zone. The signed reading is kept as axisDir, so -0.8
                        // records the negative direction.
                        if (Mathf.Abs(tempAxis) > 0.2f)
                        {
                            newAxis = i;
                            axisDir = Input.GetAxis(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Controller", jNum), "Axis"), i));
                        }
                    }
                }
                yield return null;
            }
            if (newButton != "None")
            {
                // Names shorter than nine characters skip the prefix test, so Substring never runs
                // past the end. "Joystick1Button0" keeps "Button0" after its first nine characters
                // are dropped.
                if (newButton.Length < 9 || newButton.Substring(0, 8) != "Joystick")
                {
                    keycodes[buttonNumber] = newButton;
                    textObj.transform.GetChild(0).GetComponent<Text>().text = keycodes[buttonNumber];
                }
                else
                {
                    keycodes[buttonNumber] = newButton.Substring(9, newButton.Length - 9);
                    textObj.transform.GetChild(0).GetComponent<Text>().text = keycodes[buttonNumber];
                }
            }
            else if (newAxis != -1 && buttonNumber == 2)
            {
                axis[buttonNumber] = newAxis.ToString();
                axisDirection[buttonNumber] = axisDir;
                textObj.transform.GetChild(0).GetComponent<Text>().text = axis[buttonNumber];
            }
            main.SaveControls();
            settingBtn = false;
        }
    }
}
