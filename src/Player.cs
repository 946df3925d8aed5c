using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour
{
    //Variavel que recebe os dados do player
    public Entity entity;

    //Acessa o componente Animator do Player
    private Animator anim;

    //Variavel para acessar a UI que é exibida com o personagem morre
    public Transform painelMorte;

    public PlayerController PlayerController;
    // UI do player 
    [Header("Player UI")]
    //variavel que pega o slider da UI
    public Slider health;

    //bool que permite saber se o player esta vivo ou morto, ativa só quando entity.atual.vida <= 0
    public bool isAlive = true;

    public int criticoprob;
    public int hitcrit;

    void Start()
    {
        entity.upgrade3X = false;
        entity.upgrade4X = false;
        entity.upgrade8X = false;
        //inicia os status do jogador atual
        entity.currentHealth = entity.maxHealth;

        //Atualiza o slider inicial do player
        health.maxValue = entity.maxHealth;
        health.value = health.maxValue;

        health.value = entity.maxHealth;

        entity.velocidadeFlechas = 5;
        //quantidade de flechas inicial do player(sem upgrade)
        entity.qtdFlechas = 1;
        entity.permiteAumentarFlechas = true;
        entity.flechasLaterais = 0;
    }

    //Atualiza em tempo real o slider do player
    void Update()
    {
        health.value = entity.currentHealth;

        //Se a vida do personagem for menor ou igual a 0, player morre
        if (entity.currentHealth <= 0 && isAlive)
        {
            isAlive = false;
            PlayerController.gameObject.GetComponent<Animator>().SetTrigger("isDead");
            PlayerController.morreu = true;
            gameObject.GetComponent<PlayerController>().movement = Vector2.zero;
            gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            gameObject.GetComponent<CapsuleCollider2D>().enabled = false;
            gameObject.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            //Se o player morreu, inicia a tela de mortee executa o metodo TelaMorte depois de 1 segundo atraves do Invoke
            Invoke("TelaMorte", 1f);
        }
        else if (entity.currentHealth > 0)
        {
            isAlive = true;
        }
        // Rerolled each frame, so whether the next arrow crits depends on the frame it fires in.
        // Range 1 to 99.
        hitcrit = Random.Range(1, 100);
        if (hitcrit <= entity.critical)
        {
            entity.isCritico = true;
            criticoprob = entity.danoCritico;
        }
        else
        {
            entity.isCritico = false;
            criticoprob = 1;
        }

        //o Dano do player eh calculado atraves da sua força * Critico satisfeito
        entity.damage = entity.strenght * criticoprob;

        //Função para o upgrade de armazenamento de flechas
        if((int)entity.velocidadeFlechas == entity.qtdFlechas)
        {
            entity.permiteAumentarFlechas = false;
        }
        else
        {
            entity.permiteAumentarFlechas = true;
        }

        //Função para o upgrade de aumentar as flechas laterais
        if (entity.flechasLaterais >= 3)
        {
            entity.permiteFlechasLaterais = false;
        }
        else
        {
            entity.permiteFlechasLaterais = true;
        }

        //Função para saber se o todos os status de vida tem que ser recuperados
        if(entity.currentHealth >= entity.maxHealth)
        {
            entity.permiteRecuperarHP = false;
        }
        else
        {
            entity.permiteRecuperarHP = true;
        }

        //Caso o player tenha pegado uma vida, após atingir sua vida maxima mesmo indo por cima irá travar na vida máxima.
        if(entity.currentHealth > entity.maxHealth)
        {
            entity.currentHealth = entity.maxHealth;
        }
        atualizarSlider();
    }

    public void ButtonMenu()
    {
        SceneManager.LoadScene("MenuPrincipal");
    }
    //Metodo para exibir a tela de morte
    public void TelaMorte()
    {
        painelMorte.gameObject.SetActive(true);
    }

    //Metodo para atualizar o Slider
    public void atualizarSlider()
    {
        health.maxValue = entity.maxHealth;
        health.value = entity.currentHealth;
    }
}
