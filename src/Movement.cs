    /*
     * Drives a player and records its input so it can be played back later as a replay. While the
     * player is in control, Update reads the axis and jump button. Each physics step, FixedUpdate
     * checks the ground, stores a TimePosition sample and moves. When the timeStart timer drops
     * below zero, the player is hidden at its start position and recording stops. The level is
     * then reset through Finish.Rewind and CountDown, and the other colour's button is shown. Once
     * Finish sets isRewinding, FixedUpdate loops through the stored samples from the start
     * position.
     */
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.UI;

    public class Movement : MonoBehaviour
    {

        [SerializeField]
        public float m_JumpForce = 400f;
        [Range(0, .3f)][SerializeField] 
        private float m_MovementSmoothing = .05f; 
    
    
        [SerializeField] 
        private bool m_AirControl;
        [SerializeField] 
        private LayerMask m_WhatIsGround;
        [SerializeField] 
        private Transform m_GroundCheck; 
        [SerializeField] 
        private Transform m_CeilingCheck;

        /// <summary>
        /// Radius of the circle around m_GroundCheck that counts as touching ground.
        /// </summary>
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
        [Range(0, 10)]
        public float timeStart = 10;
        public bool isRecording = true;

        private float horizontalMove = 0;
        bool jump = false;
        public bool isRewinding;
        private int frame;

        [Range(0, 100)]
        public float runSpeed = 40f;

        /// <summary>
        /// One sample per physics step while recording; replay walks it with frame.
        /// </summary>
        List<TimePosition> pointsInTime;

        public bool buttonPress = false;


        private Vector3 position;

        /// <summary>
        /// The jump force from Start, put back each step until a Ground contact sets colliding.
        /// </summary>
        private float oldJumpForce;

        public bool colliding;

        private Vector3 scale;

        /// <summary>
        /// Set from outside to freeze the player; input is then forced to no movement and no jump
        /// until the timer expires.
        /// </summary>
        public bool done = false;

        // Start is called before the first frame update
        void Start()
        {
            pointsInTime = new List<TimePosition>();

            position = gameObject.transform.position;

            oldJumpForce = m_JumpForce;
        }

        // Update is called once per frame
        void Update()
        {
            if (!isRewinding)
            {
                if (!done)
                {
                    horizontalMove = Input.GetAxis("Horizontal") * runSpeed;
                    jump = Input.GetButtonDown("Jump");

                    if (jump) 
                    {
                        // This extra physics step lets the press reach Move before a later Update
                        // sets jump back to false. That step records its own sample, which replay
                        // plays back as an ordinary step.
                        FixedUpdate();
                    }
                }
                else
                {
                    horizontalMove = 0;
                    jump = false;
                }
            }
            // The timer keeps running during replay, but only the non-replaying case below acts on
            // expiry.
            timeStart -= Time.deltaTime;
            if (timeStart < 0 && !isRewinding)
            {
                done = false;

                gameObject.transform.position = position;

                // Zero scale hides the player without destroying it; Finish scales it back to 1
                // when it starts replaying.
                gameObject.transform.localScale = new Vector3(0,0,0);

                isRecording = false;
                GameObject.Find("Main Camera").GetComponent<Finish>().Rewind();
                
                GameObject.Find("Main Camera").GetComponent<CountDown>().resetTime();

                // first 0 means blue ran first, so the red button appears for the next player.
                if (GameObject.Find("Main Camera").GetComponent<Finish>().first == 0)
                {
                    GameObject.Find("RedButton").GetComponent<ButtonScript>().turnVisible();
                }
                else
                {
                    GameObject.Find("BlueButton").GetComponent<ButtonScript>().turnVisible();
                }
                    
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
            if (colliding == false)
            {
                m_JumpForce = oldJumpForce;
            }
            bool wasGrounded = m_Grounded;
            m_Grounded = false;
            
            // Any collider on the ground layers other than this player's own counts as ground.
            Collider2D[] colliders = Physics2D.OverlapCircleAll(m_GroundCheck.position, k_GroundedRadius, m_WhatIsGround);
            for (int i = 0; i < colliders.Length; i++)
            {
                if (colliders[i].gameObject != gameObject)
                {
                    m_Grounded = true;
                
                    // Fires once for each overlapping collider on the step the player lands.
                    if (!wasGrounded)
                        OnLandEvent.Invoke();
                }
            }
            // During replay, Rewind snaps the player back to its start position at frame 0 and
            // advances frame, so this step plays the sample before it.
            if(isRewinding)
            {
                Rewind();
                // Needs at least one recorded sample; with 3 samples, replay plays 0, 1, 2 and
                // then starts over from the start position.
                horizontalMove = pointsInTime[frame - 1].horizontalMove;
                jump = pointsInTime[frame - 1].jump;

            }
            if(isRecording)
            {
                Record();
            }

            // Example: runSpeed 40, full axis 1 and fixedDeltaTime 0.02 give move 0.8, so the
            // target x velocity is 8.
            Move(horizontalMove * Time.fixedDeltaTime, jump);

            // Cleared so a single press jumps on only one step.
            jump = false;
        
        }

        public void Move(float move, bool jump)
        {
            if (m_Grounded || m_AirControl)
            {
                // Only x is steered; y keeps the current vertical velocity so gravity and jumps
                // are untouched.
                Vector3 targetVelocity = new Vector2(move * 10f, m_Rigidbody2D.velocity.y);
                m_Rigidbody2D.velocity = Vector3.SmoothDamp(m_Rigidbody2D.velocity, targetVelocity, ref m_Velocity, m_MovementSmoothing);
            

            }

            if (m_Grounded && jump)
            {
                // Clearing grounded first stops a second call in the same step from adding the
                // force again.
                m_Grounded = false;
                m_Rigidbody2D.AddForce(new Vector2(0f, m_JumpForce));
            }
        }

        

        void Record()
        {
            pointsInTime.Add(new TimePosition(jump, horizontalMove));
        }

        void Rewind()
        {
            // Wraps to 0 once every sample has played, which restarts the loop from the start
            // position.
            if (frame >= pointsInTime.Count)
                frame = 0;
            if (frame == 0)
                gameObject.transform.position = position;
            frame++;

        }

        public void OnCollisionEnter2D(Collision2D collision)
        {
            // A Ground-tagged contact sets colliding, after which FixedUpdate stops restoring the
            // jump force.
            if(collision.gameObject.tag == "Ground")
            {
                colliding = true;
            }
        }

    }

/// <summary>
/// The input of one physics step: whether jump was pressed and the scaled horizontal move.
/// </summary>
public class TimePosition
{
    public bool jump;
    public float horizontalMove;

    public TimePosition(bool _jump, float _horizontalMove)
    {
        jump = _jump;
        horizontalMove = _horizontalMove;
    }
}
