/*
 * Sizes the main orthographic camera so its width spans horizontalResolution pixels at 100 per
 * unit.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour {

    public float horizontalResolution;

    void Awake()
    {
        float aspect = (float) Screen.width / Screen.height;
        Camera.main.orthographicSize = horizontalResolution/aspect/2/100;
    }
}
