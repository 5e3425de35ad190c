using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The tests share the engine's static scene and PontuacaoManager.instancia, so they stay in one
// class, and each starts from a new scene as the example builds it.
public class JogoTests
{
    readonly Rigidbody2D bola;

    public JogoTests()
    {
        Engine.NewScene();
        // Instancia is static, so it is cleared to keep the previous test's manager out of the new
        // scene.
        PontuacaoManager.instancia = null;
        bola = Exemplo.MontarCena().GetComponent<Rigidbody2D>();
    }

    static GameObject[] Blocos() => Engine.Live.Where(o => o.CompareTag("Bloco")).ToArray();

    static string Texto() => PontuacaoManager.instancia.pontuacaoText.text;

    static void Rodar(int quadros)
    {
        for (int i = 0; i < quadros; i++) Engine.RunFrame();
    }

    // A click on the screen pixel of a world point, then that frame.
    static void Clicar(Vector2 mundo)
    {
        // Inverse of the stub camera left at the origin: world (0,-3.25) becomes pixel (400,105).
        Input.Click(new Vector3(mundo.x * 60 + 400, mundo.y * 60 + 300, 0));
        Engine.RunFrame();
    }

    [Fact]
    public void GerarBlocoStopsAtTenBlocks()
    {
        var spawner = Object.FindObjectOfType<BlockSpawner>();
        // No frame has run yet, so Start has run for no component.
        for (int i = 0; i < 12; i++) spawner.GerarBloco();
        Assert.Equal(10, Blocos().Length);
    }

    [Fact]
    public void StartPlacesFiveBlocksInsideTheLimitsAndShowsScoreZero()
    {
        Engine.RunFrame();
        Assert.Equal(5, Blocos().Length);
        Assert.All(Blocos(), b => Assert.InRange(b.transform.position.x, -6, 6));
        Assert.All(Blocos(), b => Assert.InRange(b.transform.position.y, -2, 4));
        Assert.Equal("Pontuação: 0", Texto());
    }

    [Fact]
    public void ClickOnABlockBreaksItReplacesItAndScores()
    {
        Engine.RunFrame();
        var alvo = Blocos()[0];
        var vistos = new HashSet<GameObject>(Blocos());
        Clicar(alvo.transform.position);
        for (int i = 0; i < 200; i++)
        {
            Engine.RunFrame();
            vistos.UnionWith(Blocos());
        }
        Assert.DoesNotContain(alvo, Blocos());
        Assert.Equal(5, Blocos().Length);
        // Every block seen at some frame but gone at the end is counted, not only the clicked one.
        Assert.Equal("Pontuação: " + vistos.Except(Blocos()).Count(), Texto());
    }

    [Fact]
    public void BallJumpsOnlyFromTheGround()
    {
        float jumpForce = bola.GetComponent<JumpOnClick>().jumpForce;
        Engine.RunFrame();
        Clicar(new Vector2(0, -3.25f));
        Assert.Equal(jumpForce, bola.velocity.y);
        Rodar(100);
        // Compared within 0.1 rather than exactly, since the position comes from float steps.
        Assert.True(Vector2.Distance(bola.position, new Vector2(0, -3.25f)) < 0.1f);
        Assert.Equal(Vector2.zero, bola.velocity);

        // Resting at -3.25, the ball's bottom is at -3.75, 0.25 above the floor's top at -4, so
        // the stub finds no contact with the floor.
        Clicar(new Vector2(0, -3.15f));
        Assert.Equal(Vector2.zero, bola.velocity);

        Clicar(new Vector2(0, -4f));
        Rodar(100);
        // At -3.5 or lower, the ball's bottom is at or below the floor's top, so the floor contact
        // is back.
        Assert.True(bola.position.y <= -3.5f);
        Clicar(new Vector2(0, -3.25f));
        Assert.Equal(jumpForce, bola.velocity.y);
    }
}
