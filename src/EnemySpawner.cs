/*
 * Spawns enemies at random points inside its own trigger area while the player stands in it, then
 * turns into a chest once enough have been made. OnTriggerStay2D starts a repeating Spawn,
 * OnTriggerExit2D cancels it, and Spawn increments the shared count. Update watches that count
 * and, at the limit, places bau and destroys the spawner.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class EnemySpawner : MonoBehaviour
{
    public GameObject bau;

    [SerializeField]
    public GameObject Inimigo;
    [Header("Inimigos para Eliminar")]
    private int Limite = 10;
    [Header("")]
    public int numInimigosAtuais = 0;
    public int eliminados;
    [SerializeField]
    private float espera;
    public float tempoRepeticao;
    private float tempoSpawn;
    public bool acabouInimigo = false;

    Collider2D collider;
   
    void Start()
    {
        collider = GetComponent<Collider2D>();
        // Nothing can start spawning during the first five seconds after Start.
        tempoSpawn = Time.time + 5;


    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "Player" && numInimigosAtuais <= Limite)
        {
            // Only one repeating spawn runs at a time; it starts again when the player comes back.
            if(Time.time > tempoSpawn && !IsInvoking("Spawn"))
            {
                // The first Spawn comes espera seconds later and then repeats every tempoRepeticao
                // seconds. With espera 1 and tempoRepeticao 3, spawns fall 1, 4 and 7 seconds
                // after the start.
                InvokeRepeating("Spawn", espera, tempoRepeticao);
                // tempoSpawn moves two seconds forward from its last value, which may still lie in
                // the past after a long stay, so a restart can come sooner than two seconds.
                tempoSpawn += 2;
            }
        }
    }

    /// <summary>
    /// The player leaving stops the repeating spawn.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            // CancelInvoke with no name stops every pending Invoke on this component, not only
            // Spawn.
            CancelInvoke();
        }
    }

    

    void Update()
    {
        // Turning the Vector2 back into the Vector3 position sets z to 0, which keeps the spawner
        // on the 2D plane.
        transform.position = new Vector2(transform.position.x, transform.position.y);
        if (numInimigosAtuais >= Limite)
        {
            
            acabouInimigo = true;
           Instantiate(bau, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }

    void Spawn()
    {
       
        // Each enemy goes to a random x and y between the collider bounds' max and min, at z 0.
        Instantiate(Inimigo, new Vector3(Random.Range(collider.bounds.max.x, collider.bounds.min.x),
            Random.Range(collider.bounds.max.y, collider.bounds.min.y), 0), Quaternion.identity);
        numInimigosAtuais++;

    }
}
