using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Scene-wide match state. It ends the round according to netManager.curGameMode, and it owns the
/// chore list and the clocks. dadObjs and babyObjs are filled by the AddDad and AddBaby RPCs, and
/// an entry turns null once that player leaves, so every loop over them checks for null first.
/// </summary>
public class GameStateController : MonoBehaviour
{
    //Inspector
    public GameObject inGameMenu;
    public GameObject[] clocks;
    public bool choresDone;
    public DishwareCount dishHolder;
    public GameObject smokeDetector;
    public bool gameOver;
    public float time;
    public GameObject inGameUI;
    public AudioSource radio;
    public GameObject[] notes;
    public GameObject[] possibleChores;
    public GameObject[] choreObjects;
    public bool[] completedChores;
    public string[] choreTexts;
    public int choresToDo;
    public Text[] textObj;
    public Text[] strikeThrough;
    public int[] lines;
    public PhotonView netView;
    public PhotonNetworkManager netManager;
    public List<GameObject> dadObjs = new List<GameObject>();
    public List<GameObject> babyObjs = new List<GameObject>();
    public bool allMustDie = false;

    //Achievements
    public AchievementManager achievementManager;

    //Dadlympics Scores
    public DadlympicsScoreTracker dadScores;

    //Start called before the first frame update - Used here to set values
    void Start()
    {
        //Setting the reference to the Achievement Manager
        achievementManager = GameObject.Find("AchievementManager").GetComponent<AchievementManager>();

        //Setting reference to the photon network view
        netView = GetComponent<PhotonView>();
        //Setting reference to the network manager
        netManager = GameObject.Find("NetworkManager").GetComponent<PhotonNetworkManager>();

        //Initializing the size of the array of chore objects based on the amount of chores the player has to do
        choreObjects = new GameObject[choresToDo];

        //Initializing the size of the array of completed chores based on the amount of chores the player has to do
        completedChores = new bool[choresToDo];
        
    }

    //Called when the dad wins
    public void DadWins()
    {
        // Modes 0, 1, 2 and 4 use the first block and mode 3 (Dadlympics) uses the second. Any
        // other mode value does nothing here.
        Debug.LogError("Dad Wins");
        //Checking for possible wins based on the current game mode
        if (netManager.curGameMode == 0 || netManager.curGameMode == 1 || netManager.curGameMode == 2 || netManager.curGameMode == 4)
        {
            //If the game is over, the baby has won
            if(!gameOver)
            {
                //Adding to the Chore master achievement
                achievementManager.AddToAchievement(6, 1);

                //Checking for achievement -> I'm Okay!
                BabyStats babyStats = GameObject.Find("BabyCam").transform.parent.gameObject.GetComponent<BabyStats>();
                // All three baby stats must be below 10, except that sickness may also equal 10.
                if (babyStats.sickness <= 10f && babyStats.drownness < 10f && babyStats.heat < 10f)
                    achievementManager.AddToAchievement(7, 1);

                //If the game is in offline mode, the camera must be turned off directly
                if (PhotonNetwork.offlineMode)
                {
                    // Both players are turned off before the win cam is enabled. TurnOffPlayer
                    // disables each Camera and AudioListener, which leaves the win cam as the only
                    // active view.
                    GameObject.Find("BabyCam").SendMessage("TurnOffPlayer");
                    GameObject.Find("DadCam").SendMessage("TurnOffPlayer");
                    GameObject.Find("DadCam").SendMessage("ActivateWinCam");
                }
                else
                {
                    //Looping through the objects mark as the dad for the game
                    for (int i = 0; i < dadObjs.Count; i++)
                    {
                        //If the player has not left the game yet, turn off this player
                        if (dadObjs[i] != null)
                            dadObjs[i].transform.GetChild(0).SendMessage("TurnOffPlayer");
                    }

                    //Looping through the list again
                    for (int i = 0; i < dadObjs.Count; i++)
                    {
                        //If the player has not left the game yet, activate the camera on the dad with the lowest id
                        if (dadObjs[i] != null)
                        {
                            // Only the first dad still present, in list order, gets the win cam.
                            // The break keeps a second dad from activating one too.
                            dadObjs[i].transform.GetChild(0).SendMessage("ActivateWinCam");
                            break;
                        }
                    }
                    //Looping through all baby objects
                    for (int i = 0; i < babyObjs.Count; i++)
                    {
                        //If the baby has not left, turn off its character
                        if (babyObjs[i] != null)
                            babyObjs[i].transform.GetChild(0).SendMessage("TurnOffPlayer");
                    }
                }
                //Sending message to enable the visual win state menu
                inGameMenu.SendMessage("ChangeToMenu", 1);
                //Removing the inGameUI
                DisableInGameUI();
                //So the game doesn't repeatedly change to the end menu
                gameOver = true;
            }
            else BabyWins();
        }

        // Mode 3 sets gameOver but never reads it, so repeated calls run this block again. If no
        // present dad matches the tracker's first entry, players are turned off but the end menu
        // is never shown.
        if (netManager.curGameMode == 3)
        {
            //Updating the dadlympicsscore tracker
            dadScores = GameObject.Find("AllScores").GetComponent<DadlympicsScoreTracker>();

            //Letting the code know that the game is over
            gameOver = true;

            //Turning off all players in the scene
            for (int i = 0; i < dadObjs.Count; i++)
            {
                //If the player hasn't left
                if (dadObjs[i] != null)
                    dadObjs[i].transform.GetChild(0).SendMessage("TurnOffPlayer");
            }

            //Doing final calculation for the person with the highest score and setting them as the winner
            for (int i = 0; i < dadObjs.Count; i++)
            {
                // This is a reference comparison between the same GameObject instances in both
                // lists.
                if(dadObjs[i] != null && dadObjs[i] == dadScores.dadObjs[0])
                {
                    dadObjs[i].transform.GetChild(0).SendMessage("ActivateWinCam");
                    //Sending message to enable the visual win state menu
                    inGameMenu.SendMessage("ChangeToMenu", 1);
                    //Removing the inGameUI
                    DisableInGameUI();
                    break;
                }
            }
        }
    }

    /// <summary>
    /// When true, the baby result in modes 0–2 is held back until the dead count covers every baby.
    /// </summary>
    [PunRPC]
    //Networked call to change the all must die state
    public void SetAllMustDie(bool input)
    {
        allMustDie = input;
    }

    /// <summary>
    /// Entries are kept in arrival order, and nothing rejects duplicates. That order decides which
    /// baby is checked first in BabyWins.
    /// </summary>
    [PunRPC]
    //Networked adding of the baby objects so they aren't null
    public void AddBaby(GameObject input)
    {
        babyObjs.Add(input);
    }
    /// <summary>
    /// Entries are kept in arrival order, and nothing rejects duplicates. The first present dad in
    /// this order gets the win cam in DadWins.
    /// </summary>
    [PunRPC]
    //Networked adding of the dad objects so they aren't null
    public void AddDad(GameObject input)
    {
        dadObjs.Add(input);
    }

    //Called when the baby wins
    public void BabyWins()
    {
        //Checking for possible wins based on the current game mode
        Debug.LogError("Baby Wins");
        // The guard makes every call after the first do nothing, so the end menu and achievements
        // run once per match.
        if (!gameOver)
        {
            //Turning off the cameras for everyone if the game is in Offline mode
            if (PhotonNetwork.offlineMode)
            {
                GameObject.Find("BabyCam").SendMessage("TurnOffPlayer");
                GameObject.Find("DadCam").SendMessage("TurnOffPlayer");
                GameObject.Find("BabyCam").SendMessage("ActivateWinCam");
            } 
            else
            {
                // In mode 2 the inner scan always returns at its last index. It ends the game only
                // when exactly one baby is neither dead nor gone. For example, with 4 babies of
                // which 3 are dead or null, deadcount is 3 = 4 - 1 and the survivor wins. With 2
                // out of 4, it returns and the match goes on.
                if (netManager.curGameMode == 0 || netManager.curGameMode == 1 || netManager.curGameMode == 2)
                {
                    //Checking for possible babies to be all dead besides one
                    int deadcount = 0;
                    for (int j = 0; j < babyObjs.Count; j++)
                    {
                        //If the game is in multitouch mode (Chaos), do the check for the player count.
                        if (netManager.curGameMode == 2)
                        {
                            //Counting the babies that are dead or have left the game (null): either way they are out
                            for (int i = 0; i < babyObjs.Count; i++)
                            {
                                // A null entry counts the same as a dead one, because a player who
                                // left cannot win.
                                if (babyObjs[i] == null || babyObjs[i].GetComponent<BabyStats>().dead)
                                    deadcount++;

                                //At the last baby, whether it is still in the game or has left
                                {
                                    if (i == babyObjs.Count - 1)
                                    {
                                        if (deadcount == babyObjs.Count - 1)
                                        {
                                            //Turning off all baby camera players
                                            for (int k = 0; k < babyObjs.Count; k++)
                                            {
                                                //Turning off the win cam for the section to win, if the player has not left
                                                if (babyObjs[k] != null)
                                                {
                                                    // Every present baby, including the survivor, has
                                                    // its win cam reset and is turned off. The
                                                    // survivor's cam is then re-enabled alone below.
                                                    babyObjs[k].transform.GetChild(0).SendMessage("DeactivateWinCam");

                                                    babyObjs[k].transform.GetChild(0).SendMessage("TurnOffPlayer");
                                                }
                                            }
                                            
                                            //Looping through all babies
                                            for (int w = 0; w < babyObjs.Count; w++)
                                            {
                                                //If the baby has not left the game and it is not dead
                                                if (babyObjs[w] != null && !babyObjs[w].GetComponent<BabyStats>().dead)
                                                {
                                                    //Turning on the baby win camera
                                                    babyObjs[w].transform.GetChild(0).SendMessage("ActivateWinCam");

                                                    //Sending animation call to fly up
                                                    babyObjs[w].SendMessage("EndGameFlyUp");

                                                    //Sending message to enable the visual win state menu
                                                    inGameMenu.SendMessage("ChangeToMenu", 2);
                                                    //Removing the inGameUI
                                                    DisableInGameUI();
                                                    //So the game doesn't repeatedly change to the end menu
                                                    gameOver = true;
                                                    return;
                                                }
                                            }
                                        }
                                        else return;
                                    }
                                }
                            }
                        }
                    }

                    //Checking for baby objs that are not null
                    for (int i = 0; i < babyObjs.Count; i++)
                    {
                        // Babies are examined in list order, and the first non-null entry usually
                        // decides the outcome. A living baby takes the win cam unless allMustDie
                        // holds the game open. A dead baby takes it only when allMustDie is off.
                        if (babyObjs[i] != null)
                        {
                            //Checking if the baby is dead
                            if(babyObjs[i].GetComponent<BabyStats>().dead)
                            {
                                //Checking for all dead settings
                                if (allMustDie)
                                {
                                    //Adding one to the dead count
                                    deadcount++;

                                    //Checking for the achievement
                                    if (netManager.curGameMode == 1 && i == babyObjs.Count - 1)
                                    {
                                        //Checking for achievement -> Cat and Mouse
                                        if (deadcount == 1 && babyObjs.Count > 1 && netManager.playerObj.GetComponent<BabyStats>() != null && netManager.playerObj.GetComponent<BabyStats>().dead)
                                            achievementManager.AddToAchievement(17, 1);

                                        //If the deadcount equals the amount of babies, it is the last player and we can end the game
                                        if (deadcount == babyObjs.Count)
                                        {
                                            //Activating win cam
                                            babyObjs[i].transform.GetChild(0).SendMessage("ActivateWinCam");
                                            // In mode 1 with allMustDie set, the game ends only at
                                            // the last index, and only once every baby has been
                                            // counted dead.
                                            break;
                                        }
                                        //If the dead count does not equal the baby objs count we need more checking before ending the game
                                        else return;
                                    }
                                } else
                                {
                                    //Activating win cam
                                    babyObjs[i].transform.GetChild(0).SendMessage("ActivateWinCam");
                                    break;
                                }
                            }
                            //If a player is not dead, we know the game is over
                            else
                            {
                                // With allMustDie set, any baby still alive keeps the match
                                // running.
                                if (allMustDie) return;
                                //Enabling the camera of the player that didn't die
                                babyObjs[i].transform.GetChild(0).SendMessage("ActivateWinCam");
                                break;
                            }
                        }
                        //If the for loop iterated up to the amount of baby objs, we know no other player obj is not null and we can turn off all players
                        if (i == babyObjs.Count - 1)
                            return;
                    }

                    //Turning off all other players
                    for (int i = 0; i < babyObjs.Count; i++)
                    {
                        //If the player has not left the game yet
                        if (babyObjs[i] != null)
                            babyObjs[i].transform.GetChild(0).SendMessage("TurnOffPlayer");
                    }
                }
                //If this is desert derby
                if (netManager.curGameMode == 4)
                {
                    //Turning off all players to start
                    for (int i = 0; i < dadObjs.Count; i++)
                    {
                        //If the player hasn't left
                        if (dadObjs[i] != null)
                            dadObjs[i].transform.GetChild(0).SendMessage("TurnOffPlayer");
                    }
                    //Turning off all players to start
                    for (int i = 0; i < babyObjs.Count; i++)
                    {
                        //If the player hasn't left
                        if (babyObjs[i] != null)
                            babyObjs[i].transform.GetChild(0).SendMessage("TurnOffPlayer");
                    }
                    //Looping through Dads
                    for (int i = 0; i < dadObjs.Count; i++)
                    {
                        // In mode 4 the first present dad whose DadPowerUps reports dead gets the
                        // win cam. If none is dead, control falls through to the shared
                        // end-of-game code below.
                        if(dadObjs[i] != null)
                        {
                            //If the player has not left
                            if (dadObjs[i].GetComponent<DadPowerUps>().dead)
                            {
                                dadObjs[i].transform.GetChild(0).SendMessage("ActivateWinCam");
                                //Sending message to enable the visual win state menu
                                inGameMenu.SendMessage("ChangeToMenu", 2);
                                //Removing the inGameUI
                                DisableInGameUI();
                                //So the game doesn't repeatedly change to the end menu
                                gameOver = true;
                                return;
                            }
                        }
                    }
                    
                }
            }

            //Actually turning off the players
            for (int i = 0; i < dadObjs.Count; i++)
            {
                //If the player has not left the game yet
                if (dadObjs[i] != null)
                    dadObjs[i].transform.GetChild(0).SendMessage("TurnOffPlayer");
            }

            //Checking for achievements -> Kabooom! and Gotcha!
            GameObject cam = GameObject.Find("DadCam");
            // Achievement checks run only when an object named "DadCam" exists. The Substring(0,
            // 3) prefix tests throw if a target or player name is shorter than three characters.
            if (cam != null)
            {
                print(cam.name);
                print(cam.transform.position);

                //Initializing temp variable to store the dad cam to be the direct script reference instead
                DadItemTargeting dadCamInfo = GameObject.Find("DadCam").transform.parent.gameObject.GetComponent<DadItemTargeting>();

                //If the target exists and if the target object is a baby, add the kaboom achievement or gotcha achievement
                if (dadCamInfo.curTarget && dadCamInfo.curTarget.name.Substring(0, 3) == "Bab" && netManager.playerObj.name.Substring(0, 3) == "Dad")
                    achievementManager.AddToAchievement(9, 1);

                //Add the call and response achievement because the baby collected an item
                if (!dadCamInfo.sawBaby && netManager.playerObj.name.Substring(0, 3) == "Bab")
                    achievementManager.AddToAchievement(9, 1);

                //Checking for achievement -> Used Every Power
                achievementManager.AddToAchievement(15, 1);
            }

            //Sending message to enable the visual win state menu
            inGameMenu.SendMessage("ChangeToMenu", 2);
            //Removing the inGameUI
            DisableInGameUI();
            //So the game doesn't repeatedly change to the end menu
            gameOver = true;
        }
        
    }
    //The following functions were created to help fix the issue with clock syncing. Instead of having each individual clock syncing perfectly to the second, I made it
    //only one clock function to start its count, which will trigger for all the others.

    //Starts the clock. Called by this script since it's easier to have one function to start all the clocks
    public void StartClocks()
    {
        //Activating all of the clocks in the clocks array
        for (int i = 0; i < clocks.Length; i++)
            clocks[i].SendMessage("StartTime");
        // When the clocks start, the radio becomes fully 3D-positioned at half volume.
        radio.spatialBlend = 1;
        radio.volume = 0.5f;
    }

    //Chooses the chores at random for each player to do.
    public void ChooseChores()
    {
        //Iterating through the amount of chores the player has to do
        for (int i = 0; i < choresToDo; i++)
        {
            //Finding a random chore for the player
            int randomItem = Random.Range(0, possibleChores.Length);
            // Random.Range with ints excludes the upper bound, so randomItem falls in
            // 0..possibleChores.Length - 1. The same chore can be drawn for two slots.
            // possibleChores, choreTexts and lines are indexed together and must stay the same
            // length. choreObjects is sized in Start, and textObj and strikeThrough need at least
            // choresToDo entries.
            choreObjects[i] = possibleChores[randomItem];
            textObj[i].text = choreTexts[randomItem];
            for (int j = 0; j < lines[randomItem]; j++)
            {
                // The underscores are appended to the existing text, not written over it. lines of
                // 3 adds three runs, and a second call stacks more on top.
                strikeThrough[i].text = strikeThrough[i].text + "______________________";
            }

            // The strike stays hidden until ToggleChore marks the slot complete.
            strikeThrough[i].gameObject.SetActive(false);

            // The slot index and chore index are buffered, so players who join later rebuild the
            // same list through RPCSetChores.
            choreObjects[i].SendMessage("StartChore", i);
            //Networked call to let the other players know what chore it is
            netView.RPC("RPCSetChores", PhotonTargets.OthersBuffered, i, randomItem);
        }//lines finds the widest and then everything filles to match
    }
    //Checks to see if all chores are completed. Called at the end of each chore being finished, returning true allows the game to progress
    public bool CheckChoreCompletion()
    {
        //Iterating through the completedChore list
        for (int i = 0; i < completedChores.Length; i++)
        {
            //If any chore completion index is false, immediately return false
            if (!completedChores[i])
                return false;
        }
        //If all chore completion indexes were true, return true
        return true;
    }

    //Networked sync of chores to other players
    [PunRPC]
    public void RPCSetChores(int i, int input)
    {
        //Setting the chore object to the message from another player
        choreObjects[i] = possibleChores[input];
        //Setting the text of the chore ui to hold the chore that is being done from the other player
        textObj[i].text = choreTexts[input];
        //Adding strike regions to cross off for the completed chore
        for (int j = 0; j < lines[input]; j++)
        {
            strikeThrough[i].text = strikeThrough[i].text + "______________________";
        }
        strikeThrough[i].gameObject.SetActive(false);
        // This mirrors ChooseChores without the random draw, so every client shows the same chore
        // in slot i.
        choreObjects[i].SendMessage("StartChore", i);
    }

    //Disables the inGameUI, usually when the game is over
    public void DisableInGameUI()
    {
        inGameUI.SetActive(false);
    }

    //Will strike or unstrike the ingameui chore to relay the completion of a chore to the user
    public void ToggleChore(int input)
    {
        // This flips the state rather than setting it, so a second call for the same slot marks
        // the chore undone again. The strike is visible exactly while the chore is complete.
        completedChores[input] = !completedChores[input];
        strikeThrough[input].gameObject.SetActive(completedChores[input]);
    }
}
