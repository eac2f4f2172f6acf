/*
 * Draws the minimap render texture through its material in the top-left corner of the screen, with
 * position and size taken as fractions of the current screen size.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GUIManager : MonoBehaviour
{
    public RenderTexture MiniMapTexture;
    public Material MiniMapMaterial;



    private float offset;

    void Awake()
    {
        

        offset = 80;
    }

    void OnGUI()
    {

        Rect MiniMapRedrawRect = new Rect(0.03f * Screen.width, 0.05f * Screen.height, 0.18f * Screen.width, 0.28f * Screen.height);

        // OnGUI runs for several events per frame, so drawing only on Repaint limits the texture
        // to the render pass.
        if (Event.current.type == EventType.Repaint)
        {
            Graphics.DrawTexture(MiniMapRedrawRect, MiniMapTexture, MiniMapMaterial);
        }

    }
}
