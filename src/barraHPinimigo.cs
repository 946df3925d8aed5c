using UnityEngine;

public class barraHPinimigo : MonoBehaviour
{
    Vector3 localScale;

    public float teste;
    // Start is called before the first frame update
    void Start()
    {
        localScale = transform.localScale;
    }

    // Update is called once per frame
    void Update()
    {
   
    }

    /// <summary>
    /// Only ever restores the scale captured in Start; nothing here calls it.
    /// </summary>
    void Hp()
    {
        transform.localScale = localScale;
    }
}
