using UnityEngine;

public class Pocao : MonoBehaviour
{

    public Player Lilia;
    // Start is called before the first frame update
    void Start()
    {
     
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D collision){

        // On contact with a Player-tagged collider, both this object and the colliding object are
        // destroyed.
        if(collision.tag == "Player"){
           Destroy(gameObject);
           Destroy(collision.gameObject);
        }


    }

}
