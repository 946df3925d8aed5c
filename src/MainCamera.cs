using UnityEngine;

public class MainCamera : MonoBehaviour
{
    private Transform target;

    public float velocidade;

    // Start is called before the first frame update
    void Start()
    {
        // Needs an object tagged Player at start, or the lookup throws.
        target = GameObject.FindWithTag("Player").transform;
    }

    /// <summary>
    /// Copies x and y but keeps the camera's own z so it stays in front of the sprites; velocidade
    /// is not used.
    /// </summary>
    private void FixedUpdate()
    {
        transform.position = new Vector3(target.position.x, target.position.y, transform.position.z);
    }
}
