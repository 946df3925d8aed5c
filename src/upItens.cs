/*
 * Applies pickups that touch the player. Each trigger is matched either by tag (arrow upgrades) or
 * by a substring of the object's name. A match changes the shared Entity of the object tagged
 * "Player", spawns a floating text prefab at the player's position and destroys the pickup.
 * Player.Update reads these stats on its next frame: it caps currentHealth at maxHealth, derives
 * damage from strenght and critical, and sets the permission flags that gate the arrow count and
 * side-arrow pickups.
 */
using TMPro;
using UnityEngine;

[RequireComponent(typeof(Player))]
public class upItens : MonoBehaviour
{
    // variavel do player
    private Transform player;

    /// <summary>
    /// These are spawned as floating feedback; the ones used through the Texto helpers have a
    /// TextMeshPro child whose text is rewritten before each spawn.
    /// </summary>
    [Header("Textos de Upgrade")]
    [SerializeField] GameObject CriticalPercent;
    [SerializeField] GameObject CriticalDamage;
    [SerializeField] GameObject PhysicalDefense;
    [SerializeField] GameObject ArrowUp;
    [SerializeField] GameObject ExtraArrows;
    [SerializeField] GameObject Strenght;
    [SerializeField] GameObject HpMax;
    [SerializeField] GameObject ArrowPlusOne;
    [SerializeField] GameObject Recovery;
    [SerializeField] GameObject ArrowSpeed;
    [SerializeField] GameObject SpeedMov;

    /// <summary>
    /// Entity is a class, so this refers to the same instance the Player component holds, and
    /// Player sees changes made here on its next Update.
    /// </summary>
    Entity dadosLilia;

    //Adiciona inicialmente o player na var do Player
    void Start()
    {
        dadosLilia = GameObject.FindWithTag("Player").GetComponent<Player>().entity;
        player = GameObject.FindWithTag("Player").transform;
    }

    //verifica se o player colidiu com algum item coletavel e aplica alteração baseado no proprio item e destroi o item
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // The three arrow upgrades exclude each other: each one clears the other two flags before
        // setting its own, so only the last one taken stays on.
        if (collision.gameObject.tag == "Item_Upgrade3X")
        {
            gameObject.GetComponent<Player>().entity.upgrade4X = false;
            gameObject.GetComponent<Player>().entity.upgrade8X = false;
            gameObject.GetComponent<Player>().entity.upgrade3X = true;
            UpgradeArrow("ARROW UP\n3X");
            Destroy(collision.gameObject);

        }
        if (collision.gameObject.tag == "Item_Upgrade4X")
        {
            gameObject.GetComponent<Player>().entity.upgrade3X = false;
            gameObject.GetComponent<Player>().entity.upgrade8X = false;
            gameObject.GetComponent<Player>().entity.upgrade4X = true;
            UpgradeArrow("ARROW UP\n4X");
            Destroy(collision.gameObject);
        }
        if (collision.gameObject.tag == "Item_Upgrade8X")
        {
            gameObject.GetComponent<Player>().entity.upgrade3X = false;
            gameObject.GetComponent<Player>().entity.upgrade4X = false;
            gameObject.GetComponent<Player>().entity.upgrade8X = true;
            UpgradeArrow("ARROW UP\n8X");
            Destroy(collision.gameObject);
        }
        //coxinha upa 50 hp
        if (collision.gameObject.name.Contains("Coxinha"))
        {
            TextoRecovery("HP MAX\n+50");
            // Only maxHealth grows and currentHealth stays as it was, so the slider shows more
            // missing health rather than a heal.
            dadosLilia.maxHealth += 50; 
            Destroy(collision.gameObject);
        }
        if(collision.gameObject.name.Contains("Frango"))
        {
            TextoRecovery("HP MAX\n+150");
            dadosLilia.maxHealth += 150;
            Destroy(collision.gameObject);
        }
        if (collision.gameObject.name.Contains("Costela"))
        {
            TextoRecovery("HP MAX\n+200");
            dadosLilia.maxHealth += 200; 
            Destroy(collision.gameObject);
        }
        if (collision.gameObject.name.Contains("Bife"))
        {
            TextoRecovery("HP MAX\n+300");
            dadosLilia.maxHealth += 300;
            Destroy(collision.gameObject);
        }
        if (collision.gameObject.name.Contains("Pernil"))
        {
            TextoRecovery("HP MAX\n+500");
            dadosLilia.maxHealth += 500;
            Destroy(collision.gameObject);

        }
        //itens de cura passiva
        if (collision.gameObject.name.Contains("Maca"))
        {
            // Heals a truncated fraction of max health: with maxHealth 250, Maca gives (int)25.0 =
            // 25. The sum may exceed maxHealth, and Player.Update clamps it back on its next
            // frame.
            TextoRecovery("HP RECOVERY\n+" + ((int)(dadosLilia.maxHealth * 0.1f)).ToString());
            dadosLilia.currentHealth = dadosLilia.currentHealth + ((int)(dadosLilia.maxHealth * 0.1f));
            Destroy(collision.gameObject);

        }
        if (collision.gameObject.name.Contains("Uvas"))
        {
            TextoRecovery("HP RECOVERY\n+" + ((int)(dadosLilia.maxHealth * 0.2f)).ToString());
            dadosLilia.currentHealth = dadosLilia.currentHealth + ((int)(dadosLilia.maxHealth * 0.2f));
            Destroy(collision.gameObject);
        }
        if (collision.gameObject.name.Contains("Pao"))
        {
            TextoRecovery("HP RECOVERY\n+" + ((int)(dadosLilia.maxHealth * 0.3f)).ToString());
            dadosLilia.currentHealth = dadosLilia.currentHealth + ((int)(dadosLilia.maxHealth * 0.3f));
            Destroy(collision.gameObject);
        }
        if (collision.gameObject.name.Contains("Milho"))
        {
            TextoRecovery("HP RECOVERY\n+" + ((int)(dadosLilia.maxHealth * 0.4f)).ToString());
            dadosLilia.currentHealth = dadosLilia.currentHealth + ((int)(dadosLilia.maxHealth * 0.4f));
            Destroy(collision.gameObject);
        }
        if (collision.gameObject.name.Contains("OvoCozido"))
        {
            TextoRecovery("HP RECOVERY\n+" + ((int)(dadosLilia.maxHealth * 0.5f)).ToString());
            dadosLilia.currentHealth = dadosLilia.currentHealth + ((int)(dadosLilia.maxHealth * 0.5f));
            Destroy(collision.gameObject);
        }
        if (collision.gameObject.name.Contains("Flecha_Veloz"))
        {
            // Arrow speed, strength and arrow count use the prefab's own text, so no string is set
            // for them.
            Instantiate(ArrowSpeed, player.position, Quaternion.identity);
            dadosLilia.velocidadeFlechas = dadosLilia.velocidadeFlechas + 0.5f;
            Destroy(collision.gameObject);
        }
        if(collision.gameObject.name.Contains("Strenght"))
        {
            Instantiate(Strenght, player.position, Quaternion.identity);
            dadosLilia.strenght = dadosLilia.strenght + 2;
            Destroy(collision.gameObject);
        }
        if (collision.gameObject.name.Contains("Qtd_Flechas"))
        {
            // Player sets permiteAumentarFlechas to false once qtdFlechas equals the integer part
            // of velocidadeFlechas; for example, speed 5.5 with 5 arrows blocks it. A blocked
            // pickup is not destroyed and stays on the ground.
            if(dadosLilia.permiteAumentarFlechas == true)
            {
                Instantiate(ArrowPlusOne, player.position, Quaternion.identity);
                dadosLilia.qtdFlechas = dadosLilia.qtdFlechas + 1;
                Destroy(collision.gameObject);
            }
        }
        if (collision.gameObject.name.Contains("Flechas_Laterais"))
        {
            // Player clears permiteFlechasLaterais once flechasLaterais reaches 3, and a blocked
            // pickup remains in place.
            if(dadosLilia.permiteFlechasLaterais == true)
            {
                Instantiate(ExtraArrows, player.position, Quaternion.identity);
                dadosLilia.flechasLaterais = dadosLilia.flechasLaterais + 1;
                Destroy(collision.gameObject);
            }
        }
        if (collision.gameObject.name.Contains("BotaLv1"))
        {
            TextoSpeedMov("SPEED\n+0.2");
            dadosLilia.speed = dadosLilia.speed + 0.2f;
            Destroy(collision.gameObject);
        }
        if (collision.gameObject.name.Contains("BotaLv2"))
        {
            TextoSpeedMov("SPEED\n+0.4");
            dadosLilia.speed = dadosLilia.speed + 0.4f;
            Destroy(collision.gameObject);
        }
        if(collision.gameObject.name.Contains("CriticoPercentLv1"))
        {
            TextoCriticalPercent("CRITICAL\n+10%");
            // critical is a percent that Player compares against Random.Range(1, 100), which
            // yields 1 to 99. Starting from 1.0, one Lv1 pickup makes it 11, so 11 of the 99 rolls
            // are critical.
            dadosLilia.critical = dadosLilia.critical + 10;
            Destroy(collision.gameObject);
        }
        if (collision.gameObject.name.Contains("CriticoPercentLv2"))
        {
            TextoCriticalPercent("CRITICAL\n+20%");
            dadosLilia.critical = dadosLilia.critical + 20;
            Destroy(collision.gameObject);
        }
        if (collision.gameObject.name.Contains("CriticalDamageLv1"))
        {
            TextoCriticalDamage("CRITICAL DAMAGE\n+2");
            // danoCritico multiplies strenght on a critical roll: strenght 3 with danoCritico 3
            // gives damage 9.
            dadosLilia.danoCritico = dadosLilia.danoCritico + 2;
            Destroy(collision.gameObject);
        }
        if (collision.gameObject.name.Contains("CriticalDamageLv2"))
        {
            TextoCriticalDamage("CRITICAL DAMAGE\n+5");
            dadosLilia.danoCritico = dadosLilia.danoCritico + 5;
            Destroy(collision.gameObject);
        }
        if (collision.gameObject.name.Contains("DefesaFisicaLv1"))
        {
            TextoDefesaFisica("PHYSICAL DEFENSE\n+5");
            // Enemy hits divide their damage by max(1, defence/2) using integer division, so
            // defence 1+5=6 divides it by 3.
            dadosLilia.defence = dadosLilia.defence + 5;
            Destroy(collision.gameObject);
        }
        if (collision.gameObject.name.Contains("DefesaFisicaLv2"))
        {
            TextoDefesaFisica("PHYSICAL DEFENSE\n+10");
            dadosLilia.defence = dadosLilia.defence + 10;
            Destroy(collision.gameObject);
        }
        if (collision.gameObject.name.Contains("DefesaFisicaLv3"))
        {
            TextoDefesaFisica("PHYSICAL DEFENSE\n+15");
            dadosLilia.defence = dadosLilia.defence + 15;
            Destroy(collision.gameObject);
        }
    }

    private void TextoRecovery(string texto)
    {
        // The text is written into the referenced object before it is instantiated, so the new
        // copy carries this string. Swapping the two lines would make the copy show the previous
        // call's text.
        Recovery.GetComponentInChildren<TextMeshPro>().text = texto;
        Instantiate(Recovery, player.position, Quaternion.identity);
    }

    private void UpgradeArrow(string texto)
    {
        ArrowUp.GetComponentInChildren<TextMeshPro>().text = texto;
        Instantiate(ArrowUp, player.position, Quaternion.identity);
    }

    private void TextoSpeedMov(string texto)
    {
        SpeedMov.GetComponentInChildren<TextMeshPro>().text = texto;
        Instantiate(SpeedMov, player.position, Quaternion.identity);
    }
    private void TextoCriticalPercent(string texto)
    {
        CriticalPercent.GetComponentInChildren<TextMeshPro>().text = texto;
        Instantiate(CriticalPercent, player.position, Quaternion.identity);
    }
    private void TextoCriticalDamage(string texto)
    {
        CriticalDamage.GetComponentInChildren<TextMeshPro>().text = texto;
        Instantiate(CriticalDamage, player.position, Quaternion.identity);
    }
    private void TextoDefesaFisica(string texto)
    {
        PhysicalDefense.GetComponentInChildren<TextMeshPro>().text = texto;
        Instantiate(PhysicalDefense, player.position, Quaternion.identity);
    }
}
