/*
 * Drives a player that starts recording its input only after buttonPressed and replays it once
 * time is at or below zero. Update reads live input, or during replay the sample at frame.
 * FixedUpdate moves first, then checks the ground. After the button press it either records or
 * advances the replay, depending on time. Move also mirrors the sprite when the direction of
 * travel changes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Movement2 : MonoBehaviour
{

    [SerializeField]
    private float m_JumpForce = 400f;
    [Range(0, .3f)][SerializeField] 
    private float m_MovementSmoothing = .05f; 
    private bool m_FacingRight = true;  
    
    [SerializeField] 
    private bool m_AirControl;
    [SerializeField] 
    private LayerMask m_WhatIsGround;
    [SerializeField] 
    private Transform m_GroundCheck; 
    [SerializeField] 
    private Transform m_CeilingCheck;

    const float k_GroundedRadius = .2f; 
    private bool m_Grounded;
    const float k_CeilingRadius = .2f;

    private Rigidbody2D m_Rigidbody2D;


    private Vector3 m_Velocity = Vector3.zero;
    [Header("Events")]
    [Space]

    public UnityEvent OnLandEvent;

    [System.Serializable]
    public class BoolEvent : UnityEvent<bool>
    {
    }
    /// <summary>
    /// Compared with zero each physics step to choose between recording and replaying.
    /// </summary>
    public float time = 10;
    
    private float horizontalMove = 0;
    bool jump = false;
    public bool isRewinding;
    private int frame;

    [Range(0, 100)]
    public float runSpeed = 40f;

    List<TimePosition> pointsInTime;

    public bool buttonPress = false;

    public GameObject playerPrefab;

    private bool spawned = false;

    /// <summary>
    /// Captured in buttonPressed; replay snaps back here each time it restarts from sample 0.
    /// </summary>
    private Vector3 position;


    // Start is called before the first frame update
    void Start()
    {
        pointsInTime = new List<TimePosition>();
    }

    // Update is called once per frame
    void Update()
    {
        if(isRewinding == false)
        {
            horizontalMove = Input.GetAxis("Horizontal") * runSpeed;
            jump = Input.GetButtonDown("Jump");
        }
        else
        {
            // Requires at least one sample and reads the sample frame points at, which Rewind has
            // already moved forward.
            horizontalMove = pointsInTime[frame].horizontalMove;
            jump = pointsInTime[frame].jump;
        }

        

    }

    private void Awake()
    {
        m_Rigidbody2D = GetComponent<Rigidbody2D>();

        if (OnLandEvent == null)
        {
            OnLandEvent = new UnityEvent();
        }
    }

    private void FixedUpdate()
    {
        // Move runs before the ground check, so it uses the grounded state from the previous step.
        Move(horizontalMove * Time.fixedDeltaTime, jump);

        bool wasGrounded = m_Grounded;
        m_Grounded = false;
            
        Collider2D[] colliders = Physics2D.OverlapCircleAll(m_GroundCheck.position, k_GroundedRadius, m_WhatIsGround);
        for (int i = 0; i < colliders.Length; i++)
        {
            if (colliders[i].gameObject != gameObject)
            {
                m_Grounded = true;
                
                if (!wasGrounded)
                    OnLandEvent.Invoke();
            }
        }

        // Until buttonPressed, nothing is recorded or replayed and the player only moves.
        if(buttonPress)
        {
            if(time <= 0)
            {
                if(spawned == false)
                {
                    spawned = !spawned;
                }
                isRewinding = true;
                Rewind();
            }
            else
            {
                isRewinding = false;
                Record();
            }
        }


        jump = false;
        
    }

    public void Move(float move, bool jump)
    {
        if (m_Grounded || m_AirControl)
        {
            Vector3 targetVelocity = new Vector2(move * 10f, m_Rigidbody2D.velocity.y);
            m_Rigidbody2D.velocity = Vector3.SmoothDamp(m_Rigidbody2D.velocity, targetVelocity, ref m_Velocity, m_MovementSmoothing);

            // A zero move leaves facing as it is; only a move against the current facing flips.
            if (move > 0 && !m_FacingRight)
            {
                Flip();
            }
            else if (move < 0 && m_FacingRight)
            {
                Flip();
            }
        }

        if (m_Grounded && jump)
        {
            m_Grounded = false;
            m_Rigidbody2D.AddForce(new Vector2(0f, m_JumpForce));
        }
    }


    void Flip()
    {
        m_FacingRight = !m_FacingRight;
        Vector3 scale = transform.localScale;
        // Mirrors the sprite by negating x scale, so repeated flips alternate between the original
        // and mirrored scale.
        scale.x *= -1;
        transform.localScale = scale;
    }

    void Record()
    {
        pointsInTime.Add(new TimePosition(jump, horizontalMove));
    }

    void Rewind()
    {
        // Example with 3 samples: frame 0 resets the position and becomes 1, then 2, then 3, which
        // wraps to 0; Update therefore reads 1, 2, 0, and so on.
        if (frame == 0)
            gameObject.transform.position = position;
        frame++;
        if (frame >= pointsInTime.Count)
            frame = 0;
        
    }

    public void buttonPressed()
    {
        buttonPress = true;
        position = gameObject.transform.position;
    }
}
