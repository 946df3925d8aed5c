/*
 * Plays the game end to end. Each test starts a session with Fase or Menu, then drives it with
 * command lines: a key with a frame count, wait N, or click Name. It then checks positions, Entity
 * values, panels and the objects left in Engine.Objects. Some tests set Entity or drop-table
 * fields directly to reach a case fast, then let frames run so the game reacts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Jogo;

/// <summary>One test a job of the game, played through the start's scenes.</summary>
public class JogoTests
{
    [Fact]
    public void AndaNaVelocidadeEmOitoDirecoes()
    {
        Fase();
        // 51 frames of D end at x 2.0. Then 51 frames of W+A take x from 2.0 to 0.04 and y from 0
        // to 2.0, each axis about as far as the straight move.
        Cmd("D 51");
        Assert.Equal(2.0f, Lilia.transform.position.x, 3);
        Cmd("W+A 51");
        Assert.Equal(0.04f, Lilia.transform.position.x, 3);
        Assert.Equal(2.0f, Lilia.transform.position.y, 3);
    }

    [Fact]
    public void AtiraParaOndeOlha()
    {
        Fase();
        // No key has been pressed yet, so the first shot goes down; D alone then turns her right
        // before the second shot.
        Cmd("Fire1");
        Cmd("wait 10");
        var flecha = Todos("Flecha_baixo").Single();
        Assert.True(flecha.transform.position.y < -0.5f);
        Cmd("D");
        Cmd("Fire1");
        Cmd("wait 10");
        var direita = Todos("Flecha_direita").Single();
        Assert.True(direita.transform.position.x - Lilia.transform.position.x > 0.5f);
    }

    [Fact]
    public void Upgrade8XAtiraOitoDirecoes()
    {
        Fase();
        Dados.upgrade8X = true;
        Cmd("Fire1");
        // Ordinal sort fixes the order of the underscore names whatever the culture; the eight
        // names give one arrow for each direction.
        Assert.Equal(new[] { "baixo", "cima", "direita", "direita_baixo", "direita_cima", "esquerda", "esquerda_baixo", "esquerda_cima" },
            Flechas.Select(n => n.Replace("Flecha_", "").Replace("(Clone)", "")).OrderBy(n => n, System.StringComparer.Ordinal));
    }

    [Fact]
    public void FlechaTiraVidaDoInimigoEMostraTexto()
    {
        Fase();
        // Critical 0 keeps the hit plain. One 3-damage arrow leaves the zombie and its Slider at
        // 3, and the arrow is gone. A -3 text shows until 50 more frames remove it.
        Dados.critical = 0;
        var zumbi = Zumbi(3, 0).GetComponent<Enemy>();
        Cmd("D");
        Cmd("Fire1");
        Cmd("wait 30");
        Assert.Equal(3, zumbi.Atributos.currentHealth);
        Assert.Equal(3, zumbi.GetComponent<Slider>().value);
        Assert.Empty(Flechas);
        Assert.Equal(new[] { "-3" }, Textos);
        Cmd("wait 50");
        Assert.Empty(Textos);
        Assert.Equal(0, Engine.Errors);
    }

    [Fact]
    public void InimigoPerseguePáraEAtaca()
    {
        Fase();
        var zumbi = Zumbi(1, 0);
        // Spawned 1 unit away, the zombie stops between x 0.3 and 0.4 and attacks. Her health
        // reads 998, is unchanged a frame later, and is 996 only after 50 more frames.
        Cmd("wait 60");
        Assert.InRange(zumbi.transform.position.x, 0.3f, 0.4f);
        Assert.True(zumbi.GetComponent<Animator>().GetBool("attack"));
        Assert.Equal(998, Dados.currentHealth);
        Cmd("wait 1");
        Assert.Equal(998, Dados.currentHealth);
        Cmd("wait 50");
        Assert.Equal(996, Dados.currentHealth);
    }

    [Fact]
    public void MorteParaOsControlesEMostraOPainel()
    {
        Fase();
        // Zero health stops her: 40 frames of D leave x at 0, her collider is off and isDead is
        // set. The death panel shows only after 15 more frames.
        Dados.currentHealth = 0;
        Cmd("D 40");
        Assert.Equal(0, Lilia.transform.position.x);
        Assert.False(Lilia.GetComponent<CapsuleCollider2D>().enabled);
        Assert.True(Lilia.GetComponent<Animator>().GetBool("isDead"));
        Assert.False(Objeto("Painel Morte").activeSelf);
        Cmd("wait 15");
        Assert.True(Objeto("Painel Morte").activeSelf);
        Cmd("click ButtonMenu");
        Assert.Equal("MenuPrincipal", Engine.SceneName);
    }

    [Fact]
    public void InimigoMortoSolta_ETodaATabelaComChance100()
    {
        Fase();
        Dados.currentHealth = 500;
        var zumbi = Zumbi(3, 3);
        var tabela = zumbi.GetComponent<ZOMBIE_DROPS>();
        // With all eight chances at 100 the dying zombie leaves eight items at its spot; a
        // destroyed object converts to false, so Assert.False checks it is gone.
        tabela.Porcentagem1 = tabela.Porcentagem2 = tabela.Porcentagem3 = tabela.Porcentagem4 = 100;
        tabela.Porcentagem5 = tabela.Porcentagem6 = tabela.Porcentagem7 = tabela.Porcentagem8 = 100;
        Cmd("wait 1");
        zumbi.GetComponent<Enemy>().Atributos.currentHealth = 0;
        Cmd("wait 5");
        Assert.False(zumbi);
        Assert.Equal(8, ItensEm(3, 3).Count);
    }

    [Fact]
    public void OndaDeInimigosDeixaBau()
    {
        Fase();
        // Huge health keeps her alive. With tempoRepeticao at 1 and her at (0, 10), 462 frames
        // give 4 zombies. 1000 more frames end the wave, remove the spawner and leave a golden
        // chest, with at least 10 zombies, all within x -5 to 5 and y 7 to 13.
        Dados.maxHealth = Dados.currentHealth = 1000000;
        var spawner = Objeto("Spawner").GetComponent<EnemySpawner>();
        spawner.tempoRepeticao = 1;
        Posicionar(0, 10);
        Cmd("wait 462");
        Assert.Equal(4, Todos("Zombie(Clone)").Count);
        Cmd("wait 1000");
        Assert.True(spawner.acabouInimigo);
        Assert.False(spawner);
        Assert.NotNull(Objeto("BauDourado(Clone)"));
        Assert.True(Todos("Zombie(Clone)").Count >= 10);
        Assert.All(Todos("Zombie(Clone)"), z => Assert.InRange(z.transform.position.x, -5f, 5f));
        Assert.All(Todos("Zombie(Clone)"), z => Assert.InRange(z.transform.position.y, 7f, 13f));
        Assert.Equal(0, Engine.Errors);
    }

    [Fact]
    public void BauDouradoUmRaroEPrateadoSempreOSeu()
    {
        Fase();
        var dourado = Objeto("Spawner").GetComponent<EnemySpawner>().bau.GetComponent<BAU_DOURADO>();
        // With its three chances at 100 the golden chest drops Costela, Flechas_Laterais, Frango
        // and exactly one Upgrade item. The silver chest, with its chances at 0, still drops
        // Qtd_Flechas.
        dourado.Porcentagem1 = dourado.Porcentagem2 = dourado.Porcentagem3 = 100;
        Criar(dourado.gameObject, 3, 3);
        var prateado = Objeto("BauPrateado").GetComponent<BAU_PRATEADO>();
        prateado.Porcentagem1 = prateado.Porcentagem2 = prateado.Porcentagem3 = 0;
        Criar(prateado.gameObject, -3, 3);
        Cmd("wait 1");
        var itens = ItensEm(3, 3);
        Assert.Equal(new[] { "Costela", "Flechas_Laterais", "Frango" }, itens.Where(n => !n.StartsWith("Upgrade")).OrderBy(n => n));
        Assert.Single(itens, n => n.StartsWith("Upgrade"));
        Assert.Equal(new[] { "Qtd_Flechas" }, ItensEm(-3, 3));
    }

    [Fact]
    public void PegarItensAplicaCadaUm()
    {
        Fase();
        // All ten items are made on her at (0, 0), so one frame picks them all up. Maca takes
        // health from 500 to 600, the tuple holds what the other nine leave, and each item shows
        // one text. Coxinha then lifts maxHealth to 1050.
        Dados.currentHealth = 500;
        foreach (var nome in new[] { "Maca", "Flecha_Veloz", "Strenght", "Qtd_Flechas", "Flechas_Laterais", "BotaLv1",
            "CriticoPercentLv1", "CriticalDamageLv1", "DefesaFisicaLv1", "Upgrade3X" })
            Criar(Cenas.Itens[nome], 0, 0);
        Cmd("wait 1");
        Assert.Equal(600, Dados.currentHealth);
        Assert.Equal((5.5f, 5, 2, 1, 2.2f, 11f, 3, 6, true),
            (Dados.velocidadeFlechas, Dados.strenght, Dados.qtdFlechas, Dados.flechasLaterais, Dados.speed, Dados.critical, Dados.danoCritico, Dados.defence, Dados.upgrade3X));
        Assert.Empty(ItensEm(0, 0));
        Assert.Equal(10, Textos.Count);
        Assert.Contains("ARROW UP\n3X", Textos);
        Criar(Cenas.Itens["Coxinha"], 0, 0);
        Cmd("wait 1");
        Assert.Equal(1050, Dados.maxHealth);
        Assert.Equal(0, Engine.Errors);
    }

    [Fact]
    public void TeleporteSoDepoisDaOnda()
    {
        Fase();
        Posicionar(0, 14.8f);
        // Before the wave ends, 20 frames of W from y 14.8 leave her between 15.4 and 15.7, not
        // teleported. Once acabouInimigo is set, she steps out with S and back in with W, because
        // a trigger reacts only on a new entry.
        Cmd("W 20");
        Assert.InRange(Lilia.transform.position.y, 15.4f, 15.7f);
        Objeto("Spawner").GetComponent<EnemySpawner>().acabouInimigo = true;
        Cmd("S 30");
        Cmd("W 30");
        Assert.Equal(-193.99f, Lilia.transform.position.x, 2);
        Assert.InRange(Lilia.transform.position.y, 57.21f, 57.6f);
    }

    [Fact]
    public void MenuPrincipalAbrePaineisIniciaESai()
    {
        Menu();
        // Options hide the main panel, and the volume is saved on leaving them. Instructions open
        // and close, StartButton loads the level, and ExitGame on a fresh menu asks to quit.
        Cmd("click OptionButton");
        Assert.True(Objeto("Painel Opcoes").activeSelf);
        Assert.False(Objeto("Painel Menu Principal").activeSelf);
        Cmd("volume 0.4");
        Cmd("click ExitOpcoes");
        Assert.False(Objeto("Painel Opcoes").activeSelf);
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("VolumeValue"));
        Cmd("click InstructionButton");
        Assert.True(Objeto("Painel Instrucoes").activeSelf);
        Cmd("click ExitInstruction");
        Assert.False(Objeto("Painel Instrucoes").activeSelf);
        Assert.True(Objeto("Painel Menu Principal").activeSelf);
        Cmd("click StartButton");
        Assert.Equal(Cenas.Fase, Engine.SceneName);
        Menu();
        Cmd("click ExitGame");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void PausaRetomaOpcoesESai()
    {
        Fase();
        Cmd("volume 0.7");
        // While paused, Time.time stands still and D moves nothing. Escape or ResumeGame closes
        // the pause with timeScale at 1, and options swap places with the pause panel. ExitGame
        // returns to the menu, and a new level then moves normally.
        Cmd("Escape");
        Assert.True(Objeto("Painel Pausa").activeSelf);
        Assert.Equal(0.7f, PlayerPrefs.GetFloat("VolumeValue"));
        float t = Time.time;
        Cmd("D 10");
        Assert.Equal(t, Time.time);
        Assert.Equal(0, Lilia.transform.position.x);
        Cmd("Escape");
        Assert.False(Objeto("Painel Pausa").activeSelf);
        Assert.Equal(1, Time.timeScale);
        Cmd("Escape");
        Cmd("click ResumeGame");
        Assert.False(Objeto("Painel Pausa").activeSelf);
        Assert.Equal(1, Time.timeScale);
        Cmd("Escape");
        Cmd("click OptionButton");
        Assert.True(Objeto("Painel Opcoes").activeSelf);
        Assert.False(Objeto("Painel Pausa").activeSelf);
        Cmd("click ExitButton");
        Assert.False(Objeto("Painel Opcoes").activeSelf);
        Assert.True(Objeto("Painel Pausa").activeSelf);
        Cmd("click ExitGame");
        Assert.Equal("MenuPrincipal", Engine.SceneName);
        Cmd("click StartButton");
        Cmd("D 11");
        Assert.Equal(0.4f, Lilia.transform.position.x, 3);
    }

    [Fact]
    public void VolumeSalvoVoltaNoProximoInicio()
    {
        Menu();
        // The first Menu sets the path so the delete removes that file. With no file, slider and
        // listener start at 1, and the 0.3 set here returns in the next session and in the level.
        System.IO.File.Delete(PlayerPrefs.path);
        Menu();
        Assert.Equal((1f, 1f), (Objeto("Slider Volume").GetComponent<Slider>().value, AudioListener.volume));
        Cmd("volume 0.3");
        Assert.Equal(0.3f, Objeto("Audio").GetComponent<AudioSource>().volume);
        Cmd("click ExitOpcoes");
        Menu();
        Assert.Equal(0.3f, Objeto("Slider Volume").GetComponent<Slider>().value);
        Assert.Equal(0.3f, AudioListener.volume);
        Cmd("click StartButton");
        Assert.Equal(0.3f, Objeto("Slider Volume").GetComponent<Slider>().value);
    }

    [Fact]
    public void CameraEMiraSeguemLilia()
    {
        Fase();
        // After moving, the camera sits on her at z -10, FirePosition sits on her, and the
        // background texture offset has gone to positive x.
        Cmd("D+W 20");
        Cmd("wait 2");
        var lilia = Lilia.transform.position;
        Assert.Equal((lilia.x, lilia.y, -10f), (Objeto("Main Camera").transform.position.x, Objeto("Main Camera").transform.position.y, Objeto("Main Camera").transform.position.z));
        Assert.Equal((lilia.x, lilia.y), (Objeto("FirePosition").transform.position.x, Objeto("FirePosition").transform.position.y));
        Assert.True(Objeto("Fundo").GetComponent<MeshRenderer>().material.mainTextureOffset.x > 0);
    }

    [Fact]
    public void ParedeTiraFlechas()
    {
        Fase();
        // At x -8 a left shot makes one arrow, which the wall removes within 30 frames.
        Posicionar(-8, 0);
        Cmd("wait 1");
        Cmd("A+Fire1");
        Cmd("wait 5");
        Assert.Single(Flechas);
        Cmd("wait 30");
        Assert.Empty(Flechas);
    }

    [Fact]
    public void PocaoSomeComLilia()
    {
        Fase();
        // Reaching the potion at (20, 19.4) removes both her and the potion within two frames.
        Posicionar(20, 19.4f);
        Cmd("wait 2");
        Assert.Null(Lilia);
        Assert.Null(Objeto("Pocao"));
    }
}
