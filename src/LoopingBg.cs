using UnityEngine;

public class LoopingBg : MonoBehaviour
{
    public float bgSpeed;
    public Renderer bgRender;

    // Update is called once per frame
    void Update()
    {
        // Shifts the texture offset, not the object, so the background scrolls at bgSpeed UV units
        // per second regardless of frame rate.
        bgRender.material.mainTextureOffset += new Vector2(bgSpeed * Time.deltaTime, 0f);
    }
}
