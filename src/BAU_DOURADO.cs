using UnityEngine;

public class BAU_DOURADO : MonoBehaviour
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
    public GameObject Item5;
    public GameObject Item6;

    // Start is called before the first frame update
    void Start()
    {
        collider = gameObject.GetComponent<CapsuleCollider2D>();

        // The int overload of Random.Range excludes the upper bound, giving 1 to 99; Porcentagem
        // 100 therefore always drops and 1 drops one time in 99.
        dropRate = Random.Range(1, 100);
        if (dropRate <= Porcentagem1)
        {
            resetAreaDrop();
            Instantiate(Item1, areaDrop, Quaternion.identity);
        }

        // Each common item rolls on its own, so zero to three may drop together.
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

        // Yields 1, 2 or 3 with equal chance, so exactly one rare item always drops.
        int dropRareChance = Random.Range(1, 4);
        if(dropRareChance == 1)
        {
            resetAreaDrop();
            Instantiate(Item4, areaDrop, Quaternion.identity);
        }
        if(dropRareChance == 2)
        {
            resetAreaDrop();
            Instantiate(Item5, areaDrop, Quaternion.identity);
        }
        if (dropRareChance == 3)
        {
            resetAreaDrop();
            Instantiate(Item6, areaDrop, Quaternion.identity);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    // Gera uma posição aleatoria dentro da area de drop e da altura da mesma
    public void resetAreaDrop()
    {
        // Random.Range accepts the bounds in either order; the item lands somewhere inside the
        // collider's bounding box.
        areaDrop = new Vector3(Random.Range(collider.bounds.max.x, collider.bounds.min.x), Random.Range(collider.bounds.max.y, collider.bounds.min.y), 0);
    }
}
