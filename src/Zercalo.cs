/*
 * Each frame it sizes a texture to a centered screen rectangle 40% of the screen height tall and
 * twice as wide, recreating the texture on resize. After the camera renders, it copies that region
 * into the texture and assigns it to the material.
 */
using UnityEngine;

public class Zercalo : MonoBehaviour
{
    Texture2D texture;
    public Material material;
    float height;
    float width;
    float poshirine;
    float povisote;
    void Start()
    {
    }

    void Update()
    {
        height = Screen.height * 0.4f;
        width = height * 2;
        poshirine = (Screen.width - width) / 2;
        povisote = (Screen.height - height) / 2;
        if (texture == null || texture.width != (int)width || texture.height != (int)height)
        {
            if (texture != null)
            {
                Destroy(texture);
            }
            texture = new Texture2D((int)width, (int)height, TextureFormat.RGB24, false);
        }
    }
    void OnPostRender()
    {
        texture.ReadPixels(new Rect(poshirine, povisote, width, height),0,0);
        texture.Apply();
        material.mainTexture = texture;
    }
}
