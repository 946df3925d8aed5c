using UnityEngine;

// Reduz a vida do Player e checa se a distância entre o player e o inimigo é menor ou igual a 0.5f para dar o dano
public class InimigoDarDano : MonoBehaviour
{
    private Transform alvo;

    Entity dadosLilia;
    Entity_Enemies infos;
    float proximoDano;

    void Start()
    {
        dadosLilia = GameObject.FindWithTag("Player").GetComponent<Player>().entity;
        alvo = GameObject.FindWithTag("Player").GetComponent<Transform>();
    }
    void Update()
    {
        infos = gameObject.GetComponent<Enemy>().Atributos;

        if (Vector2.Distance(transform.position, alvo.position) <= 0.5f && Time.time >= proximoDano)
        {
            proximoDano = Time.time + 1f;
            // Integer division: damage 10 with defence 6 takes 10/3 = 3 per hit; defence below 4
            // divides by 1. Damage repeats once a second while within 0.5 units.
            dadosLilia.currentHealth = dadosLilia.currentHealth - (infos.damage / Mathf.Max(1, dadosLilia.defence/2));

            // When defence is at least the damage, one more point is lost on top of the division.
            if(infos.damage - dadosLilia.defence <= 0)
            {
                dadosLilia.currentHealth--;
            }
        }
    }
}
