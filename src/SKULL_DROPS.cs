/*
 * Waits for the Enemy on this object to reach zero or less health, then rolls a nine-slot drop
 * table and destroys the enemy. Each slot has its own independent roll, so several items can
 * appear on one death. The first three slots are recovery items and are blocked while the player's
 * permiteRecuperarHP flag is false. Each item is spawned at a new random point inside the enemy's
 * BoxCollider2D.
 */
using UnityEngine;
public class SKULL_DROPS : MonoBehaviour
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
    public GameObject ItemRecuperacao3;
    [Range(1, 100)] public int Porcentagem3;
    public GameObject Item4;
    [Range(1, 100)] public int Porcentagem4;
    public GameObject Item5;
    [Range(1, 100)] public int Porcentagem5;
    public GameObject Item6;
    [Range(1, 100)] public int Porcentagem6;
    public GameObject Item7;
    [Range(1, 100)] public int Porcentagem7;
    public GameObject Item8;
    [Range(1, 100)] public int Porcentagem8;
    public GameObject Item9;
    [Range(1, 100)] public int Porcentagem9;

    // Start is called before the first frame update
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
        // These lookups repeat every frame and need an Enemy on this object and a Player-tagged
        // object in the scene, or the reads that follow throw.
        dadosInimigo = gameObject.GetComponent<Enemy>().Atributos;
        collider = gameObject.GetComponent<BoxCollider2D>();
        dadosLilia = GameObject.FindWithTag("Player").GetComponent<Player>().entity;
        //compara se o inimigo morre
        if (dadosInimigo.currentHealth <= 0)//morre
        {


            // dropRate runs from 1 to 99 because the integer Random.Range leaves out 100. A
            // Porcentagem1 of 50 passes on 50 of 99 values, and 99 or more always passes.
            dropRate = UnityEngine.Random.Range(1, 100);
            // With permiteRecuperarHP false, this slot cannot drop regardless of the roll.
            if (dropRate <= Porcentagem1 && dadosLilia.permiteRecuperarHP == true)
            {
                // A new position is drawn before every Instantiate, so items spread across the
                // collider area.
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
            // The third recovery slot uses the same flag, so all three recovery items stop
            // together when it is off.
            if (dropRate <= Porcentagem3 && dadosLilia.permiteRecuperarHP == true)
            {
                resetAreaDrop();
                Instantiate(ItemRecuperacao3, areaDrop, Quaternion.identity);
            }
            dropRate = UnityEngine.Random.Range(1, 100);
            // Slots four to nine ignore the player flag and depend only on their own roll.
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
            dropRate = UnityEngine.Random.Range(1, 100);
            if (dropRate <= Porcentagem9)
            {
                resetAreaDrop();
                Instantiate(Item9, areaDrop, Quaternion.identity);
            }


            // Removing the enemy here keeps the table from rolling again on following frames.
            Destroy(gameObject);
        }



    }
    /// <summary>
    /// Chooses x and y between the collider bounds' max and min at z 0. collider must already be
    /// set by Update.
    /// </summary>
    public void resetAreaDrop()
    {
        areaDrop = new Vector3(UnityEngine.Random.Range(collider.bounds.max.x, collider.bounds.min.x), UnityEngine.Random.Range(collider.bounds.max.y, collider.bounds.min.y), 0);
    }

}
