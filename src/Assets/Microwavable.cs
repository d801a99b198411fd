using UnityEngine;

public class Microwavable : MonoBehaviour
{
    public float cookTime;
    public bool cooked;
    // Start is called before the first frame update
    public void Start()
    {
        
    }

    // Update is called once per frame
    public void Update()
    {
        
    }
    public void CookedFor(float cookedTime)
    {
        // With a 0.05 tolerance, a cookTime of 3 accepts any cookedTime above 2.95. The cooked
        // flag makes MicrowaveCooked fire only once.
        if ((cookedTime>(cookTime-0.05f))&&!cooked)
        {
            gameObject.SendMessage("MicrowaveCooked");
            cooked = true;
        }
    }
}
