/*
 * Takes damage from objects tagged Flecha that enter this enemy's trigger and shows the amount as
 * floating text. Start refills health and caches the player's Entity, whose damage and isCritico
 * values are read at each hit. Update copies current health into the slider every frame. The drop
 * scripts read this same Atributos to detect death.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Enemy : MonoBehaviour
{
    public Entity_Enemies Atributos;
    Entity dadosLilia;
    Vector3 seguir;

    Transform player;
   
    [SerializeField]
    private GameObject textPrefab;
    [SerializeField]
    private GameObject textPrefabCritico;

    [Header("Inimigo_UI")]
    public Slider slider;
  
    void Start()
    {

        slider.value = Atributos.currentHealth;
        slider.maxValue = Atributos.maxHealth;
        // Health is refilled here, so any currentHealth set in the inspector is replaced by
        // maxHealth. The slider value set just above is overwritten by Update on the next frame.
        Atributos.currentHealth = Atributos.maxHealth;
        dadosLilia = GameObject.FindWithTag("Player").GetComponent<Player>().entity;
        player = GameObject.FindWithTag("Player").transform;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Flecha")
        {
            seguir = player.position - transform.position;
                      
      
            // The arrow is removed on contact, after which the damage is applied.
            Destroy(collision.gameObject);
            // Integer division: damage 10 with defence 4 gives 10 / 2 = 5; defence below 4 divides
            // by 1.
            Atributos.currentHealth -= (dadosLilia.damage/ Mathf.Max(1, Atributos.defence / 2));
            // This repeats the damage formula above for the displayed number. If either line
            // changes, the other must change with it, or the text will no longer match the health
            // lost.
            int danoRecebido = dadosLilia.damage / Mathf.Max(1, Atributos.defence / 2);
            // isCritico is read from the player at the moment of the hit. When it is true, the
            // critical prefab is shown with a "Critico" line above the number.
            if (dadosLilia.isCritico == true)
            {
                MostrarDanoCritico("Critico\n" + danoRecebido.ToString());
            }
            else
            {
                MostrarDano("-" + danoRecebido.ToString());

            }

        }
    }

    void Update()
    {
        slider.value = Atributos.currentHealth;
    }


    void MostrarDano(string texto)
    {
        // An unassigned prefab makes this check false, so no text appears, but the damage has
        // already been subtracted.
        if (textPrefab)
        {
            GameObject prefabVida = Instantiate(textPrefab, transform.position, Quaternion.identity);
            // The TextMeshPro is searched on the spawned object and its children, so the prefab
            // must carry one somewhere in that hierarchy.
            prefabVida.GetComponentInChildren<TextMeshPro>().text = texto;
        }
    }

    void MostrarDanoCritico(string texto)
    {
        if (textPrefabCritico)
        {
            GameObject prefabVida = Instantiate(textPrefabCritico, transform.position, Quaternion.identity);
            prefabVida.GetComponentInChildren<TextMeshPro>().text = texto;      
        }
    }


}
