/*
 * Asks the menu object to switch to menuNumber through SendMessage, which reaches a ChangeToMenu
 * method on any of its components. ChangeNumber lets the button be retargeted while the game runs.
 */
using System;

[global::System.Serializable]
public class ChangeMenuButton : global::UnityEngine.MonoBehaviour {
    public global::UnityEngine.GameObject menu;
    
    public int menuNumber;
    
    public ChangeMenuButton() {
    }
    
    public virtual void Change() {
        this.menu.SendMessage("ChangeToMenu", this.menuNumber);
    }

    public virtual void ChangeNumber(int input) {
        this.menuNumber = input;
    }

    public virtual void Main() {
    }
}
