using UnityEngine;
using System.Collections.Generic; // Necessário para usar List

public class BlockSpawner : MonoBehaviour
{
    public GameObject blocoPrefab; // Prefab do bloco que aparecerá
    public float limiteEsquerda;   // Limite esquerdo da tela
    public float limiteDireita;    // Limite direito da tela
    public float limiteSuperior;   // Limite superior da tela
    public float limiteInferior;   // Limite inferior da tela

    public int quantidadeInicial = 5; // Número inicial de blocos no início
    private int blocosAtivos = 0;     // Contador de blocos na tela

    private int maxBlocosNaTela = 10; // Máximo de blocos na tela
    public float distanciaMinima = 1.5f; // Distância mínima entre os blocos
    private List<Vector2> posicoesBlocos = new List<Vector2>(); // Lista de posições dos blocos

    void Start()
    {
        // Spawna blocos iniciais no início do jogo
        for (int i = 0; i < quantidadeInicial; i++)
        {
            GerarBloco();
        }
    }

    public void GerarBloco()
    {
        // Limita a criação se o número máximo de blocos for atingido
        if (blocosAtivos >= maxBlocosNaTela)
        {
            return;
        }

        // Gera posição aleatória usando UnityEngine.Random
        Vector2 posicaoAleatoria;
        // The loop tries up to 10 random points and then keeps the last one even if it is too
        // close, so a crowded area never blocks spawning.
        int tentativas = 10;

        do
        {
            float posicaoX = UnityEngine.Random.Range(limiteEsquerda, limiteDireita);
            float posicaoY = UnityEngine.Random.Range(limiteInferior, limiteSuperior);
            posicaoAleatoria = new Vector2(posicaoX, posicaoY);

            tentativas--;

        } while (tentativas > 0 && !PosicaoValida(posicaoAleatoria));

        // Cria o bloco
        Instantiate(blocoPrefab, posicaoAleatoria, Quaternion.identity);

        // Adiciona a posição do bloco na lista
        posicoesBlocos.Add(posicaoAleatoria);

        blocosAtivos++;  // Incrementa contador de blocos

    }

    /// <summary>
    /// The counter drops even when the position is not found in the list, so the list and the
    /// counter can come to disagree.
    /// </summary>
    public void BlocoDestruido(Vector2 posicao)
    {
        blocosAtivos--;  // Decrementa contador

        // Remove a posição da lista
        posicoesBlocos.Remove(posicao);

        // The replacement block is created after the old position is removed, so the new spot may
        // land where the destroyed block was.
        GerarBloco();  // Gera imediatamente outro bloco
    }

    /// <summary>
    /// A point is valid only if it is at least distanciaMinima from every stored position; with
    /// distanciaMinima 1.5, blocks at (0,0) and (1,1) are about 1.41 apart and are rejected.
    /// </summary>
    private bool PosicaoValida(Vector2 posicao)
    {
        foreach (Vector2 posicaoExistente in posicoesBlocos)
        {
            if (Vector2.Distance(posicao, posicaoExistente) < distanciaMinima) // Usando Vector2.Distance
            {
                return false; // Posição muito próxima de outro bloco
            }
        }
        return true; // Posição válida
    }

}
