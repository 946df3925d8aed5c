/*
 * Checks single rules by setting Entity, Enemy and drop-table fields directly, running a frame or
 * more, and reading the result. It covers arrow count, spread and speed, damage against defence,
 * caps on upgrades and drops, spawner timing and teleport targets. Deslocamentos and Apagar
 * measure one volley's arrows and then clear them before the next volley.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Jogo;

/// <summary>The rules the jobs rest on, related cases together.</summary>
public class RegrasTests
{
    /// <summary>
    /// Each arrow's offset from origin along one axis, rounded to hundredths and sorted, so spawn
    /// order and float noise do not matter.
    /// </summary>
    static float[] Deslocamentos(System.Func<Vector3, float> eixo, float origem) =>
        Engine.Objects.Where(o => o.tag == "Flecha").Select(o => System.MathF.Round(eixo(o.transform.position) - origem, 2)).OrderBy(d => d).ToArray();

    static void Apagar() => Engine.Objects.Where(o => o.tag == "Flecha").ToList().ForEach(o => Object.Destroy(o));

    [Fact]
    public void Rajadas_FlechasLaterais_EVelocidade()
    {
        Fase();
        Dados.qtdFlechas = 2;
        Dados.flechasLaterais = 1;
        // Two arrows per burst plus one lateral on each side give six arrows in three lanes 0.12
        // apart. Three fly at 5 and three at 4.55 while the prefab stays at 5. A downward volley
        // spaces its lanes 0.1 apart in x.
        Cmd("W+D+Fire1");
        Assert.All(Flechas, n => Assert.StartsWith("Flecha_direita_cima", n));
        Assert.Equal(new[] { -0.12f, -0.12f, 0, 0, 0.12f, 0.12f }, Deslocamentos(p => p.y, Lilia.transform.position.y));
        Assert.Equal(new[] { 4.55f, 4.55f, 4.55f, 5, 5, 5 },
            Engine.Objects.Where(o => o.tag == "Flecha").Select(o => System.MathF.Round(o.GetComponent<Flechas_RigidBody>().velocidadeProjetil, 2)).OrderBy(v => v));
        Assert.Equal(5, Controle.upRightVelocity.velocidadeProjetil);
        Apagar();
        Cmd("wait 2");
        Cmd("S+Fire1");
        Assert.Equal(new[] { -0.1f, -0.1f, 0, 0, 0.1f, 0.1f }, Deslocamentos(p => p.x, Lilia.transform.position.x));
    }

    [Fact]
    public void DirecoesDeTiroPorUpgrade()
    {
        Fase();
        // After W+D is released, Fire1 alone shoots nothing. With upgrade3X a left shot adds both
        // left diagonals, and upgrade4X shoots the four straight ways while she faces up.
        Cmd("W+D 2");
        Cmd("Fire1");
        Assert.Empty(Flechas);
        Dados.upgrade3X = true;
        Cmd("A+Fire1");
        Assert.Equal(new[] { "Flecha_esquerda(Clone)", "Flecha_esquerda_baixo(Clone)", "Flecha_esquerda_cima(Clone)" }, Flechas.OrderBy(n => n, System.StringComparer.Ordinal));
        Apagar();
        Dados.upgrade3X = false;
        Dados.upgrade4X = true;
        Cmd("W+Fire1");
        Assert.Equal(new[] { "Flecha_baixo(Clone)", "Flecha_cima(Clone)", "Flecha_direita(Clone)", "Flecha_esquerda(Clone)" }, Flechas.OrderBy(n => n, System.StringComparer.Ordinal));
    }

    [Fact]
    public void Player_Critico_LimitesEVida()
    {
        Fase();
        // With critical 99 and danoCritico 3, damage reads 9, against 3 once critical is 0. At 5
        // arrows and 3 laterals the two permite flags are false, and 5000 health is cut to 1000
        // with permiteRecuperarHP false. Below those values and at 999 health, all three flags are
        // true.
        Dados.critical = 99;
        Dados.danoCritico = 3;
        Dados.qtdFlechas = 5;
        Dados.flechasLaterais = 3;
        Dados.currentHealth = 5000;
        Cmd("wait 1");
        Assert.Equal((9, true, false, false, 1000, false),
            (Dados.damage, Dados.isCritico, Dados.permiteAumentarFlechas, Dados.permiteFlechasLaterais, Dados.currentHealth, Dados.permiteRecuperarHP));
        Dados.critical = 0;
        Dados.qtdFlechas = 4;
        Dados.flechasLaterais = 2;
        Dados.currentHealth = 999;
        Cmd("wait 1");
        Assert.Equal((3, false, true, true, true),
            (Dados.damage, Dados.isCritico, Dados.permiteAumentarFlechas, Dados.permiteFlechasLaterais, Dados.permiteRecuperarHP));
    }

    [Fact]
    public void DanoPelaDefesa_NosDoisSentidos()
    {
        Fase();
        Dados.critical = 0;
        var zumbi = Zumbi(3, 3).GetComponent<Enemy>();
        // Against defence 4, a plain arrow leaves the zombie at 19, and a critical with
        // danoCritico 2 takes 3 more and shows Critico and 3. On her side, damage 10 against
        // defence 6 takes 3, and damage 2 against defence 4 takes 2 within 51 frames.
        zumbi.Atributos.maxHealth = 20;
        zumbi.Atributos.defence = 4;
        Cmd("wait 1");
        Criar(Controle.flechaDireita, 3, 3);
        Cmd("wait 1");
        Assert.Equal(19, zumbi.Atributos.currentHealth);
        Dados.critical = 99;
        Dados.danoCritico = 2;
        Cmd("wait 1");
        Criar(Controle.flechaDireita, 3, 3);
        Cmd("wait 1");
        Assert.Equal(16, zumbi.Atributos.currentHealth);
        Assert.Contains("Critico\n3", Textos);

        var atacante = Zumbi(0, 0).GetComponent<Enemy>();
        atacante.Atributos.damage = 10;
        Dados.defence = 6;
        int vida = Dados.currentHealth;
        Cmd("wait 1");
        Assert.Equal(vida - 3, Dados.currentHealth);
        atacante.Atributos.damage = 2;
        Dados.defence = 4;
        vida = Dados.currentHealth;
        Cmd("wait 51");
        Assert.Equal(vida - 2, Dados.currentHealth);
    }

    [Fact]
    public void TabelasDeDrop()
    {
        Fase();
        var zumbi = Zumbi(3, 3);
        var tabela = zumbi.GetComponent<ZOMBIE_DROPS>();
        // With chances 1 to 7 at 100 and 8 at 0, the zombie drops exactly these five items. The 30
        // bosses, with their chances at 0, drop 30 items, and with qtdFlechas at 5 none is
        // Qtd_Flechas.
        tabela.Porcentagem1 = tabela.Porcentagem2 = tabela.Porcentagem3 = tabela.Porcentagem4 = 100;
        tabela.Porcentagem5 = tabela.Porcentagem6 = tabela.Porcentagem7 = 100;
        tabela.Porcentagem8 = 0;
        var chefe = Objeto("Boss").GetComponent<BOSS_DROPS>();
        chefe.Porcentagem1 = chefe.Porcentagem2 = chefe.Porcentagem3 = chefe.Porcentagem4 = 0;
        chefe.Porcentagem5 = chefe.Porcentagem6 = chefe.Porcentagem7 = 0;
        var chefes = Enumerable.Range(0, 30).Select(_ => Criar(chefe.gameObject, -3, 3)).ToList();
        Dados.qtdFlechas = 5;
        Cmd("wait 1");
        zumbi.GetComponent<Enemy>().Atributos.currentHealth = 0;
        chefes.ForEach(c => c.GetComponent<Enemy>().Atributos.currentHealth = 0);
        Cmd("wait 1");
        Assert.Equal(new[] { "BotaLv1", "Coxinha", "CriticoPercentLv1", "Flecha_Veloz", "Strenght" }, ItensEm(3, 3).OrderBy(n => n));
        var raros = ItensEm(-3, 3);
        Assert.Equal(30, raros.Count);
        Assert.DoesNotContain("Qtd_Flechas", raros);
    }

    [Fact]
    public void Spawner_NadaAntesDe5sNemComLiliaFora()
    {
        Fase();
        // Standing at (0, 10) for 200 frames spawns nothing, nor do 300 more frames with her back
        // at (0, 0).
        Posicionar(0, 10);
        Cmd("wait 200");
        Assert.Empty(Todos("Zombie"));
        Posicionar(0, 0);
        Cmd("wait 300");
        Assert.Empty(Todos("Zombie"));
    }

    [Fact]
    public void CadaTeleporteLevaAoSeuPonto()
    {
        Fase();
        // With the wave marked over, teleport i sits at (2i, 16), and one frame there sends her to
        // pontos[i].
        Objeto("Spawner").GetComponent<EnemySpawner>().acabouInimigo = true;
        var pontos = new[] { (-193.99f, 57.21f), (-193.1301f, 91.85696f), (-193.7f, 62.49f), (-164.27f, 62.65f), (-156.29f, 27.25f),
            (-156.53f, 61.71f), (-133.35f, 63.22f), (-122.27f, 102.1f), (-125.1016f, 62.13604f), (-99.71f, 63.38f), (-92.26f, 25.38f) };
        for (int i = 0; i < pontos.Length; i++)
        {
            Posicionar(2 * i, 16);
            Cmd("wait 1");
            Assert.Equal(pontos[i], (Lilia.transform.position.x, Lilia.transform.position.y));
        }
    }

    [Fact]
    public void Itens_UpgradesSeExcluemELimitesFicamNoChao()
    {
        Fase();
        // A later upgrade replaces an earlier one, so 4X after 8X leaves only upgrade4X. At 5
        // arrows and 3 laterals, their items stay on the ground and change nothing.
        Criar(Cenas.Itens["Upgrade8X"], 0, 0);
        Cmd("wait 1");
        Criar(Cenas.Itens["Upgrade4X"], 0, 0);
        Cmd("wait 1");
        Assert.Equal((false, true, false), (Dados.upgrade3X, Dados.upgrade4X, Dados.upgrade8X));
        Dados.qtdFlechas = 5;
        Dados.flechasLaterais = 3;
        Cmd("wait 1");
        Criar(Cenas.Itens["Qtd_Flechas"], 0, 0);
        Criar(Cenas.Itens["Flechas_Laterais"], 0, 0);
        Cmd("wait 2");
        Assert.Equal(new[] { "Flechas_Laterais", "Qtd_Flechas" }, ItensEm(0, 0).OrderBy(n => n));
        Assert.Equal((5, 3), (Dados.qtdFlechas, Dados.flechasLaterais));
    }
}
