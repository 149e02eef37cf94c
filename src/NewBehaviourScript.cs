/*
 * Shows a frames-per-second reading on the attached GUIText, worked out once every updateInterval
 * seconds of real time.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {
    public object framerate;
    public float updateInterval = 0.5F;
    double lastInterval;
    int frames = 0;
    float fps;
    
    void Start(){
        lastInterval = Time.realtimeSinceStartup;
        frames = 0;
    }
    
    void Update(){
        ++frames;
        float timeNow = Time.realtimeSinceStartup;
        if (timeNow > lastInterval + updateInterval){
            // For example, 30 frames in 0.5 s gives 60; the text reads 0.00 until the first
            // interval ends.
            fps = (float)(frames / (timeNow - lastInterval));
            frames = 0;
            lastInterval = timeNow;
        }
        guiText.text =  ""+fps.ToString("f2");
    }
}
