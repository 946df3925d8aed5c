using UnityEngine;

/// <summary>
/// Holds no behaviour; both methods are empty.
/// </summary>
public class GameM : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
