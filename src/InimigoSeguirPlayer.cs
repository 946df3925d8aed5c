/*
 * Moves an enemy toward the object tagged "Player" while it is inside checkRadius or after a
 * "Flecha" trigger has hit it, and stops it inside attackRadius. Update computes the ranges and a
 * normalized direction each frame and sets the Animator walk, direction and attack parameters.
 * FixedUpdate then uses those values to move the Rigidbody2D.
 */
using UnityEngine;

public class InimigoSeguirPlayer : MonoBehaviour
{
    public float speed;
    public float checkRadius;
    public float attackRadius;
    public bool shouldRotate;
    public LayerMask whaisPlayer;

    private Transform target;
    private Rigidbody2D rb;
    private Animator anim;
    private Vector2 movement;
    public Vector3 direction;
    private bool isinChaseRange;
    private bool isInAttackRange;

    private bool atacado = false;
    private bool ativarAnimacao = false;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        target = GameObject.FindWithTag("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        // The bool is set from ativarAnimacao before it is recomputed below, so the animator
        // follows the previous frame's range results.
        anim.SetBool("isWalking", ativarAnimacao);

        if (isinChaseRange || atacado)
        {
            ativarAnimacao = true;
        }
        else {
            ativarAnimacao = false;
        }

        //Detectar se o inimigo esta noraio de aplicar o ataque no player:
        isinChaseRange = Physics2D.OverlapCircle(transform.position, checkRadius, whaisPlayer);
        isInAttackRange = Physics2D.OverlapCircle(transform.position, attackRadius, whaisPlayer);
        direction = target.position - transform.position;

        //calcula a variavel Angle
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        direction.Normalize();

        //Movimentação
        movement = direction;

        if (shouldRotate)
        {
            //Animação da rotação do personagem
            anim.SetFloat("x", direction.x);
            anim.SetFloat("y", direction.y);
        }

        if (Vector2.Distance(transform.position, target.position) <= 0.4f)
        {
            anim.SetTrigger("attack");
        }
        else { anim.ResetTrigger("attack"); }
    }

    /// <summary>
    /// Any trigger not tagged "Flecha" clears atacado, so the chase caused by a hit lasts only
    /// until some other collider enters.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Flecha")
        {
            atacado = true;
        }
        else
        {
            atacado = false;
        }
    }

    private void FixedUpdate()
    {
        // Being hit overrides the range checks, so a hit enemy keeps moving even outside
        // checkRadius.
        if ((isinChaseRange && !isInAttackRange) || atacado)
        {
            MoveCharacter(movement);
        }

        // This runs after MoveCharacter, so inside attack range the body's velocity is zeroed even
        // in a step where atacado moved it.
        if (isInAttackRange)
        {
            rb.velocity = Vector2.zero;
        }
    }

    /// <summary>
    /// Inside FixedUpdate, Time.deltaTime returns the fixed step, so speed is in units per second.
    /// </summary>
    void MoveCharacter(Vector2 direction)
    {
        //Movimenta o personagem para a posição do player
        rb.MovePosition((Vector2)transform.position + (direction * speed * Time.deltaTime));
    }
}
