using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scrolls the texture offset at ScrollX and ScrollY units per second.
/// </summary>
public class TextureScrolling : MonoBehaviour
{
    public float ScrollX = 0.5f;
    public float ScrollY = 0.5f;
    public Image Mat;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Offset is computed from total time, so the scroll position depends only on elapsed time;
        // e.g. 0.5 × 4 s = 2.
        float OffsetX = Time.time * ScrollX;
        float OffsetY = Time.time * ScrollY;
        

        if (GetComponent<Renderer>() != null)
        {
            // The .material property creates an instance per renderer, so shared materials are
            // left unchanged.
            GetComponent<Renderer>().material.mainTextureOffset = new Vector2(OffsetX, OffsetY);
        }
        else if (GetComponent<Image>() != null)
        {
            // This branch writes to Mat, not to the Image found on this object.
            Mat.material.mainTextureOffset = new Vector2(OffsetX, OffsetY);
        }
    }
}
