using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the game as the host does: one command a line in, one status line out.
/// Commands: KEYS [N] (W A S D Fire1 Escape joined by +, held N frames), wait N, click NAME, volume V,
/// type digits TEXT, type phone TEXT.
/// </summary>
public class Partida
{
    static readonly string[] teclas = { "W", "A", "S", "D", "Fire1", "Escape" };

    /// <summary>A new start: the scenes registered and MenuPrincipal loaded.</summary>
    public Partida()
    {
        Engine.Reset();
        Cenas.Registrar();
        Engine.Load("MenuPrincipal");
        Engine.Frame();
    }

    public string Executar(string linha)
    {
        var partes = linha.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (partes.Length == 0) return Estado();
        var comando = partes[0];
        int n;
        if (comando == "wait" && partes.Length == 2 && int.TryParse(partes[1], out n))
            Quadros(n);
        else if (comando == "click" && partes.Length == 2)
        {
            var botao = Engine.Objects.SelectMany(o => o.GetComponents<MonoBehaviour>())
                .FirstOrDefault(b => b.GetType().GetMethod(partes[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly, Type.EmptyTypes) != null);
            if (botao == null) return $"nenhum botão {partes[1]} nesta cena\n" + Estado();
            Engine.Chamar(botao, partes[1]);
            Quadros(1);
        }
        else if (comando == "volume" && partes.Length == 2 && float.TryParse(partes[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var v))
        {
            var audio = Engine.Objects.Select(o => o.GetComponent<AudioController>()).First(a => a != null);
            var slider = (Slider)typeof(AudioController).GetField("volumeSlider", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(audio);
            slider.value = v;
            audio.VolumeMusical(slider.value);
            Quadros(1);
        }
        else if (comando == "type" && partes.Length == 3 && (partes[1] == "digits" || partes[1] == "phone"))
        {
            TMP_InputValidator validador = partes[1] == "digits" ? new TMP_DigitValidator() : new TMP_PhoneNumberValidator();
            string texto = "";
            int pos = 0;
            foreach (char ch in partes[2]) validador.Validate(ref texto, ref pos, ch);
            return "campo: " + texto + "\n" + Estado();
        }
        else if (partes.Length <= 2 && partes[0].Split('+').All(teclas.Contains))
        {
            n = 1;
            if (partes.Length == 2 && !int.TryParse(partes[1], out n)) return "comando desconhecido: " + linha + "\n" + Estado();
            Input.Press(partes[0].Split('+'));
            Quadros(n);
            Input.Press();
        }
        else
            return "comando desconhecido: " + linha + "\n" + Estado();
        return Estado();
    }

    /// <summary>Plays n frames; after a scene load, one more, so that the new scene has started before the
    /// next command, as in Unity before the player can act.</summary>
    static void Quadros(int n)
    {
        int cargas = Engine.Loads;
        for (int i = 0; i < n && !Engine.QuitRequested; i++) Engine.Frame();
        if (Engine.Loads != cargas) Engine.Frame();
    }

    /// <summary>The scene, the time, Lilia, the visible panels, enemies, items, arrows, floating texts,
    /// timeScale and the listener's volume.</summary>
    public static string Estado()
    {
        var lilia = GameObject.FindWithTag("Player");
        var entity = lilia ? lilia.GetComponent<Player>().entity : null;
        string Lista(Func<GameObject, bool> filtro, Func<GameObject, string> texto) =>
            string.Join(", ", Engine.Objects.Where(o => o.activeSelf && filtro(o)).Select(texto));
        return string.Join(" | ",
            $"{Engine.SceneName} t={F(Time.time)}",
            lilia ? $"Lilia {(Vector2)lilia.transform.position} vida {entity.currentHealth}/{entity.maxHealth}" : "Lilia -",
            "paineis: " + Lista(o => o.name.StartsWith("Painel"), o => o.name.Substring(7)),
            "inimigos: " + Lista(o => o.GetComponent<Enemy>() != null,
                o => $"{o.name} {(Vector2)o.transform.position} {o.GetComponent<Enemy>().Atributos.currentHealth}/{o.GetComponent<Enemy>().Atributos.maxHealth}"),
            "itens: " + Lista(o => o.tag.StartsWith("Item"), o => $"{o.name} {(Vector2)o.transform.position}"),
            "flechas: " + Engine.Objects.Count(o => o.tag == "Flecha"),
            "textos: " + Lista(o => o.GetComponent<TextMeshPro>() != null, o => "\"" + o.GetComponent<TextMeshPro>().text.Replace("\n", "\\n") + "\""),
            $"timeScale {F(Time.timeScale)} volume {F(AudioListener.volume)}");
    }

    static string F(float x) => x.ToString("0.##", CultureInfo.InvariantCulture);
}
