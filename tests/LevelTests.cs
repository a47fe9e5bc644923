/*
 * Tests the level's other scripts, each with a fresh level from the field initializer: xUnit
 * builds one class instance per test, and Nivel.Criar empties the static engine state. Each test
 * then drives frames with Engine.Frame and reads what the engine records. Because that state is
 * static, these tests rely on PlayerTests.cs turning off parallel runs for the whole assembly.
 */
using System.Linq;
using Tiled2Unity;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Ads, sound, panels, pool, theme and the other scripts, in the level run by Engine.Frame.
/// </summary>
public class LevelTests
{
    readonly Componentes c = Nivel.Criar().componentes;

    /// <summary>
    /// Its object is made after the hub's, so its Start runs after the hub scripts' Start in the
    /// same frame. abertoNoStart starts true, so a Start that never ran fails the test.
    /// </summary>
    class Sonda : MonoBehaviour
    {
        public GameObject painel;
        public bool abertoNoStart = true;
        void Start() => abertoNoStart = painel.activeSelf;
    }

    [Fact]
    public void AdsInitializeAndOnlyAFinishedRewardedVideoPays()
    {
        // No frame has run yet, so ads are not initialized and the Failed result must pay nothing.
        c.propaganda.ShowRewarded();
        Assert.Equal(0, c.dinheiroManager.dinheiro);
        Assert.Contains("Error: Video failed to show.", Debug.messages);
        Engine.Frame();
        Assert.Equal("1234567", Advertisement.gameId);
        Assert.True(Advertisement.testMode);
        c.propaganda.ShowRewarded();
        Assert.Equal(50, c.dinheiroManager.dinheiro);
    }

    [Fact]
    public void SoundManagerBecomesTheInstanceAndPlaysItsClip()
    {
        Engine.Frame();
        Assert.Same(c.soundManager, SoundManager.instance);
        SoundManager.instance.PlayBasicSound(2);
        Assert.Same(c.soundManager.basicSounds[2], c.soundManager.audioPlayer.played);
    }

    [Fact]
    public void TheStartPanelOpensAfterTheOtherStarts()
    {
        var sonda = new GameObject().AddComponent<Sonda>();
        sonda.painel = Engine.scene.First(g => g.name == "Painel inicio");
        Engine.Frame();
        Assert.False(sonda.abertoNoStart);
        Assert.True(sonda.painel.activeSelf);
    }

    [Fact]
    public void PoolHandsOutIdleCopiesAndRefillsADestroyedSlot()
    {
        var pool = new GameObject().AddComponent<Pool>();
        // The two copies must be handed out in scene order and activated; once both are in use,
        // GetObject gives null.
        pool.CreatePool(new GameObject("Tiro"), 2);
        var copias = Engine.scene.Where(g => g.name == "Tiro(Clone)").ToList();
        Assert.Equal(2, copias.Count(g => !g.activeSelf));
        Assert.Same(copias[0], pool.GetObject());
        Assert.True(copias[0].activeSelf);
        Assert.Same(copias[1], pool.GetObject());
        Assert.Null(pool.GetObject());
        Object.Destroy(copias[0]);
        var nova = pool.GetObject();
        Assert.NotSame(copias[0], nova);
        Assert.True(nova.activeSelf);
    }

    [Fact]
    public void ALaterFlaggedThemeOverwritesAnEarlierOne()
    {
        var tema = new GameObject().AddComponent<Tema>();
        tema.temaHud = new TemaHud();
        tema.temaHud.hud.Add(new GameObject().AddComponent<Image>());
        tema.temaHud.hud.Add(new GameObject().AddComponent<Image>());
        Sprite a = new Sprite(), b = new Sprite(), d = new Sprite();
        // Both configs apply in list order. The second has only one sprite, so it overwrites only
        // hud[0] with d, and hud[1] keeps b from the first.
        tema.temaConfig.Add(new TemaConfig { aplicarTema = true, sprite = new[] { a, b } });
        tema.temaConfig.Add(new TemaConfig { aplicarTema = true, sprite = new[] { d } });
        tema.aplicarTema = true;
        Engine.Frame();
        Assert.Same(d, tema.temaHud.hud[0].sprite);
        Assert.Same(b, tema.temaHud.hud[1].sprite);
        Assert.False(tema.aplicarTema || tema.temaConfig.Any(t => t.aplicarTema));
    }

    [Fact]
    public void OpenURLOpensTheStorePage()
    {
        new GameObject().AddComponent<Utils>().OpenURL("com.exemplo.jogo");
        Assert.Contains("com.exemplo.jogo", Debug.messages);
        Assert.Equal("market://details?id=com.exemplo.jogo", Application.openedURL);
    }

    [Fact]
    public void AnAnimatedTileShowsOnlyInItsWindowOfEachCycle()
    {
        var go = new GameObject();
        var mr = go.AddComponent<MeshRenderer>();
        var tile = go.AddComponent<TileAnimator>();
        tile.StartTime = 1;
        tile.Duration = 1;
        tile.TotalAnimationTime = 3;
        var visto = "";
        // The checks fall at 0.5, 1.0 … 4.0 s. The expected 01100001 shows the tile only at 1.0
        // and 1.5, inside the [1, 2) window of the 3 s cycle, and again at 4.0, which is 1.0 into
        // the next cycle.
        for (int i = 0; i < 8; i++)
        {
            Engine.Frame(0.5f);
            visto += mr.enabled ? 1 : 0;
        }
        Assert.Equal("01100001", visto);
    }

    [Fact]
    public void InitialOpacityGoesOnlyToItsOwnRenderersMaterial()
    {
        var comum = new Material();
        comum.SetColor("_Color", new Color(1, 0, 0, 1));
        MeshRenderer Tile(float opacidade)
        {
            var go = new GameObject();
            var mr = go.AddComponent<MeshRenderer>();
            mr.sharedMaterial = comum;
            go.AddComponent<TiledInitialShaderProperties>().InitialOpacity = opacidade;
            return mr;
        }
        MeshRenderer meio = Tile(0.5f), cheio = Tile(1);
        Engine.Frame();
        // The half-opacity tile gets white with alpha 0.5. The full tile's copy, made only now
        // from the shared material, is still red, which shows the shared material kept its colour.
        Assert.Equal(new Color(1, 1, 1, 0.5f), meio.material.colors["_Color"]);
        Assert.Equal(new Color(1, 0, 0, 1), cheio.material.colors["_Color"]);
    }

    [Fact]
    public void ALeftoverImportObjectLogsAnErrorEveryFrame()
    {
        new GameObject("Sobra").AddComponent<ImportBehaviour>().ImportName = "mapa";
        Engine.Frame();
        Engine.Frame();
        Assert.Equal(2, Debug.messages.Count(m => m.StartsWith("Error: ") && m.Contains("mapa") && m.Contains("Sobra")));
    }
}
