using UnityEngine;

public class RemoveColliders : MonoBehaviour
{

    SphereCollider[] colliders;
    // Start is called before the first frame update
    void Start()
    {
        // Also finds colliders on this object itself; inactive children are skipped.
        colliders = GetComponentsInChildren<SphereCollider>();
        foreach(SphereCollider col in colliders)
        {
            col.enabled = false;
        }
    }
}
