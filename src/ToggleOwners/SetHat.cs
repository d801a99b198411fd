/*
 * Applies a character's saved hat and sunglasses choices by activating the matching child of each
 * holder. The choices are stored in PlayerPrefs under keys built from charName. Only the owning
 * PhotonView broadcasts them through the UpdateHat RPC, so every client shows the same items.
 * Start also moves the locally chosen items onto specific render layers.
 */
using System;

[global::System.Serializable]
public class SetHat : global::UnityEngine.MonoBehaviour {
    public global::UnityEngine.GameObject hatHolder;
    
    public global::UnityEngine.GameObject sunGlassesHolder;
    
    public string charName;
    
    public AchievementManager achievementManager;
    
    public SetHat() {
    }
    
    public virtual void Start() {
        this.achievementManager = global::UnityEngine.GameObject.Find("AchievementManager").GetComponent<AchievementManager>();
        // Only the owner reads its own PlayerPrefs and sends them. Other clients learn the indexes
        // when UpdateHat arrives.
        if (this.GetComponent<PhotonView>().isMine) {
            this.GetComponent<PhotonView>().RPC("UpdateHat", PhotonTargets.All, new object[] {
                    global::UnityEngine.PlayerPrefs.GetInt(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(this.charName, "CustomizationItem0"), 0),
                    global::UnityEngine.PlayerPrefs.GetInt(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(this.charName, "CustomizationItem1"), 0)});
        }
        // For charName Baby, the chosen sunglasses, the chosen hat and the hat's direct children
        // go to layer 9. Other characters put only the chosen hat on layer 30. These indexes come
        // from this machine's preferences whether or not this view is owned here.
        if ((this.charName == "Baby")) {
            {
                this.sunGlassesHolder.transform.GetChild(global::UnityEngine.PlayerPrefs.GetInt(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(this.charName, "CustomizationItem1"), 0)).gameObject.layer = 9;
                this.hatHolder.transform.GetChild(global::UnityEngine.PlayerPrefs.GetInt(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(this.charName, "CustomizationItem0"), 0)).gameObject.layer = 9;
                {
                    int i = 0;
                    // Only direct children of the chosen hat are moved to the layer; deeper
                    // descendants keep theirs.
                    while ((i < this.hatHolder.transform.GetChild(global::UnityEngine.PlayerPrefs.GetInt(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(this.charName, "CustomizationItem0"), 0)).childCount)) {
                        this.hatHolder.transform.GetChild(global::UnityEngine.PlayerPrefs.GetInt(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(this.charName, "CustomizationItem0"), 0)).GetChild(i).gameObject.layer = 9;
                        i++;
                    }
                }
            }
        }
        else {
            this.hatHolder.transform.GetChild(global::UnityEngine.PlayerPrefs.GetInt(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(this.charName, "CustomizationItem0"), 0)).gameObject.layer = 30;
        }
    }

    [PunRPC()]
    public virtual void UpdateHat(int hat, int sunGlasses) {
        // The indexes come straight from the sender and must be within each holder's child count.
        // Children activated earlier are not turned off.
        this.hatHolder.transform.GetChild(hat).gameObject.SetActive(true);
        // The achievement counter is bumped only on the owner's client, so receiving another
        // player's RPC does not count toward it.
        if (((hat == 5) 
                    && this.GetComponent<PhotonView>().isMine)) {
            this.achievementManager.AddToAchievement(21, 1);
        }
        this.sunGlassesHolder.transform.GetChild(sunGlasses).gameObject.SetActive(true);
    }

    public virtual void Main() {
    }
}
