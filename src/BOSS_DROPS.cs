/*
 * When the Enemy component on this object reports health at or below zero, rolls the boss loot and
 * then destroys the boss. The seven common items each roll on their own chance, so any number of
 * them can drop together. After that, exactly one rare item is picked from a four-way roll, and
 * the Item9 slot is only allowed while the player's permiteAumentarFlechas flag is true. Every
 * item is placed at its own random point inside the boss's BoxCollider2D.
 */
using UnityEngine;
public class BOSS_DROPS : MonoBehaviour
{
    /// <summary>
    /// Assigned again in every Update. resetAreaDrop reads its bounds, so it must be set before any
    /// item is placed.
    /// </summary>
    Collider2D collider;
    Entity_Enemies dadosInimigo;
    int dropRate;
    Vector3 areaDrop;
    Entity dadosLilia;

    [Header("TABELA DE DROPS COMUNS")] 
    public GameObject Item1;
    [Range(1, 100)] public int Porcentagem1;
    public GameObject Item2;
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
    [Range(1, 100)] public int Porcentagem7;

    [Header("TABELA DE DROPS RAROS")] 
    public GameObject Item8;
    [Range(1, 100)] public int Porcentagem8;
    public GameObject Item9;
    [Range(1, 100)] public int Porcentagem9;
    public GameObject Item10;
    [Range(1, 100)] public int Porcentagem10;
    public GameObject Item11;
    [Range(1, 100)] public int Porcentagem11;
    // Start is called before the first frame update
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
        // These lookups are repeated every frame rather than cached. They need an Enemy on this
        // object and a Player-tagged object in the scene, or the reads that follow throw.
        dadosInimigo = gameObject.GetComponent<Enemy>().Atributos;
        collider = gameObject.GetComponent<BoxCollider2D>();
        dadosLilia = GameObject.FindWithTag("Player").GetComponent<Player>().entity;
        //compara se o inimigo morre
        if (dadosInimigo.currentHealth <= 0)//morre
        {


            // The integer Random.Range leaves out its upper bound, so dropRate runs from 1 to 99.
            // A Porcentagem1 of 30 passes on 30 of those 99 values, and a value of 99 or 100
            // always passes.
            dropRate = UnityEngine.Random.Range(1, 100);
            if (dropRate <= Porcentagem1)
            {
                resetAreaDrop();
                Instantiate(Item1, areaDrop, Quaternion.identity);
            }
            // The roll is drawn again for every slot, so one item dropping does not change the
            // odds of the next.
            dropRate = UnityEngine.Random.Range(1, 100);
            if (dropRate <= Porcentagem2)
            {
                resetAreaDrop();
                Instantiate(Item2, areaDrop, Quaternion.identity);
            }
            dropRate = UnityEngine.Random.Range(1, 100);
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
            // Random.Range(1, 5) yields 1 to 4, so each rare slot has a one in four chance.
            int random = Random.Range(1, 5);

            if (random == 1)
            {
                resetAreaDrop();
                Instantiate(Item8, areaDrop, Quaternion.identity);
            }
            // Slot 2 gives Item9 only when permiteAumentarFlechas is true. Otherwise the reroll
            // block below handles that roll.
            if(random == 2 && dadosLilia.permiteAumentarFlechas == true)
            {
                resetAreaDrop();
                Instantiate(Item9, areaDrop, Quaternion.identity);
            }
            if (random == 3)
            {
                resetAreaDrop();
                Instantiate(Item10, areaDrop, Quaternion.identity);
            }
            if (random == 4)
            {
                resetAreaDrop();
                Instantiate(Item11, areaDrop, Quaternion.identity);
            }
            // This check runs after the checks for 1, 3 and 4, so reassigning random inside it
            // cannot fire them again. The reroll of 1 to 3 maps 1 to Item8, 2 to Item10 and 3 to
            // Item11. A death without the flag therefore still yields exactly one rare item, each
            // at one third.
            if (random == 2 && dadosLilia.permiteAumentarFlechas == false)
            {
                random = Random.Range(1, 4);
                if (random == 1)
                {
                    resetAreaDrop();
                    Instantiate(Item8, areaDrop, Quaternion.identity);
                }

                if (random == 2)
                {
                    resetAreaDrop();
                    Instantiate(Item10, areaDrop, Quaternion.identity);
                }
                if (random == 3)
                {
                    resetAreaDrop();
                    Instantiate(Item11, areaDrop, Quaternion.identity);
                }
            }


            // Ending the death branch here stops the tables from being rolled again on later
            // frames while health stays at or below zero.
            Destroy(gameObject);
        }



    }
    /// <summary>
    /// Sets areaDrop to a random x and y between the collider bounds' max and min, with z 0. It
    /// depends on collider having been set in Update first.
    /// </summary>
    public void resetAreaDrop()
    {
        areaDrop = new Vector3(UnityEngine.Random.Range(collider.bounds.max.x, collider.bounds.min.x), UnityEngine.Random.Range(collider.bounds.max.y, collider.bounds.min.y), 0);
    }

}
