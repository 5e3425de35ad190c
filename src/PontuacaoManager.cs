using UnityEngine;
using TMPro; // Importa o TextMeshPro

public class PontuacaoManager : MonoBehaviour
{
    public static PontuacaoManager instancia; // Instância única (Singleton)
    public int pontuacao = 0; // Pontuação do jogador
    public TextMeshProUGUI pontuacaoText; // Texto UI para exibir pontuação

    void Awake()
    {
        // Only the first instance is kept, and any later copies stay active without being
        // registered.
        if (instancia == null)
        {
            instancia = this;
        }
    }

    void Start()
    {
        AtualizarTexto();
    }

    public void AdicionarPontos(int pontos)
    {
        pontuacao += pontos;
        AtualizarTexto();
    }

    /// <summary>
    /// pontuacaoText must be assigned, because this runs from Start and from every AdicionarPontos
    /// call.
    /// </summary>
    private void AtualizarTexto()
    {
        pontuacaoText.text = "Pontuação: " + pontuacao;
    }
}
