/*
 * Counts presses of the C key; TakeShot only increments count.
 */
using UnityEngine;

public class ScreenShoterino : MonoBehaviour
{


    public int count;

	public void Start ()
	{

	}

	public void Update ()
	{
        if (Input.GetKeyDown("c"))
        {
            TakeShot();
        }
	}

	public void TakeShot(){
	
		count = count + 1;

	}

}
