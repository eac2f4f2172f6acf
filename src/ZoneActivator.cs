/*
 * Keeps the AI car controller disabled until a Player-tagged collider enters this trigger, then
 * enables it, plays the siren and starts every listed light.
 */
using UnityEngine;

public class ZoneActivator : MonoBehaviour
{
    public RCC_AICarController _ai;
    public AudioSource PoliceSound;
    public LightAnim[] Lights;

    public bool isChasing;
    void Start()
    {
        _ai.enabled = false;
    }

    /// <summary>
    /// Stops only the sound, and isChasing is left true, so later trigger entries are still
    /// ignored.
    /// </summary>
    public void DesactivateChase()
    {
        PoliceSound.Stop();
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player" && !isChasing)
        {
            isChasing = true;
            _ai.enabled = true;
            PoliceSound.Play();
            foreach(LightAnim LA in Lights)
            {
                LA.StartLight();
            }
        }
    }
}
