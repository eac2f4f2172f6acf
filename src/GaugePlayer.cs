using UnityEngine;

public class GaugePlayer : MonoBehaviour {

    /// <summary>
    /// The body is empty, so constructing this sets no state.
    /// </summary>
    public GaugePlayer()
    {
    }
}
