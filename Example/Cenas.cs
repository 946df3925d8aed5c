using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's two scenes from its scripts, wiring their fields as the scenes' inspectors would.
/// Fase: Lilia at (0, 0); the orc at (6, 0), the skull at (0, -6), the boss at (12, -6); the spawner's
/// zone from (-5, 7) to (5, 13); the eleven teleporters at (0, 16), (2, 16) ... (20, 16); the silver chest
/// at (-4, -3); the wall at x -10; the potion at (20, 20).
/// </summary>
public static class Cenas
{
    /// <summary>
    /// The scene's key in Engine.Scenes and also the level name the menu's "level" field gets, so
    /// the two stay in step.
    /// </summary>
    public const string Fase = "Fase";
    /// <summary>Lilia's layer, the one the enemies' whaisPlayer mask holds.</summary>
    public const int CamadaPlayer = 8;

    /// <summary>The item prefabs of the level last built, by name.</summary>
    public static readonly Dictionary<string, GameObject> Itens = new Dictionary<string, GameObject>();

    public static void Registrar()
    {
        Engine.Scenes["MenuPrincipal"] = Menu;
        Engine.Scenes[Fase] = Nivel;
    }

    static void Menu()
    {
        var menu = Objeto("Menu").AddComponent<MenuPrincipal>();
        Definir(menu, "painelMenuPrincipal", Objeto("Painel Menu Principal"));
        Definir(menu, "painelOpcoes", Painel("Painel Opcoes"));
        Definir(menu, "painelInstrucoes", Painel("Painel Instrucoes"));
        Definir(menu, "level", Fase);
        menu.AudioController = Audio();
    }

    static void Nivel()
    {
        Itens.Clear();
        // Plain items carry the tag "Item" and the upgrades below get "Item_Upgrade3X" and the
        // like. Each kind can be told apart, and all still start with "Item".
        foreach (var nome in new[] { "Coxinha", "Frango", "Costela", "Bife", "Pernil", "Maca", "Uvas", "Pao", "Milho",
            "OvoCozido", "Flecha_Veloz", "Strenght", "Qtd_Flechas", "Flechas_Laterais", "BotaLv1", "BotaLv2",
            "CriticoPercentLv1", "CriticoPercentLv2", "CriticalDamageLv1", "CriticalDamageLv2", "DefesaFisicaLv1",
            "DefesaFisicaLv2", "DefesaFisicaLv3" })
            Itens[nome] = Item(nome, "Item");
        foreach (var n in new[] { "3X", "4X", "8X" })
            Itens["Upgrade" + n] = Item("Upgrade" + n, "Item_Upgrade" + n);

        // Lilia
        var lilia = Objeto("Lilia");
        lilia.tag = "Player";
        lilia.layer = CamadaPlayer;
        Caixa<CapsuleCollider2D>(lilia, 0.5f, 0.5f, false);
        var animador = lilia.AddComponent<Animator>();
        var controle = lilia.AddComponent<PlayerController>();
        // Player is never added here. It must come in through a RequireComponent of a component
        // added above, or player is null on the next lines.
        var player = lilia.GetComponent<Player>();
        var upItens = lilia.AddComponent<upItens>();
        player.entity.name = "Lilia";
        player.entity.maxHealth = player.entity.currentHealth = 1000;
        player.health = Objeto("Barra Vida").AddComponent<Slider>();
        player.painelMorte = Painel("Painel Morte").transform;
        player.PlayerController = controle;
        controle.playerAnimator = animador;
        controle.firePosition = Objeto("FirePosition").AddComponent<seguirPlayer>().transform;
        // Each arrow prefab fills two fields: the prefab to copy and its own Flechas_RigidBody.
        controle.leftVelocity = (controle.flechaEsquerda = Flecha("esquerda")).GetComponent<Flechas_RigidBody>();
        controle.rightVelocity = (controle.flechaDireita = Flecha("direita")).GetComponent<Flechas_RigidBody>();
        controle.upVelocity = (controle.flechaCima = Flecha("cima")).GetComponent<Flechas_RigidBody>();
        controle.downVelocity = (controle.flechaBaixo = Flecha("baixo")).GetComponent<Flechas_RigidBody>();
        controle.upRightVelocity = (controle.flechaCima_Direita = Flecha("direita_cima")).GetComponent<Flechas_RigidBody>();
        controle.upLeftVelocity = (controle.flechaCima_Esquerda = Flecha("esquerda_cima")).GetComponent<Flechas_RigidBody>();
        controle.downRightVelocity = (controle.flechaBaixo_Direita = Flecha("direita_baixo")).GetComponent<Flechas_RigidBody>();
        controle.downLeftVelocity = (controle.flechaBaixo_Esquerda = Flecha("esquerda_baixo")).GetComponent<Flechas_RigidBody>();
        foreach (var campo in new[] { "CriticalPercent", "CriticalDamage", "PhysicalDefense", "ArrowUp", "HpMax", "Recovery", "SpeedMov" })
            Definir(upItens, campo, Texto(""));
        Definir(upItens, "ExtraArrows", Texto("SIDE ARROWS\n+1"));
        Definir(upItens, "Strenght", Texto("STRENGHT\n+2"));
        Definir(upItens, "ArrowPlusOne", Texto("ARROWS\n+1"));
        Definir(upItens, "ArrowSpeed", Texto("ARROW SPEED\n+0.5"));
        var camera = Objeto("Main Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<MainCamera>();
        var fundo = Objeto("Fundo").AddComponent<BGmov>();
        fundo.mr = fundo.gameObject.AddComponent<MeshRenderer>();
        fundo.velocidade = 0.1f;

        // Inimigos
        var dano = Texto("");
        var danoCritico = Texto("");
        // The numbers are health, damage, defence and chase radius. The zombie is a prefab outside
        // the scene, copied only by the spawner, while the orc, skull and boss stand in the level
        // from the start.
        var zumbi = Inimigo(GameObject.Prefab("Zombie"), 6, 1, 1, 1.5f, dano, danoCritico);
        // Zombies drop each item at 25, half the 50 every other table uses.
        Tabela(zumbi.AddComponent<ZOMBIE_DROPS>(), 25, "Maca", "Uvas", "Coxinha", "Strenght", "Flecha_Veloz", "BotaLv1", "CriticoPercentLv1", "DefesaFisicaLv1");
        Tabela(Inimigo(Objeto("Orc", 6, 0), 9, 1, 2, 3, dano, danoCritico).AddComponent<ORC_DROPS>(), 50,
            "Pao", "Milho", "Coxinha", "Strenght", "Qtd_Flechas", "BotaLv2", "CriticalDamageLv1", "DefesaFisicaLv2");
        Tabela(Inimigo(Objeto("Skull", 0, -6), 9, 2, 3, 3, dano, danoCritico).AddComponent<SKULL_DROPS>(), 50,
            "Maca", "Uvas", "OvoCozido", "Frango", "Strenght", "Flechas_Laterais", "CriticoPercentLv2", "CriticalDamageLv2", "DefesaFisicaLv3");
        Tabela(Inimigo(Objeto("Boss", 12, -6), 30, 2, 4, 3, dano, danoCritico).AddComponent<BOSS_DROPS>(), 50,
            "Costela", "Bife", "Pernil", "Strenght", "Flecha_Veloz", "CriticoPercentLv2", "CriticalDamageLv2",
            "Upgrade3X", "Qtd_Flechas", "Upgrade4X", "Upgrade8X");

        // Onda, baús e teleportes
        var bauDourado = GameObject.Prefab("BauDourado");
        Caixa<CapsuleCollider2D>(bauDourado, 1, 1, false);
        Tabela(bauDourado.AddComponent<BAU_DOURADO>(), 50, "Frango", "Costela", "Flechas_Laterais", "Upgrade3X", "Upgrade4X", "Upgrade8X");
        var spawner = Objeto("Spawner", 0, 10).AddComponent<EnemySpawner>();
        // A 10 × 6 trigger centred on (0, 10), covering (-5, 7) to (5, 13).
        Caixa<BoxCollider2D>(spawner.gameObject, 10, 6, true);
        spawner.Inimigo = zumbi;
        spawner.bau = bauDourado;
        spawner.tempoRepeticao = 0.25f;
        // espera is set through Definir because it is not public.
        Definir(spawner, "espera", 0.5f);
        var bauPrateado = Objeto("BauPrateado", -4, -3);
        Caixa<CapsuleCollider2D>(bauPrateado, 1, 1, false);
        Tabela(bauPrateado.AddComponent<BAU_PRATEADO>(), 50, "Bife", "Pernil", "BotaLv2", "Qtd_Flechas");
        for (int i = 1; i <= 11; i++)
        {
            // x = 2 × (i − 1), so teleporter 1 is at 0 and teleporter 11 at 20, all at y 16.
            var teleporte = Objeto("Teleporter" + i, 2 * (i - 1), 16);
            Caixa<BoxCollider2D>(teleporte, 1, 1, true);
            // The type is looked up by name in Player's assembly, so PlayerTeleporter1 to
            // PlayerTeleporter11 must all exist there. Each one gets the spawner in its "spawn"
            // field.
            Definir(teleporte.AddComponent(typeof(Player).Assembly.GetType("PlayerTeleporter" + i)), "spawn", spawner);
        }

        // Parede, poção e pausa
        var parede = Objeto("Parede", -10, 0);
        // 1 wide and 30 high, so it spans y -15 to 15 at x -10.
        Caixa<BoxCollider2D>(parede, 1, 30, true);
        parede.AddComponent<destruirObjeto>();
        var pocao = Objeto("Pocao", 20, 20);
        Caixa<BoxCollider2D>(pocao, 1, 1, true);
        pocao.AddComponent<Pocao>().Lilia = player;
        var pausa = Objeto("Pause").AddComponent<PauseGame>();
        pausa.pauseMenu = Painel("Painel Pausa").transform;
        // The level builds its own "Painel Opcoes", separate from the menu's.
        pausa.painelOpcoes = Painel("Painel Opcoes").transform;
        pausa.AudioController = Audio();
    }

    static AudioController Audio()
    {
        var audio = Objeto("Audio").AddComponent<AudioController>();
        Definir(audio, "volumeSlider", Objeto("Slider Volume").AddComponent<Slider>());
        Definir(audio, "fundoMusical", audio.gameObject.AddComponent<AudioSource>());
        return audio;
    }

    static GameObject Inimigo(GameObject o, int vida, int dano, int defesa, float raio, GameObject texto, GameObject textoCritico)
    {
        var inimigo = o.AddComponent<Enemy>();
        inimigo.Atributos.name = o.name;
        inimigo.Atributos.maxHealth = vida;
        inimigo.Atributos.damage = dano;
        inimigo.Atributos.defence = defesa;
        inimigo.slider = o.AddComponent<Slider>();
        Definir(inimigo, "textPrefab", texto);
        Definir(inimigo, "textPrefabCritico", textoCritico);
        var seguir = o.AddComponent<InimigoSeguirPlayer>();
        seguir.speed = 1;
        seguir.checkRadius = raio;
        seguir.attackRadius = 0.1f;
        seguir.shouldRotate = true;
        seguir.whaisPlayer = 1 << CamadaPlayer;
        o.AddComponent<InimigoDarDano>();
        Caixa<BoxCollider2D>(o, 1, 1, true);
        o.AddComponent<Rigidbody2D>();
        o.AddComponent<Animator>();
        return o;
    }

    /// <summary>Fills a drop table's items in the order it declares them, each with the same chance.</summary>
    static void Tabela(MonoBehaviour tabela, int chance, params string[] itens)
    {
        // Fields are sorted into declaration order by metadata token, and only public ones are
        // seen. The i-th name goes into the i-th GameObject field, so ZOMBIE_DROPS's eight names
        // fill its eight slots. More names than fields throws, and fewer leave the last slots
        // unset.
        var campos = tabela.GetType().GetFields().OrderBy(f => f.MetadataToken).ToList();
        var objetos = campos.Where(f => f.FieldType == typeof(GameObject)).ToList();
        // A name missing from Itens throws KeyNotFoundException.
        for (int i = 0; i < itens.Length; i++) objetos[i].SetValue(tabela, Itens[itens[i]]);
        // Every public field starting with "Porcentagem" gets the same chance as a boxed int, so
        // such fields must be int.
        foreach (var f in campos.Where(f => f.Name.StartsWith("Porcentagem"))) f.SetValue(tabela, chance);
    }

    static GameObject Flecha(string direcao)
    {
        var flecha = GameObject.Prefab("Flecha_" + direcao);
        // The tag "Flecha" is how the tests count live arrows.
        flecha.tag = "Flecha";
        flecha.AddComponent<Rigidbody2D>();
        Caixa<BoxCollider2D>(flecha, 0.2f, 0.2f, true);
        flecha.AddComponent<Flechas_RigidBody>();
        return flecha;
    }

    static GameObject Item(string nome, string tag)
    {
        var item = GameObject.Prefab(nome);
        item.tag = tag;
        Caixa<BoxCollider2D>(item, 0.5f, 0.5f, true);
        return item;
    }

    static GameObject Texto(string texto)
    {
        // Each call makes a new prefab, kept outside the scene.
        var o = GameObject.Prefab("Texto");
        o.AddComponent<TextMeshPro>().text = texto;
        o.AddComponent<destruirTexto>();
        return o;
    }

    static GameObject Objeto(string nome, float x = 0, float y = 0)
    {
        // Everything made here joins the scene at once, unlike GameObject.Prefab.
        var o = new GameObject(nome);
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }

    static GameObject Painel(string nome)
    {
        var painel = Objeto(nome);
        // Panels start hidden, and the scripts show them.
        painel.SetActive(false);
        return painel;
    }

    static void Caixa<T>(GameObject o, float largura, float altura, bool gatilho) where T : Collider2D
    {
        var caixa = o.AddComponent<T>();
        // The box is centred on the object's position and reaches half its width and height each
        // way.
        caixa.size = new Vector2(largura, altura);
        caixa.isTrigger = gatilho;
    }

    /// <summary>Sets a field as the inspector does, private [SerializeField] ones too.</summary>
    static void Definir(object alvo, string campo, object valor) =>
        alvo.GetType().GetField(campo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(alvo, valor);
}
