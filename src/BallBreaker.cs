using UnityEngine;

public class BallBreaker : MonoBehaviour
{
    private BlockSpawner blockSpawner;

    void Start()
    {
        blockSpawner = FindObjectOfType<BlockSpawner>();
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        Debug.Log("Colisão detectada com: " + collision.gameObject.name); // Verifica se a colisão acontece

        // Verifica se a bola colidiu com um bloco
        if (collision.gameObject.CompareTag("Bloco"))
        {
            Debug.Log("Bloco atingido! Tentando destruir...");

            // Destrói o bloco
            PontuacaoManager.instancia.AdicionarPontos(1); // Ganhar 1 ponto ao destruir um bloco
            // The score is added before Destroy, and Destroy only takes effect at the end of the
            // frame, so the block's transform can still be read two lines below.
            Destroy(collision.gameObject);

            // Cria um novo bloco na tela após destruir o atual
            if (blockSpawner != null)
            {
                Debug.Log("Criando novo bloco...");
                // The position passed here must equal the stored one exactly, or BlocoDestruido
                // removes nothing from posicoesBlocos.
                FindObjectOfType<BlockSpawner>().BlocoDestruido(collision.gameObject.transform.position);
            }
            else
            {
                Debug.LogError("BlockSpawner não encontrado!");
            }
        }
    }
}
