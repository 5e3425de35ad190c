// O exemplo faz o papel do editor: monta a cena, roda os quadros e passa os cliques do jogador.
using System;
using System.Globalization;
using TMPro;
using UnityEngine;

public static class Exemplo
{
    // Monta a cena e devolve a bola.
    public static GameObject MontarCena()
    {
        // The camera stays at the origin, so on the stub's 800x600 screen the pixel (400,300)
        // clicks world (0,0) and (400,105) clicks (0,-3.25).
        new GameObject("Main Camera").AddComponent<Camera>();
        // The floor's top edge is at -4, where the 1x1 ball at -3.5 has its bottom, so the stub's
        // contact test, which counts meeting edges, finds them touching from the first frame.
        Objeto("Chao", 0, -4.5f).GetComponent<BoxCollider2D>().size = new Vector2(14, 1);
        var bola = Objeto("Bola", 0, -3.5f);
        bola.AddComponent<Rigidbody2D>();
        bola.AddComponent<JumpOnClick>();
        bola.AddComponent<BallBreaker>();
        var bloco = Objeto("Bloco", 0, 0);
        // Inactive, the template is left out of Engine.Live, so it gets no frames or contacts and
        // is not printed.
        bloco.SetActive(false);
        var spawner = new GameObject("BlockSpawner").AddComponent<BlockSpawner>();
        spawner.blocoPrefab = bloco;
        // These fields are set after AddComponent has already run Awake, but before the first
        // frame runs Start.
        spawner.limiteEsquerda = -6;
        spawner.limiteDireita = 6;
        spawner.limiteInferior = -2;
        spawner.limiteSuperior = 4;
        var texto = new GameObject("PontuacaoText").AddComponent<TextMeshProUGUI>();
        new GameObject("PontuacaoManager").AddComponent<PontuacaoManager>().pontuacaoText = texto;
        return bola;
    }

    // Um objeto com colisor 1x1, marcado com o próprio nome.
    static GameObject Objeto(string nome, float x, float y)
    {
        var objeto = new GameObject(nome) { tag = nome };
        objeto.transform.position = new Vector3(x, y, 0);
        objeto.AddComponent<BoxCollider2D>();
        return objeto;
    }

    static void MostrarCena()
    {
        foreach (var objeto in Engine.Live) Console.WriteLine(objeto.name + " " + objeto.transform.position);
        Console.WriteLine(PontuacaoManager.instancia.pontuacaoText.text);
    }

    public static void Main()
    {
        var bola = MontarCena().GetComponent<Rigidbody2D>();
        Engine.RunFrame();
        MostrarCena();
        string linha;
        while ((linha = Console.ReadLine()) != null)
        {
            // Tokens split on spaces only and parse with the invariant culture, so the decimal
            // mark is a point; any count other than two is rejected.
            var partes = linha.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (partes.Length != 2
                || !float.TryParse(partes[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
                || !float.TryParse(partes[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
            {
                Console.WriteLine("Linha ignorada: escreva \"x y\", o pixel do clique.");
                continue;
            }
            Input.Click(new Vector3(x, y, 0));
            // The click is cleared at the end of this frame, so only this frame sees it; the 200
            // frames after it run without a click.
            Engine.RunFrame();
            Console.WriteLine("Bola " + bola.position + " velocidade " + bola.velocity);
            for (int i = 0; i < 200; i++) Engine.RunFrame();
            MostrarCena();
        }
    }
}
