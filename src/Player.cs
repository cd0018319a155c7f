/*
 * Moves the player on the world X and Z axes from WASD input, turns it toward the facing those
 * keys choose, and sets Animator parameters for running, busy and idle variation. Start registers
 * the instance with GameManager and starts a self-restarting coroutine that picks a new idle
 * value, which Update blends toward. CanControl gates all of Update and pauses the animator, while
 * canControll only blocks movement during the busy state started by B.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Player : MonoBehaviour
{
    public Animator animator;

    public float Speed = 6.0f;
    /// <summary>
    /// Blocks only movement and idle blending during the B busy state, separately from CanControl.
    /// </summary>
    public bool canControll = true;
    public float nextDirection;
    public bool canControl;

    /// <summary>
    /// False freezes the animator and makes Update return at once; true resumes normal animation
    /// speed.
    /// </summary>
    public bool CanControl
    {
        get
        {
            return canControl;
        }
        set
        {
            if (value)
            {
                animator.speed = 1;// Animasyon yavaşlama bitirme
            }
            else
            {
                animator.speed = 0;// Animasyon yavaşlama bitirme
            }
            canControl = value;
        }
    }
    private void Awake()
    {
        if (animator == null)
        {
            animator = GetComponent<Animator>();// Animasyon getirme
        }
    }
    // Use this for initialization
    void Start()
    {
        CanControl = true;
        GameManager.Instance.Player = this;
        animator.speed = 1;
        StartCoroutine(RndNumber());
    }
    float passTime;
    float currentTime;

    float IdleNumber;
    float TargetNumber;
    float nextTime;
    /// <summary>
    /// Every three seconds the last target becomes IdleNumber, a new whole number from 0 to 3 is
    /// picked and the time is recorded; it restarts itself instead of looping.
    /// </summary>
    IEnumerator RndNumber()
    {
        yield return new WaitForSeconds(3);
        IdleNumber = TargetNumber;
        TargetNumber = UnityEngine.Random.Range(0, 4);
        passTime = Time.timeSinceLevelLoad;
        StartCoroutine(RndNumber());
    }

    // Update is called once per frame
    void Update()
    {
        if (!CanControl)// Oyuncunun kontrolü yok ise hareket etmesin
        {
            return;
        }
        currentTime = Time.timeSinceLevelLoad;
       
        if (Input.GetKeyDown(KeyCode.E))
        {
            EventManager.Instance.RandomEvent();
        }
        // Snaps when within 15 degrees, else turns smoothly; a facing of 0 is compared as 360, so
        // yaw 355 snaps but yaw 5 lerps.
        if (Mathf.Abs(transform.eulerAngles.y - (nextDirection > 0 ? nextDirection : 360 - nextDirection)) <= 15)
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, nextDirection, transform.eulerAngles.z);
        else
            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(transform.eulerAngles.x, nextDirection, transform.eulerAngles.z), Time.deltaTime * 7.5f);
        if (Input.GetKeyDown(KeyCode.B))
        {
            // Busy lasts three seconds from the press; the check below clears it once that time
            // passes.
            nextTime = Time.timeSinceLevelLoad + 3;
            canControll = false;
            animator.SetBool("Run", false);
            animator.SetBool("Busy", true);
        }
        if (nextTime < Time.timeSinceLevelLoad)
        {
            animator.SetBool("Busy", false);
            canControll = true;
        }

        if (canControll)
        {
            if (!Input.GetKey(KeyCode.W) && !Input.GetKey(KeyCode.D) && !Input.GetKey(KeyCode.A) && !Input.GetKey(KeyCode.S))
            {
                animator.SetBool("Run", false);
                // The factor is seconds since the last pick, clamped to 1, so from 1 to 3 half a
                // second in gives 2.
                float value = Mathf.Lerp(IdleNumber, TargetNumber, currentTime - passTime);
                animator.SetFloat("IdleAnimTime", value);
            }
            // Diagonals are tested first; single keys map A to 0, W to 90, D to 180 and S to 270
            // degrees.
            if (Input.GetKey(KeyCode.W) && Input.GetKey(KeyCode.A))
            {
                nextDirection = 45;
            }
            else if (Input.GetKey(KeyCode.W) && Input.GetKey(KeyCode.D))
            {
                nextDirection = 135;
            }
            else if (Input.GetKey(KeyCode.S) && Input.GetKey(KeyCode.A))
            {
                nextDirection = 315;
            }
            else if (Input.GetKey(KeyCode.S) && Input.GetKey(KeyCode.D))
            {
                nextDirection = 225;
            }
            else if (Input.GetKey(KeyCode.W))
            {
                nextDirection = 90;
            }
            else if (Input.GetKey(KeyCode.D))
            {
                nextDirection = 180;
            }
            else if (Input.GetKey(KeyCode.A))
            {
                nextDirection = 0;
            }
            else if (Input.GetKey(KeyCode.S))
            {
                nextDirection = 270;
            }
            // W and S move along the world X axis and A and D along Z, independent of where the
            // player is facing.
            if (Input.GetKey(KeyCode.W))
                Up();
            else if (Input.GetKey(KeyCode.S))
                Down();
            // Kept apart from the W/S branch so diagonals move on both axes; W wins over S, A over
            // D.
            if (Input.GetKey(KeyCode.A))
                Left();
            else if (Input.GetKey(KeyCode.D))
                Right();
        }
    }
    void Right()
    {
        transform.Translate(new Vector3(0, 0, -Speed * Time.deltaTime), Space.World);
        animator.SetBool("Run", true);
    }
    void Left()
    {
        transform.Translate(new Vector3(0, 0, Speed * Time.deltaTime), Space.World);
        animator.SetBool("Run", true);
    }
    void Down()
    {
        transform.Translate(new Vector3(-Speed * Time.deltaTime, 0, 0), Space.World);
        animator.SetBool("Run", true);
    }
    void Up()
    {
        transform.Translate(new Vector3(Speed * Time.deltaTime, 0, 0), Space.World);
        animator.SetBool("Run", true);
    }
}
