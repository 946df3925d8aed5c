/*
 * Checks every frame whether the enemy on this object has reached zero health, then rolls its
 * eight-slot drop table and destroys it. Each slot rolls separately, so any mix of items, or none,
 * can drop together. The first two slots drop only while the player's permiteRecuperarHP flag is
 * true. Every item is placed at its own random point inside the enemy's BoxCollider2D.
 */
using UnityEngine;
public class ORC_DROPS : MonoBehaviour
{
    Collider2D collider;
    Entity_Enemies dadosInimigo;
    int dropRate;
    Vector3 areaDrop;
    Entity dadosLilia;

    [Header("TABELA DE DROPS")]
    public GameObject ItemRecuperacao1;
    [Range(1, 100)] public int Porcentagem1;
    public GameObject ItemRecuperacao2;
    [Range(1, 100)] public int Porcentagem2;
    public GameObject Item3;
    [Range(1, 100)] public int Porcentagem3;
    public GameObject Item4;
    [Range(1, 100)] public int Porcentagem4;
    public GameObject Item5;
    [Range(1, 100)] public int Porcentagem5;
    public GameObject Item6;
    [Range(1, 100)] public int Porcentagem6;
    public GameObject Item7;
    [Range(1, 100)]public int Porcentagem7;
   public GameObject Item8;
    [Range(1, 100)]public int Porcentagem8;

    // Start is called before the first frame update
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
        // These are fetched anew on every frame, so the flag read below is the player's current
        // value. They need an Enemy on this object and a Player-tagged object in the scene.
        dadosInimigo = gameObject.GetComponent<Enemy>().Atributos;
        collider = gameObject.GetComponent<BoxCollider2D>();
        dadosLilia = GameObject.FindWithTag("Player").GetComponent<Player>().entity;

        if (dadosInimigo.currentHealth <= 0)
        {


            // The integer Random.Range excludes 100, so dropRate is 1 to 99. A Porcentagem1 of 20
            // drops on 20 of 99 rolls, about 20.2 percent.
            dropRate = UnityEngine.Random.Range(1, 100);
            // When permiteRecuperarHP is false, this slot never drops, whatever the roll.
            if (dropRate <= Porcentagem1 && dadosLilia.permiteRecuperarHP == true)
            {
                // resetAreaDrop runs before each Instantiate, so every item gets its own spot
                // instead of stacking at one point.
                resetAreaDrop();
                Instantiate(ItemRecuperacao1, areaDrop, Quaternion.identity);
            }

            dropRate = UnityEngine.Random.Range(1, 100);
            if (dropRate <= Porcentagem2 && dadosLilia.permiteRecuperarHP == true)
            {
                resetAreaDrop();
                Instantiate(ItemRecuperacao2, areaDrop, Quaternion.identity);
            }

            dropRate = UnityEngine.Random.Range(1, 100);
            // From this slot onward the player flag is not checked, so these items can drop in any
            // state.
            if (dropRate <= Porcentagem3)
            {
                resetAreaDrop();
                Instantiate(Item3, areaDrop, Quaternion.identity);
            }
            dropRate = UnityEngine.Random.Range(1, 100);
            if (dropRate <= Porcentagem4)
            {
                resetAreaDrop();
                Instantiate(Item4, areaDrop, Quaternion.identity);
            }
            dropRate = UnityEngine.Random.Range(1, 100);
            if (dropRate <= Porcentagem5)
            {
                resetAreaDrop();
                Instantiate(Item5, areaDrop, Quaternion.identity);
            }
            dropRate = UnityEngine.Random.Range(1, 100);
            if (dropRate <= Porcentagem6)
            {
                resetAreaDrop();
                Instantiate(Item6, areaDrop, Quaternion.identity);
            }
            dropRate = UnityEngine.Random.Range(1, 100);
            if (dropRate <= Porcentagem7)
            {
                resetAreaDrop();
                Instantiate(Item7, areaDrop, Quaternion.identity);
            }
            dropRate = UnityEngine.Random.Range(1, 100);
            if (dropRate <= Porcentagem8)
            {
                resetAreaDrop();
                Instantiate(Item8, areaDrop, Quaternion.identity);
            }


            // Destroying here stops the table from being rolled again on later frames.
            Destroy(gameObject);
        }



    }
    /// <summary>
    /// Picks x and y between the collider bounds' max and min, with z 0. It relies on collider
    /// having been assigned in Update.
    /// </summary>
    public void resetAreaDrop()
    {
        areaDrop = new Vector3(UnityEngine.Random.Range(collider.bounds.max.x, collider.bounds.min.x), UnityEngine.Random.Range(collider.bounds.max.y, collider.bounds.min.y), 0);
    }

}
