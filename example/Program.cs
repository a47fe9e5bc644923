/*
 * Drives one level through a fixed script: Passo presses keys for a single Engine.Frame, and
 * Contato hands the player a trigger or collision message without running a frame. Both end in
 * Mostrar, which prints only the state lines that differ from the snapshot kept in antes.
 * Nivel.Criar has to come first because it empties the static scene and records that every later
 * step reads.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;

// The engine's part: builds one level from the game's classes, runs it frame by frame and delivers the contacts that
// the physics would, printing after each step what changed.
var p = Nivel.Criar();
var c = p.componentes;
// Empty at first, so the first Mostrar prints every line of the snapshot.
var antes = new string[0];
Passo("first frame");
Passo("key 1", KeyCode.Alpha1);
Passo("next frame");
Passo("Space", KeyCode.Space);
Passo("E", KeyCode.E);
Passo("next frame");
Contato("OnTriggerEnter2D", Engine.scene.First(g => g.name == "Moeda").GetComponent<Collider2D>(), "the coin");
Contato("OnTriggerEnter2D", new GameObject { layer = 10 }.AddComponent<Collider2D>(), "a layer-10 turn");
Passo("next frame");
Contato("OnCollisionEnter2D", new Collision2D { gameObject = new GameObject { layer = 14 } }, "a layer-14 collision");

void Passo(string passo, params KeyCode[] teclas)
{
    // The keys go in before the frame so GetKeyDown sees them during it; Frame clears them
    // afterwards, so each press lasts exactly one frame.
    Input.keysDown.UnionWith(teclas);
    Engine.Frame();
    Mostrar(passo);
}

void Contato(string mensagem, object com, string passo)
{
    // No frame runs here, so anything the player's Update does in response appears only after the
    // next Passo.
    p.gameObject.SendMessage(mensagem, com);
    Mostrar(passo);
}

void Mostrar(string passo)
{
    var bala = Engine.scene.LastOrDefault(g => g.name == "Bullet(Clone)")?.GetComponent<Bullet>();
    var agora = new[]
    {
        $"running {p.podeCorrer}, kinematic {p.playerComponents.rb.isKinematic}",
        $"velocity ({p.playerComponents.rb.velocity.x}, {p.playerComponents.rb.velocity.y})",
        $"facing {p.myself.localScale.x}",
        $"money {c.dinheiroManager.dinheiro}",
        $"sound {c.soundManager.audioPlayer.played?.name ?? "none"}",
        bala ? $"bullet at {bala.transform.position.x} moving ({bala.moveDirection.x}, {bala.moveDirection.y})" : "no bullet",
        $"start panel open {Engine.scene.First(g => g.name == "Painel inicio").activeSelf}",
        $"end panel open {c.configNext.painelFim.gameObject.activeSelf}, FimDeJogo {c.configNext.resultado ?? "not called"}",
        $"ads initialized {Advertisement.isInitialized}, ad shown {Advertisement.shown ?? "none"}"
    };
    // Except keeps only new or changed lines; when nothing changed, the label prints with nothing
    // after the colon.
    Console.WriteLine(passo + ": " + string.Join("; ", agora.Except(antes)));
    antes = agora;
}

/// <summary>
/// Builds one level from the game's classes, joined as a scene joins them.
/// </summary>
public static class Nivel
{
    public static Player Criar()
    {
        // Every GameObject constructor adds itself to the static Engine.scene, so clearing first
        // keeps an earlier level's objects and records out of this one.
        Engine.Clear();
        var hub = new GameObject("Componentes");
        var c = hub.AddComponent<Componentes>();
        c.soundManager = hub.AddComponent<SoundManager>();
        c.soundManager.audioPlayer = hub.AddComponent<AudioSource>();
        // The clips are named som 0 to som 5, so a printed clip name gives the index that was
        // played.
        c.soundManager.basicSounds = Enumerable.Range(0, 6).Select(i => new AudioClip { name = "som " + i }).ToArray();
        c.prefabs = new Prefabs { bullet = new GameObject("Bullet").AddComponent<Bullet>() };
        c.configNext = hub.AddComponent<ConfigNext>();
        c.configNext.painelFim = new GameObject("Painel fim").AddComponent<EasyTween>();
        // The panel starts closed, so the first toggle by FimDeJogo opens it.
        c.configNext.painelFim.gameObject.SetActive(false);
        c.propaganda = hub.AddComponent<ShowAdOnStart>();
        c.propaganda.gameId = "1234567";
        c.propaganda.componentes = c;
        c.dinheiroManager = hub.AddComponent<DinheiroManager>();
        c.cameraFollow = new GameObject("Camera").AddComponent<CameraFollow>();
        c.cameraFollow.transform.position = new Vector3(0, 0, -10);

        // The ground sits at the origin on layer 11, the only layer in whatIsGround (1 << 11 =
        // 2048). The ground check, also at the origin, is 0 from it, which is inside the 0.2
        // radius.
        new GameObject("Chao") { layer = 11 }.AddComponent<Collider2D>();
        var p = new GameObject("Player").AddComponent<Player>();
        p.componentes = c;
        p.myself = c.cameraFollow.player = p.transform;
        p.transform.position = p.startPos = new Vector3(0, 0.5f, 0);
        p.playerComponents = new PlayerComponents { rb = p.gameObject.AddComponent<Rigidbody2D>() };
        p.playerComponents.rb.isKinematic = true;
        p.playerAttributes = new PlayerAttributes { speedX = 5, speedY = 8 };
        p.animator = p.gameObject.AddComponent<Animator>();
        p.groundCheck = new GameObject("GroundCheck").transform;
        p.groundCheckRadius = 0.2f;
        p.whatIsGround = 1 << 11;

        var moeda = new GameObject("Moeda") { tag = "Dinheiro" };
        moeda.transform.position = new Vector3(3, 0.5f, 0);
        moeda.AddComponent<Dinheiro>();
        moeda.AddComponent<Collider2D>();
        var inicio = new GameObject("Painel inicio");
        inicio.SetActive(false);
        hub.AddComponent<ActivateOnEnable>().EasyTweenStart = inicio.AddComponent<EasyTween>();
        return p;
    }
}
