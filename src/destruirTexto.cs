using UnityEngine;
using TMPro;

public class destruirTexto : MonoBehaviour
{


    [SerializeField]
    private float segundos = 1;

    // Start is called before the first frame update
    void Start()
    {
        // The text object removes itself after segundos, one second unless set otherwise.
        Destroy(gameObject, segundos);
    }

   
}
