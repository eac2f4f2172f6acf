/*
 * Makes a light blink by turning it on and off every half second. Blue lights start after one
 * second, and other lights start after two.
 */
using UnityEngine;

public class LightAnim : MonoBehaviour {

    public bool isBlue;
    public bool isOn;
    public Light _light;

    public void StartLight () {
        if(isBlue) {
            InvokeRepeating("blink",1f,0.5f);
        }
        else {
            InvokeRepeating("blink",2f,0.5f);
        }
    }

    void blink(){
        // Each call flips isOn and sets the light to match.
        if(isOn) {
            isOn = false;
            _light.enabled = false;
        }
        else {
            isOn = true;
            _light.enabled = true;
        }
    }
}
