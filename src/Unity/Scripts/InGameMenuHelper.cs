using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class InGameMenuHelper : MonoBehaviour
{
    public GameObject inGameMenu;
    public bool menuOn = false;
    public bool gameOver = false;
    public GameObject deathCam;
    public bool owned;
    public GameObject tabMenu;
    public GameObject tabMenuPrefab;
    public GameObject otherCam;
    FirstPersonController fpsCont;

    public bool menuButton;

    public bool allowMenuControl = true;
    // Use this for initialization
    void Start()
    {
        inGameMenu = GameObject.Find("InGameMenu");
        fpsCont = transform.parent.GetComponent<FirstPersonController>();
    }

    public void DeactivateMenuControl()
    {
        allowMenuControl = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (owned)
        {
            if (menuButton && !gameOver)
            {
                menuOn = !menuOn;
                if (menuOn)
                {
                    if(allowMenuControl)
                        inGameMenu.SendMessage("ChangeToMenu", (object)0);
                    fpsCont.haltInput = true;
                }
                else
                {
                    if (allowMenuControl)
                        inGameMenu.SendMessage("DeactivateAll");
                    fpsCont.haltInput = false;
                    TurnOnPlayer();
                }
            }
            if(menuOn && !deathCam.GetComponent<DeathCam>().spectateMode)
            {
                if(allowMenuControl && Mathf.Abs(Input.GetAxis("Mouse Y")) > .2f)
                {
                    Cursor.visible = true;
                    Cursor.lockState = CursorLockMode.None;
                }
            }
            else if(allowMenuControl)
            {
                Cursor.visible = false;
                Cursor.lockState = CursorLockMode.Locked;
            }
        }
    }

    public void TurnOnPlayer()
    {
        menuOn = false;
        fpsCont.haltInput = false;
        transform.parent.SendMessage("UpdateControls");

        if (PhotonNetwork.offlineMode && !GameObject.Find("BabyChallengeManager") && !GameObject.Find("ChallengeManager"))
            gameObject.SendMessage("UseSplitScreen", gameObject.GetComponent<SplitscreenHelper>().playNum);
    }

    //Used to fix issue with having two game states. Calls from the network manager
    public void SetOwned()
    {
        //Bool for controlling the functionality of the menu
        owned = true;
    }

    public void TurnOffPlayer()
    {
        menuOn = true;
        fpsCont.enabled = false;
        gameOver = true;
        GetComponent<Camera>().enabled = false;
        GetComponent<AudioListener>().enabled = false;
    }

    public void ActivateWinCam()
    {
        deathCam.SetActive(true);
    }

    public void DeactivateWinCam()
    {
        deathCam.SetActive(false);
    }

    //Will make do nothing essentially
    [PunRPC]
    public void GasolineClean()
    {
    }
}
