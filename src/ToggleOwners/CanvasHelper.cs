/*
 * Points a camera-based canvas at a given camera and scales its reference resolution for
 * split-screen layouts. The Use methods only set the split factors. UpdateCanvas must run
 * afterwards for them to take effect.
 */
using System;

[global::System.Serializable]
public class CanvasHelper: global::UnityEngine.MonoBehaviour {
    public global::UnityEngine.Canvas canvas;
    
    public global::UnityEngine.UI.CanvasScaler cScale;
    
    public float horSplit;
    
    public float verSplit;
    
    public CanvasHelper() {
        this.horSplit = 1;
        this.verSplit = 1;
    }
    
    public virtual void Start() {
        this.canvas = this.GetComponent<global::UnityEngine.Canvas>();
        this.cScale = this.GetComponent<global::UnityEngine.UI.CanvasScaler>();
    }

    public virtual void UpdateCanvas(global::UnityEngine.Camera inputCam) {
        canvas.worldCamera = inputCam;
        // Twice the near clip plane keeps the canvas just beyond the camera's nearest visible
        // distance.
        canvas.planeDistance = (inputCam.nearClipPlane * 2);
        // Example: after UseWideSplit this gives 3840 by 1080; after UseHorSplit it gives 1920 by
        // 2160.
        cScale.referenceResolution = new  global::UnityEngine.Vector2((1920 * verSplit), (1080 * horSplit));
        // Substring throws if the camera object's name is shorter than three characters.
        if ((inputCam.gameObject.name.Substring(0, 3) == "Bab")) {
            transform.parent = inputCam.gameObject.transform;
        }
    }

    public virtual void UseSplitUI() {
        // A missing preference reads as 1, which selects the wide split.
        if ((global::UnityEngine.PlayerPrefs.GetInt("UseWideSplitScreen", 1) == 1)) {
            this.UseWideSplit();
        }
        else {
            this.UseHorSplit();
        }
    }

    public virtual void UseWideSplit() {
        this.horSplit = 1;
        this.verSplit = 2;
    }

    public virtual void UseHorSplit() {
        this.horSplit = 2;
        this.verSplit = 1;
    }

    public virtual void UseFullScreen() {
        this.horSplit = 1;
        this.verSplit = 1;
    }

    public virtual void Main() {
    }
}
