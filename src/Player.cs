/*
 * Drives a 2D runner: while podeCorrer is true, FixedUpdate moves the Rigidbody2D sideways at
 * speedX in the sign of myself's x scale, and jumps only happen while the ground circle overlaps
 * whatIsGround. Keys and touches read in Update start, reset, pause, jump or fire bullets. Trigger
 * layers steer the camera or flip direction, and tagged pickups add money. Collisions on two
 * layers end the run through Death or Final, and both pause the player.
 */
using UnityEngine;

[System.Serializable]
public class PlayerComponents
{
    public Rigidbody2D rb;
}
[System.Serializable]
public class PlayerAttributes
{
    public float speedX;
    public float speedY;
}

public class Player : MonoBehaviour
{
    public Componentes componentes;
    public Transform myself;

    [Header("Configuração básica do Player")]
    public Vector3 startPos;
    public PlayerComponents playerComponents;
    public PlayerAttributes playerAttributes;
    public bool podeCorrer;
    public Animator animator;

    [Header("Configuração do Pulo")]
    public Transform groundCheck;
    public float groundCheckRadius;
    public LayerMask whatIsGround;

    [SerializeField]
    public bool grounded()
    {
        // OverlapCircle returns a collider or null, and Unity's object-to-bool conversion makes
        // any overlap count as grounded.
        return Physics2D.OverlapCircle(groundCheck.position, groundCheckRadius, whatIsGround);
    }

    public void StartOrJump()
    {
        if (!podeCorrer)
        {
            ConfigurePlayer(true);
        }
        else
        {
            Jump();
        }
    }

    public void PausePlayer(bool pause)
    {
        // Kinematic stops physics from moving the body, and clearing podeCorrer stops
        // FixedUpdate's velocity writes and touch input.
        playerComponents.rb.isKinematic = pause;
        podeCorrer = !pause;

    }
    void Keyboard()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            Jump();
        }
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            this.ConfigurePlayer(true);
        }
        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            this.ConfigurePlayer(false);
        }
        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            PausePlayer(true);
        }
        if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            PausePlayer(false);
        }
        if (Input.GetKeyDown(KeyCode.E))
        {
            InstantiateBullet();
        }
        if (podeCorrer)
        {
            foreach (Touch ev in Input.touches)
            {
                if (ev.phase == TouchPhase.Began)
                {
                    // The left half jumps and the right half fires, while a touch exactly on the
                    // midline does neither; the integer division means a width of 1081 gives 540.
                    if (ev.position.x < Screen.width / 2)
                    {
                        Jump();
                    }
                    else if (ev.position.x > Screen.width / 2)
                    {
                        this.InstantiateBullet();
                    }
                }
            }
        }
    }
    void InstantiateBullet()
    {
        componentes.soundManager.PlayBasicSound(1);
        // The spawn point sits 0.2 units ahead along the animator's x scale, so a scale of -1
        // spawns it 0.2 to the left, and the bullet moves with that same sign.
        Vector2 posStart = new Vector2(transform.position.x + (animator.transform.localScale.x * 0.2f), transform.position.y);
        GameObject bullet = Instantiate(componentes.prefabs.bullet.gameObject, posStart, Quaternion.identity);
        bullet.GetComponent<Bullet>().moveDirection = new Vector2(animator.transform.localScale.x, 0);
    }
    void Jump()
    {
        if (grounded() && podeCorrer)
        {
            Jump(playerAttributes.speedX, playerAttributes.speedY);
            componentes.soundManager.PlayBasicSound(4);
        }
    }
    public void Jump(float moveSpeedJumpX, float moveSpeedJumpY)
    {
        // This zeroes horizontal speed, and FixedUpdate restores it on the next physics step while
        // podeCorrer is true.
        playerComponents.rb.velocity = new Vector2(0, moveSpeedJumpY);
    }
    void TrocarSentido()
    {
        // Negating x turns the facing and the FixedUpdate run direction around, while y and z are
        // forced back to 1.
        myself.localScale = new Vector3(myself.localScale.x * (-1), 1, 1);
    }
    public void ConfigurePlayer(bool start)
    {
        if (start)
        {
            playerComponents.rb.isKinematic = false;
            podeCorrer = true;
        }
        else
        {
            // A reset puts the player back at startPos facing right, but leaves podeCorrer and
            // isKinematic as they were.
            myself.position = startPos;
            myself.localScale = new Vector3(1, 1, 1);
            print("Called");

        }
    }
    void Death()
    {
        print("Death");
        PausePlayer(true);
        animator.SetTrigger("Death");
        componentes.configNext.FimDeJogo("Death");
        componentes.soundManager.PlayBasicSound(3);
        componentes.propaganda.ShowDefaultAds();
    }
    void Final()
    {
        PausePlayer(true);
        animator.SetTrigger("Final");
        componentes.configNext.FimDeJogo("Concluido");
        componentes.soundManager.PlayBasicSound(2);
    }

    private void OnTriggerEnter2D(Collider2D hit)
    {
        if (hit.gameObject.layer == 8)
        {
            componentes.cameraFollow.FollowPlayer(true);
        }
        else if (hit.gameObject.layer == 9)
        {
            componentes.cameraFollow.FollowPlayer(false);
        }
        else if (hit.gameObject.layer == 10)
        {
            TrocarSentido();
        }
        else if (hit.gameObject.layer == 12)
        {
            // This layer only turns the player around when they face left, with an x scale of
            // exactly -1.
            if (myself.localScale.x == -1)
            {
                TrocarSentido();
            }
        }

        // Clearing the tag means a later trigger on the same object no longer pays out.
        if (hit.transform.tag == "Dinheiro")
        {
            hit.GetComponent<Dinheiro>().Alvo();
            componentes.soundManager.PlayBasicSound(5);
            componentes.dinheiroManager.AdicionarDinheiro(1);
            hit.transform.tag = "Untagged";
        }
    }
    private void OnCollisionEnter2D(Collision2D hit)
    {

        if (hit.gameObject.layer == 14)
        {
            Death();
        }
        else if (hit.gameObject.layer == 13)
        {
            Final();
        }

    }
    void Update()
    {
        Keyboard();
        if (podeCorrer)
        {
            animator.SetBool("Grounded", grounded());

        }
    }
    private void FixedUpdate()
    {
        if (podeCorrer)
        {
            // Only x is set, and y is kept so gravity and jumps still act; for example, a scale of
            // -1 with speedX 5 gives an x velocity of -5.
            playerComponents.rb.velocity = new Vector2(myself.localScale.x * playerAttributes.speedX, playerComponents.rb.velocity.y);

        }
    }
}
