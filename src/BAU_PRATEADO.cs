using UnityEngine;

public class BAU_PRATEADO : MonoBehaviour
{
    CapsuleCollider2D collider;

    //Taxa de drop entre 1 - 100
    int dropRate;

    //Area em volta do bau em que o item pode ser dropado
    Vector3 areaDrop;

    [Header("TABELA DE DROPS COMUNS")]
    //Itens que podem ser dropados pelo bau
    public GameObject Item1;
    //Chance de dropar o item
    [Range(1, 100)] public int Porcentagem1;
    public GameObject Item2;
    [Range(1, 100)] public int Porcentagem2;
    public GameObject Item3;
    [Range(1, 100)] public int Porcentagem3;

    [Header("TABELA DE DROPS RAROS")]
    public GameObject Item4;

    // Start is called before the first frame update
    void Start()
    {
        collider = gameObject.GetComponent<CapsuleCollider2D>();

        // Values 1 to 99, as the upper bound is excluded; a percentage of 100 always drops.
        dropRate = Random.Range(1, 100);
        if (dropRate <= Porcentagem1)
        {
            resetAreaDrop();
            Instantiate(Item1, areaDrop, Quaternion.identity);
        }

        dropRate = Random.Range(1, 100);
        if (dropRate <= Porcentagem2)
        {
            resetAreaDrop();
            Instantiate(Item2, areaDrop, Quaternion.identity);
        }

        dropRate = Random.Range(1, 100);
        if (dropRate <= Porcentagem3)
        {
            resetAreaDrop();
            Instantiate(Item3, areaDrop, Quaternion.identity);
        }

        // Random.Range(1, 1) returns 1, so Item4 always drops.
        int dropRareChance = Random.Range(1, 1);
        if(dropRareChance == 1)
        {
            resetAreaDrop();
            Instantiate(Item4, areaDrop, Quaternion.identity);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    // Gera uma posição aleatoria dentro da area de drop e da altura da mesma
    public void resetAreaDrop()
    {
        // Random point inside the collider's bounds; reversed min and max still work.
        areaDrop = new Vector3(Random.Range(collider.bounds.max.x, collider.bounds.min.x), Random.Range(collider.bounds.max.y, collider.bounds.min.y), 0);
    }
}
