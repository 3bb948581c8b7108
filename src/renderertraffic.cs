/*
 * Hides the listed renderers at start. Each frame it shows them while the object is within
 * Distance of the Player-tagged object, measured on the z axis only, and hides them beyond that.
 */
using UnityEngine;

public class renderertraffic : MonoBehaviour
{
    public Renderer[] MeshTraffic;
    public float Distance = 230;
    float distanse;
    private GameObject PlayCar;
    void Start()
    {
        foreach (Renderer render in MeshTraffic)
        {
            render.enabled = false;
        }
    }

    void Update()
    {
        if (PlayCar == null)
        {
            PlayCar = GameObject.FindWithTag("Player");
            if (PlayCar == null)
            {
                // With no Player-tagged object yet, the renderers stay hidden and the search
                // repeats next frame.
                return;
            }
        }
        distanse = Mathf.Abs(transform.position.z - PlayCar.transform.position.z);
        foreach (Renderer render in MeshTraffic)
        {
            if (distanse > Distance)
            {
                render.enabled = false;
            }
            if (distanse <= Distance)
            {
                render.enabled = true;
            }
        }
    }
}
