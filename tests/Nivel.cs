using System.Linq;
using UnityEngine;

/// <summary>
/// Builds one level from the game's classes, joined as a scene joins them.
/// </summary>
public static class Nivel
{
    public static Player Criar()
    {
        Engine.Clear();
        var hub = new GameObject("Componentes");
        var c = hub.AddComponent<Componentes>();
        c.soundManager = hub.AddComponent<SoundManager>();
        c.soundManager.audioPlayer = hub.AddComponent<AudioSource>();
        c.soundManager.basicSounds = Enumerable.Range(0, 6).Select(i => new AudioClip { name = "som " + i }).ToArray();
        c.prefabs = new Prefabs { bullet = new GameObject("Bullet").AddComponent<Bullet>() };
        c.configNext = hub.AddComponent<ConfigNext>();
        c.configNext.painelFim = new GameObject("Painel fim").AddComponent<EasyTween>();
        c.configNext.painelFim.gameObject.SetActive(false);
        c.propaganda = hub.AddComponent<ShowAdOnStart>();
        c.propaganda.gameId = "1234567";
        c.propaganda.componentes = c;
        c.dinheiroManager = hub.AddComponent<DinheiroManager>();
        c.cameraFollow = new GameObject("Camera").AddComponent<CameraFollow>();
        c.cameraFollow.transform.position = new Vector3(0, 0, -10);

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
