using UnityEngine;

public class BGmov : MonoBehaviour
{
    public MeshRenderer mr;
    public float velocidade;

    // Update is called once per frame
    void Update()
    {
        // Offset grows every frame and is never wrapped, so the texture must tile for the scroll
        // to keep repeating.
        mr.material.mainTextureOffset += new Vector2(velocidade * Time.deltaTime, 0);
    }
}
