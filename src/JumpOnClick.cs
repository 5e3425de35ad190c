using UnityEngine;

public class JumpOnClick : MonoBehaviour
{
    public float speed = 5f; // Velocidade do movimento horizontal
    public float jumpForce = 7f; // Força de salto para cima

    private Rigidbody2D rb;           // Componente Rigidbody2D
    private Vector2 targetPosition;  // Posição-alvo onde o objeto deve ir
    private bool isMoving;           // Verifica se o objeto está se movendo para o alvo
    private bool hasJumped;          // Verifica se o objeto já pulou
    private bool isGrounded;         // Verifica se o objeto está no chão

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        targetPosition = rb.position; // Inicialmente alvo está na posição atual
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Vector2 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            targetPosition = mousePosition;
            isMoving = true;

            // Aplica o impulso para cima se estiver no chão
            if (isGrounded && !hasJumped)
            {
                rb.velocity = new Vector2(rb.velocity.x, jumpForce); // Aplica o impulso para cima
                hasJumped = true;
            }
        }
    }


    /// <summary>
    /// Writing rb.position directly moves the ball without forces, so gravity only changes the
    /// vertical velocity between steps.
    /// </summary>
    void FixedUpdate()
    {
        if (isMoving)
        {
            // Move o bloco para o alvo, mas permite que a gravidade controle a queda
            rb.position = Vector2.MoveTowards(rb.position, targetPosition, speed * Time.fixedDeltaTime);

            // The 0.1 tolerance stops the movement near the target, because gravity can keep the
            // ball from reaching it exactly.
            if (Vector2.Distance(rb.position, targetPosition) < 0.1f)
            {
                isMoving = false;
                // Clearing the whole velocity also cancels any fall that was under way at that
                // moment.
                rb.velocity = Vector2.zero; // Para o bloco se chegar ao destino
            }
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        // Verifica se o bola colidiu com a plataforma
        if (collision.gameObject.CompareTag("Chao"))
        {
            isGrounded = true; // O bloco está no chão
            // Zeroing only the vertical part on landing keeps the horizontal velocity, so the ball
            // does not bounce.
            rb.velocity = new Vector2(rb.velocity.x, 0); // Reseta a velocidade vertical
            hasJumped = false; // Permite pular novamente
        }
    }

    void OnCollisionExit2D(Collision2D collision)
    {
        // Verifica se o bloco saiu da plataforma
        if (collision.gameObject.CompareTag("Chao"))
        {
            isGrounded = false; // O bloco não está mais no chão
        }
    }
}
