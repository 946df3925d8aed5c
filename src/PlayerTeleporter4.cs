/*
 * When an object tagged Player enters this trigger after spawn reports acabouInimigo, it moves the
 * Player-tagged transform found in Start to a fixed world position.
 */
using UnityEngine;

public class PlayerTeleporter4 : MonoBehaviour
{
    private Transform playerPosition;
    public EnemySpawner spawn;

    void Start()
    {
        playerPosition = GameObject.FindWithTag("Player").transform;
    }



    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player" && spawn.acabouInimigo == true)
        {
            playerPosition.position = new Vector3(-164.27f, 62.65f, 0);
        }

    }

    void Update() { }
}
