using UnityEngine;

/// <summary>
/// Serializable so the fields show and save in the Player's inspector.
/// </summary>
[System.Serializable]
public class Entity
{
    // Caracteristicas do Player
    [Header("Name")]
    public string name;

    [Header("Health")]
    public int currentHealth;
    public int maxHealth;

    // Controle da quantidade de flechas para Pickups
    [Header("Para Sistema Itens")]
    public bool upgrade3X;
    public bool upgrade4X;
    public bool upgrade8X;
    /// <summary>
    /// Capped by velocidadeFlechas in Player.Update through permiteAumentarFlechas.
    /// </summary>
    public int qtdFlechas;
    public float velocidadeFlechas;
    public bool permiteAumentarFlechas;

    //Distribuição do Status
    [Header("Stats")]
    public int strenght = 3;
    public int resistence = 1;
    public int damage = 2;
    /// <summary>
    /// Percent chance out of a 1 to 99 roll, rolled each frame in Player.Update.
    /// </summary>
    public float critical = 1.0f;
    /// <summary>
    /// Multiplier applied to strength on a critical frame.
    /// </summary>
    public int danoCritico = 1;
    /// <summary>
    /// Halved and divided into enemy damage in InimigoDarDano.
    /// </summary>
    public int defence = 1;
    public float speed = 2.0f;
    public bool isCritico = false;

    //Saber se estão sendo usadas as flechas laterais
    public int flechasLaterais = 1;
    public bool permiteFlechasLaterais = true;
    public bool permiteRecuperarHP = false;

}


/// <summary>
/// Separate stat block for enemies, read by InimigoDarDano through Enemy.Atributos.
/// </summary>
[System.Serializable]
public class Entity_Enemies
{
    // Caracteristicas do Inimigo
    [Header("Name")]
    public string name;

    [Header("Health")]
    public int currentHealth;
    public int maxHealth;

    //Distribuição do Status
    [Header("Stats")]
    public int strenght = 3;
    public int resistence = 1;
    public int damage = 2;
    public float critical = 1.0f;
    public int danoCritico = 1;
    public int defence = 1;
    public float speed = 2.0f;
    public bool isCritico = false;
}
