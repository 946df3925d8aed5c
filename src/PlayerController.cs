/*
 * Reads the keyboard axes and the Fire1 button every frame, feeds the Animator's input_x, input_y
 * and isWalking parameters, and moves the Rigidbody2D in FixedUpdate through the shared movement
 * vector. Firing reads the facing back from the Animator rather than from the raw input, so the
 * last walked direction still counts while standing still. The upgrade flags on the Player entity
 * choose how many directions one press fires, and every direction ends in Attack, which spawns
 * rows of arrow prefabs around firePosition. Start must run before the first Update, because the
 * attack code reads dadosLilia.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Rigidbody2D))]
[RequireComponent(typeof(Player))]

public class PlayerController : MonoBehaviour {

    public Player player;
    private float input_x = 0;     //inputs exatos do player caso esteja no teclado(WASD)
    private float input_y = 0;

    public bool isWalking = false;
    /// <summary>
    /// While true, Update reads no input and fires nothing, but FixedUpdate keeps applying whatever
    /// movement was last stored.
    /// </summary>
    public bool morreu = false;

    public float lateral1 = 0.1f;
    public Animator playerAnimator;

    Transform alvo;

    /// <summary>
    /// Written in Update and read in FixedUpdate, so the physics step always uses the most recent
    /// raw axis values.
    /// </summary>
    public Vector2 movement = Vector2.zero;

    /// <summary>
    /// Entity of the object tagged Player. Its upgrade flags, arrow count, side-arrow count and
    /// arrow speed drive every attack.
    /// </summary>
    Entity dadosLilia;

    bool esquerda;
    bool direita;
    bool cima;
    bool baixo;
    bool andando;
    bool cima_direita;
    bool cima_esquerda;
    bool baixo_direita;
    bool baixo_esquerda;


    /// <summary>
    /// Arrow prefabs, one per direction. Each direction method pairs one of these with the matching
    /// Flechas_RigidBody below.
    /// </summary>
    [SerializeField] public GameObject flechaDireita;
    [SerializeField] public GameObject flechaEsquerda;
    [SerializeField] public GameObject flechaBaixo;
    [SerializeField] public GameObject flechaCima;
    [SerializeField] public GameObject flechaCima_Direita;
    [SerializeField] public GameObject flechaCima_Esquerda;
    [SerializeField] public GameObject flechaBaixo_Direita;
    [SerializeField] public GameObject flechaBaixo_Esquerda;

    [SerializeField] public Transform firePosition;
    /// <summary>
    /// Speed holders. Attack overwrites their velocidadeProjetil from dadosLilia while spawning and
    /// restores it afterwards.
    /// </summary>
    [SerializeField] public Flechas_RigidBody leftVelocity;
    [SerializeField] public Flechas_RigidBody rightVelocity;
    [SerializeField] public Flechas_RigidBody upVelocity;
    [SerializeField] public Flechas_RigidBody downVelocity;
    [SerializeField] public Flechas_RigidBody upRightVelocity;
    [SerializeField] public Flechas_RigidBody upLeftVelocity;
    [SerializeField] public Flechas_RigidBody downRightVelocity;
    [SerializeField] public Flechas_RigidBody downLeftVelocity;

    private Rigidbody2D rb2D;

    void Start()
    {
        isWalking = false;
        rb2D = GetComponent<Rigidbody2D>();
        player = GetComponent<Player>();
        // If no object carries the Player tag, FindWithTag returns null and this line throws,
        // leaving dadosLilia unset for Update.
        dadosLilia = GameObject.FindWithTag("Player").GetComponent<Player>().entity;
    }

    /* -> Função atualiza todo frame
     */
    void Update() {

        if (morreu == false) { 
            input_x = Input.GetAxisRaw("Horizontal");        //Horizontal e vertical são inputs dos eixos. "Raw" = exatos
            input_y = Input.GetAxisRaw("Vertical");

            isWalking = (input_x != 0 || input_y != 0);

            movement = new Vector2(input_x, input_y);

            // The Animator direction is updated only while walking, so after the keys are released
            // it keeps the last direction, which the facing checks below rely on.
            if (isWalking)      //Caso o player esteja andando
            {
                playerAnimator.SetFloat("input_x", input_x);
                playerAnimator.SetFloat("input_y", input_y);

            }

        playerAnimator.SetBool("isWalking", isWalking);       //input = verdadeiro 

        if (Input.GetButtonDown("Fire1")){
            // The attack animation triggers on every press, whatever the upgrade state or facing.
            playerAnimator.SetTrigger("attack");
        }

//----------------------------------------------------------------------ÁREA DE ATACAR------------------------------------------------------------------
        //Area de atacar direcional (calcula a direção que o player está olhando).

        esquerda = (playerAnimator.GetFloat("input_x") == -1 && playerAnimator.GetFloat("input_y") == 0);
        direita = (playerAnimator.GetFloat("input_x") == 1 && playerAnimator.GetFloat("input_y") == 0);
        // Both parameters at 0 also count as facing down, so a press with no stored direction
        // fires downward.
        baixo = ((playerAnimator.GetFloat("input_x") == 0 && playerAnimator.GetFloat("input_y") == -1) || (playerAnimator.GetFloat("input_x") == 0 && playerAnimator.GetFloat("input_y") == 0));
        cima = (playerAnimator.GetFloat("input_x") == 0 && playerAnimator.GetFloat("input_y") == 1);
        cima_direita = (playerAnimator.GetFloat("input_x") == 1 && playerAnimator.GetFloat("input_y") == 1);
        cima_esquerda = (playerAnimator.GetFloat("input_x") == -1 && playerAnimator.GetFloat("input_y") == 1);
        baixo_direita = (playerAnimator.GetFloat("input_x") == 1 && playerAnimator.GetFloat("input_y") == -1);
        baixo_esquerda = (playerAnimator.GetFloat("input_x") == -1 && playerAnimator.GetFloat("input_y") == -1);
        // The comparisons above are exact, so only combinations of -1, 0 and 1 select a facing.
        andando = (playerAnimator.GetBool("isWalking"));

        


    //Condição de upgrades em tempo de execução para que não haja erro ao executar tiros sem mudanças.

        // ================ NORMAL ================      

        if (dadosLilia.upgrade3X == false && dadosLilia.upgrade4X == false && dadosLilia.upgrade8X == false)
        {
            // Each upgrade block is tested on its own, so if several flags are true, each matching
            // block fires in the same frame. With no upgrade, only the faced direction fires, and
            // a stored diagonal fires nothing while standing still because it also needs andando.
            if (Input.GetButtonDown("Fire1") && esquerda)
            {
                LeftAttack();
            }

            if (Input.GetButtonDown("Fire1") && direita)
            {
                RightAttack();

            }

            if (Input.GetButtonDown("Fire1") && cima)
            {
                UpAttack();

            }

            if (Input.GetButtonDown("Fire1") && baixo)
            {
                DownAttack();

            }

            if (Input.GetButtonDown("Fire1") && cima_direita && andando)
            {
                Up_Right_Attack();

            }

            if (Input.GetButtonDown("Fire1") && cima_esquerda && andando)
            {
                Up_Left_Attack();
            }

            if (Input.GetButtonDown("Fire1") && baixo_direita && andando)
            {
                Down_Right_Attack();
            }

            if (Input.GetButtonDown("Fire1") && baixo_esquerda && andando)
            {
                Down_Left_Attack();

            }

        }

        // ================ 3X ================
        
        if (dadosLilia.upgrade3X == true) {
            // 3X fires the faced direction plus its two neighbours. For example, facing left fires
            // left, up-left and down-left.
            if (Input.GetButtonDown("Fire1") && esquerda)
            {
                LeftAttack();
                Up_Left_Attack();
                Down_Left_Attack();
            }

            if (Input.GetButtonDown("Fire1") && direita)
            {
                RightAttack();
                Up_Right_Attack();
                Down_Right_Attack();

            }

            if (Input.GetButtonDown("Fire1") && cima)
            {
                UpAttack();
                Up_Right_Attack();
                Up_Left_Attack();
            }

            if (Input.GetButtonDown("Fire1") && baixo)
            {
                DownAttack();
                Down_Left_Attack();
                Down_Right_Attack();

            }

            if (Input.GetButtonDown("Fire1") && cima_direita && andando)
            {
                UpAttack();
                RightAttack();
                Up_Right_Attack();
            }

            if (Input.GetButtonDown("Fire1") && cima_esquerda && andando)
            {
                LeftAttack();
                UpAttack();
                Up_Left_Attack();
            }

            if (Input.GetButtonDown("Fire1") && baixo_direita && andando)
            {
                RightAttack();
                DownAttack();
                Down_Right_Attack();
            }

            if (Input.GetButtonDown("Fire1") && baixo_esquerda && andando)
            {
                LeftAttack();
                DownAttack();
                Down_Left_Attack();

            }

        }

        // ================ 4X ================

        if (dadosLilia.upgrade4X == true)
        {
            // 4X fires all four straight directions when facing straight, and all four diagonals
            // when facing a diagonal while walking.
            if (Input.GetButtonDown("Fire1") && (esquerda || direita || cima || baixo)) {
                UpAttack();
                DownAttack();
                LeftAttack();
                RightAttack();
            }

            if (Input.GetButtonDown("Fire1") && (cima_esquerda || cima_direita || baixo_direita || baixo_esquerda) && andando)
            {
                Up_Right_Attack();
                Up_Left_Attack();
                Down_Left_Attack();
                Down_Right_Attack();

            }
            
        }

        // ================ 8X ================

        if (dadosLilia.upgrade8X == true)
        {
            // 8X fires all eight directions for any matching facing, and unlike the other modes it
            // does not require walking for diagonals.
            if (Input.GetButtonDown("Fire1") && (esquerda || direita || cima || baixo || cima_esquerda || cima_direita || baixo_direita || baixo_esquerda))
            {
                UpAttack();
                DownAttack();
                LeftAttack();
                RightAttack();
                Up_Right_Attack();
                Up_Left_Attack();
                Down_Left_Attack();
                Down_Right_Attack();
            }

        }


    }//Fim do if que checa se player tá morto

}

//-------------------------------------------FUNÇÕES FORA DE UPDATE-------------------------------------------

   //Função que move o player. Está aqui a respeito de rigidbody, afeta as físicas do jogo.
    private void FixedUpdate()
    {
        // Example: input (1,1), speed 5 and fixedDeltaTime 0.02 move the body by (0.1, 0.1) each
        // physics step.
        rb2D.MovePosition(rb2D.position + movement * player.entity.speed * Time.fixedDeltaTime);
    }



//----------------------------------------------------------------------FUNÇÕES DE ATAQUE--------------------- 

    void Attack(Flechas_RigidBody velocidade, GameObject flecha, string direcao)
    {

        // Attack spawns qtdFlechas volleys. Each volley has flechasLaterais symmetric pairs plus
        // one centre arrow, for qtdFlechas × (2 × flechasLaterais + 1) arrows in total. If
        // qtdFlechas is 0, nothing spawns.
        var lateral = 0f;
        var aumento_lateral = 0f;

        // The first pair sits 0.1 from centre for straight directions and 0.12 for diagonals, and
        // each further pair steps out by the same amount.
        if (direcao == "horizontal" || direcao == "vertical")     //Horizontal e Vertical auemntam de 0.1 em 0.1 (por isso 0.1f)
        {
            lateral = 0.1f;
            aumento_lateral = 0.1f;
        }

        if (direcao == "diagonal")              //Diagonal aumenta de 0.12 em 0.12
        {
            lateral = 0.12f;
            aumento_lateral = 0.12f;
        }



        Vector3 newPosition = new Vector3(firePosition.position.x, firePosition.position.y + lateral, firePosition.position.z);
        Vector3 newPosition2 = new Vector3(firePosition.position.x, firePosition.position.y - lateral, firePosition.position.z);


        // The shared speed holder starts every call at the entity's arrow speed.
        velocidade.velocidadeProjetil = dadosLilia.velocidadeFlechas;

        // Example: horizontal, qtdFlechas 2, flechasLaterais 2. Each volley puts arrows at y±0.1,
        // y±0.2 and the centre, giving 10 arrows in all.
        for (int i = 0; i < dadosLilia.qtdFlechas; i++) {                            //Caso a quantidade de flechas seja maior que 0

            for (int f = 0; f < dadosLilia.flechasLaterais; f++) {                   //Caso a quantidade de flechas laterais seja maior que 0 

                // Horizontal and diagonal shots spread the pair along y, while vertical shots
                // spread it along x.
                if (direcao == "horizontal" || direcao == "diagonal")     
                {
                    newPosition = new Vector3(firePosition.position.x, firePosition.position.y + lateral, firePosition.position.z);
                    newPosition2 = new Vector3(firePosition.position.x, firePosition.position.y - lateral, firePosition.position.z);
                }

                if (direcao == "vertical")
                {
                    newPosition = new Vector3(firePosition.position.x + lateral, firePosition.position.y, firePosition.position.z);
                    newPosition2 = new Vector3(firePosition.position.x - lateral, firePosition.position.y, firePosition.position.z);
                }



                Instantiate(flecha, newPosition, firePosition.rotation);       //faz a nova flecha
                Instantiate(flecha, newPosition2, firePosition.rotation);      //faz a nova flecha

                // This moves the next pair one step further out.
                lateral += aumento_lateral;

            }

            // The centre arrow spawns at firePosition, between its side arrows.
            Instantiate(flecha, firePosition.position, firePosition.rotation);

            // Each later volley is spawned while the holder's speed is 0.45 lower. For example,
            // with a speed of 5, the second volley is spawned at 4.55.
            velocidade.velocidadeProjetil -= 0.45f;

            // Resetting the offset makes every volley use the same positions.
            if (direcao == "horizontal" || direcao == "vertical")     //Horizontal e Vertical auemntam de 0.1 em 0.1 (por isso 0.1f)
            {
                lateral = 0.1f;
            }

            if (direcao == "diagonal")              //Diagonal aumenta de 0.12 em 0.12
            {
                lateral = 0.12f;
            }

        }

        // Restoring the speed means the next call does not inherit the reduced value.
        velocidade.velocidadeProjetil = dadosLilia.velocidadeFlechas;
        lateral = 0f;

    }



    /// <summary>
    /// Each direction wrapper passes its own speed holder and prefab, plus a spread axis:
    /// horizontal for left and right, vertical for up and down, diagonal for the four diagonals.
    /// </summary>
    void LeftAttack()
    {
        Attack(leftVelocity, flechaEsquerda, "horizontal");
        
    }

    void RightAttack()
    {
        Attack(rightVelocity, flechaDireita, "horizontal");

    }

    void UpAttack()
    {
        Attack(upVelocity, flechaCima, "vertical");

    }

    void DownAttack()
    {
        Attack(downVelocity, flechaBaixo, "vertical");

    }

    void Up_Right_Attack()
    {

        Attack(upRightVelocity, flechaCima_Direita, "diagonal");
    }

    void Up_Left_Attack()
    {

        Attack(upLeftVelocity, flechaCima_Esquerda, "diagonal");
    }

    void Down_Right_Attack()
    {

        Attack(downRightVelocity, flechaBaixo_Direita, "diagonal");
    }

    void Down_Left_Attack()
    {

        Attack(downLeftVelocity, flechaBaixo_Esquerda, "diagonal");
    }

}
