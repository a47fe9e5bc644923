/*
 * Tests the player in a fresh level per test. Keys and touches go into Input for one Engine.Frame,
 * and contacts reach the player's scripts through SendMessage. The expected numbers come from
 * Nivel.Criar: speeds 5 and 8, clips som 0 to som 5, and ground at the origin.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The player in a level run by Engine.Frame, with contacts delivered by SendMessage.
/// </summary>
public class PlayerTests
{
    readonly Player p = Nivel.Criar();
    Rigidbody2D rb => p.playerComponents.rb;
    Componentes c => p.componentes;
    string Som => c.soundManager.audioPlayer.played?.name;

    static void Frame(params KeyCode[] teclas)
    {
        Input.keysDown.UnionWith(teclas);
        Engine.Frame();
    }

    void Toque(int layer)
    {
        p.gameObject.SendMessage("OnTriggerEnter2D", new GameObject { layer = layer }.AddComponent<Collider2D>());
    }

    [Fact]
    public void StartOrJumpStartsTheRunAlongTheFacing()
    {
        p.myself.localScale = new Vector3(-1, 1, 1);
        rb.velocity = new Vector2(0, 3);
        p.StartOrJump();
        // After the frame, x is speedX times the facing, 5 × -1 = -5, and y keeps its earlier 3.
        Frame();
        Assert.False(rb.isKinematic);
        Assert.True(p.podeCorrer);
        Assert.Equal(new Vector2(-5, 3), rb.velocity);
    }

    [Fact]
    public void SpaceJumpsWhenGroundedAndRunning()
    {
        Frame(KeyCode.Alpha1);
        Frame(KeyCode.Space);
        Assert.Equal(8, rb.velocity.y);
        Assert.Equal("som 4", Som);
        Assert.True(p.animator.bools["Grounded"]);
    }

    [Fact]
    public void NoJumpInTheAirOrWhilePaused()
    {
        Frame(KeyCode.Alpha1);
        // Five units up, the ground check is outside its 0.2 radius, so the player has no ground
        // under it.
        p.groundCheck.position = new Vector3(0, 5, 0);
        Frame(KeyCode.Space);
        Assert.False(p.animator.bools["Grounded"]);
        p.groundCheck.position = new Vector3(0, 0, 0);
        Frame(KeyCode.Alpha3);
        Frame(KeyCode.Space);
        Assert.Equal(0, rb.velocity.y);
        Assert.Null(Som);
    }

    [Fact]
    public void TouchesActOnlyOffTheSplitAndWhileRunning()
    {
        // With a width of 1081, the expectations put the split at 540. A touch exactly there does
        // nothing, a touch left of it jumps (som 4), and a touch right of it shoots (som 1); no
        // touch acts before the run starts.
        Screen.width = 1081;
        Tocar(1000);
        Assert.Null(Som);
        Frame(KeyCode.Alpha1);
        Tocar(540);
        Assert.Null(Som);
        Tocar(539);
        Assert.Equal("som 4", Som);
        Tocar(541);
        Assert.Equal("som 1", Som);
    }

    static void Tocar(float x)
    {
        Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(x, 0) } };
        Engine.Frame();
    }

    [Fact]
    public void EShootsABulletOnTheFacingSide()
    {
        p.myself.localScale = new Vector3(-1, 1, 1);
        Frame(KeyCode.E);
        var bala = Engine.scene.Last().GetComponent<Bullet>();
        Assert.Equal("som 1", Som);
        Assert.Equal(new Vector2(-1, 0), bala.moveDirection);
        // The copy appears mid-frame, too late for that frame's updates, so it still sits at its
        // spawn x of -0.2. One 0.5 s frame then moves it 0.5 to the left, to -0.7.
        Assert.Equal(-0.2f, bala.transform.position.x, 3);
        Engine.Frame(0.5f);
        Assert.Equal(-0.7f, bala.transform.position.x, 3);
    }

    [Fact]
    public void Keys3And4PauseAndResume()
    {
        Frame(KeyCode.Alpha1);
        Frame(KeyCode.Alpha3);
        rb.velocity = new Vector2(0, 0);
        Frame();
        Assert.True(rb.isKinematic);
        Assert.Equal(0, rb.velocity.x);
        Frame(KeyCode.Alpha4);
        Assert.False(rb.isKinematic);
        Assert.True(p.podeCorrer);
    }

    [Fact]
    public void Key2ResetsToTheStartFacingRight()
    {
        p.myself.position = new Vector3(9, 9, 0);
        p.myself.localScale = new Vector3(-1, 2, 1);
        Frame(KeyCode.Alpha2);
        Assert.Equal(p.startPos, p.myself.position);
        Assert.Equal(new Vector3(1, 1, 1), p.myself.localScale);
        Assert.Contains("Called", Debug.messages);
        Assert.False(p.podeCorrer);
    }

    [Fact]
    public void LayersMoveTheCameraAndTurnThePlayer()
    {
        // Layer 8 makes the camera take the player's x and y while keeping z at -10, and layer 9
        // stops this, so the camera stays at x 4. Layer 12 gives a facing of 1 and layer 10 gives
        // -1.
        Toque(8);
        p.myself.position = new Vector3(4, 2, 0);
        Engine.Frame();
        Assert.Equal(new Vector3(4, 2, -10), c.cameraFollow.transform.position);
        Toque(9);
        p.myself.position = new Vector3(6, 2, 0);
        Engine.Frame();
        Assert.Equal(4, c.cameraFollow.transform.position.x);
        Toque(12);
        Assert.Equal(1, p.myself.localScale.x);
        Toque(10);
        Assert.Equal(-1, p.myself.localScale.x);
        Toque(12);
        Assert.Equal(1, p.myself.localScale.x);
    }

    [Fact]
    public void ACoinIsTakenAndPaysOnce()
    {
        // The first contact destroys the coin and pays 1; sending the same collider again must
        // leave the money at 1.
        var moeda = Engine.scene.First(g => g.name == "Moeda").GetComponent<Collider2D>();
        p.gameObject.SendMessage("OnTriggerEnter2D", moeda);
        Assert.False(moeda.gameObject);
        Assert.Equal("som 5", Som);
        Assert.Equal(1, c.dinheiroManager.dinheiro);
        Assert.Equal("Untagged", moeda.tag);
        p.gameObject.SendMessage("OnTriggerEnter2D", moeda);
        Assert.Equal(1, c.dinheiroManager.dinheiro);
    }

    /// <summary>
    /// Layer 14 ends in Death with clip som 3 and the default ad. Layer 13 ends in Concluido with
    /// som 2 and no ad, since Nivel.Criar set the ad record to null.
    /// </summary>
    [Theory]
    [InlineData(14, "Death", "Death", "som 3", "default")]
    [InlineData(13, "Final", "Concluido", "som 2", null)]
    public void ACollisionEndsTheGame(int layer, string trigger, string resultado, string som, string propaganda)
    {
        Frame(KeyCode.Alpha1);
        p.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = new GameObject { layer = layer } });
        Assert.True(rb.isKinematic);
        Assert.False(p.podeCorrer);
        Assert.Equal(trigger, p.animator.trigger);
        Assert.Equal(resultado, c.configNext.resultado);
        Assert.True(c.configNext.painelFim.gameObject.activeSelf);
        Assert.Equal(som, Som);
        Assert.Equal(propaganda, Advertisement.shown);
    }
}
