/*
 * Drives one game session for the tests: Menu starts a fresh Partida with PlayerPrefs in a temp
 * file, Fase also clicks StartButton to reach the level, and Cmd feeds command lines to that
 * Partida and returns its output. The lookups read Engine.Objects, so they show what the last Cmd
 * left there. This state is static, so Menu or Fase must come before any Cmd, and the assembly
 * attribute keeps tests from running in parallel over it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the start's own scenes through its command runner, as a user does.</summary>
static class Jogo
{
    static Partida partida;

    public static void Menu()
    {
        // One fixed file, so settings saved in one session are read back by the next Menu.
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "lilia-testes", "PlayerPrefs.txt");
        partida = new Partida();
    }

    public static void Fase()
    {
        Menu();
        Cmd("click StartButton");
    }

    public static string Cmd(string linha) => partida.Executar(linha);

    public static GameObject Lilia => GameObject.FindWithTag("Player");
    public static Entity Dados => Lilia.GetComponent<Player>().entity;
    public static PlayerController Controle => Lilia.GetComponent<PlayerController>();
    public static GameObject Objeto(string nome) => Engine.Objects.FirstOrDefault(o => o.name == nome);
    public static List<GameObject> Todos(string inicio) => Engine.Objects.Where(o => o.name.StartsWith(inicio)).ToList();
    public static List<string> Flechas => Engine.Objects.Where(o => o.tag == "Flecha").Select(o => o.name).ToList();
    public static List<string> Textos => Engine.Objects.Select(o => o.GetComponent<TMPro.TextMeshPro>()).Where(t => t != null).Select(t => t.text).ToList();

    /// <summary>The items lying within a unit of (x, y).</summary>
    public static List<string> ItensEm(float x, float y) => Engine.Objects
        .Where(o => o.tag.StartsWith("Item") && Vector2.Distance(o.transform.position, new Vector2(x, y)) < 1)
        .Select(o => o.name.Replace("(Clone)", "")).ToList();

    public static GameObject Criar(GameObject prefab, float x, float y) => Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);
    /// <summary>
    /// Needs the level loaded, since the Spawner object supplies the enemy prefab.
    /// </summary>
    public static GameObject Zumbi(float x, float y) => Criar(Objeto("Spawner").GetComponent<EnemySpawner>().Inimigo, x, y);
    public static void Posicionar(float x, float y) => Lilia.transform.position = new Vector3(x, y, 0);
}
