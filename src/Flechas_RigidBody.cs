/*
 * Moves an arrow by rewriting its Rigidbody2D velocity every frame from direction words found in
 * the object's name. Because the velocity is set again each frame, the arrow holds a fixed course
 * and speed.
 */
using UnityEngine;

public class Flechas_RigidBody : MonoBehaviour
{
    Rigidbody2D rigidBody;
    Entity dadosLilia;
    public float velocidadeProjetil;
    // Start is called before the first frame update
    void Start()
    {
        rigidBody = GetComponent<Rigidbody2D>();
        dadosLilia = GameObject.FindWithTag("Player").GetComponent<Player>().entity;
    }

    // Update is called once per frame
    void Update()
    {
        // These checks are not exclusive and run in order, so a later match overwrites an earlier
        // one. For "direita_baixo", right is set first, then down, and the diagonal below wins.
        // Contains still matches when the name carries a "(Clone)" suffix.
        if (gameObject.name.Contains("esquerda"))
        {
            // transform.right is the arrow's local axis, so rotating the arrow also turns its
            // flight direction.
            rigidBody.velocity = transform.right * -1 * velocidadeProjetil;
        }
        if (gameObject.name.Contains("direita"))
        {
            rigidBody.velocity = transform.right * velocidadeProjetil;
        }
        if (gameObject.name.Contains("cima"))
        {
            rigidBody.velocity = transform.up * velocidadeProjetil;
        }
        if (gameObject.name.Contains("baixo"))
        {
            rigidBody.velocity = transform.up * -1 * velocidadeProjetil;
        }
        if (gameObject.name.Contains("direita_baixo"))
        {
            // Diagonal vectors are not normalized, so their speed is about 1.41 times
            // velocidadeProjetil. With a value of 10, that is roughly 14.1.
            rigidBody.velocity = (transform.up * -1 + transform.right) * velocidadeProjetil;
        }
        if (gameObject.name.Contains("direita_cima"))
        {
            rigidBody.velocity = (transform.up + transform.right) * velocidadeProjetil;
        }
        if (gameObject.name.Contains("esquerda_baixo"))
        {
            rigidBody.velocity = (transform.up * -1 + transform.right * -1) * velocidadeProjetil;
        }
        if (gameObject.name.Contains("esquerda_cima"))
        {
            rigidBody.velocity = (transform.right * -1 + transform.up) * velocidadeProjetil;
        }

    }
}
