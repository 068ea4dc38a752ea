/*
 * Drives the player character. Awake builds the input wrapper, stores the renderer's starting
 * material and keeps one static instance, and Start picks a status string from the scene name.
 * Input callbacks write axis and flag fields, which Update and LateUpdate turn into input-map
 * switching, checkpoint placement, velocity, facing and animation. The status values "outside",
 * "fighting" and "insidePicture" decide which input maps are live. Methods such as startHandsUp,
 * EnterStairs and EnterPainting make the body kinematic or a trigger, and their paired finishing
 * methods restore it; the animator bools isCaught, enteringStairs and enteringPainting are the
 * shared state that movement code reads.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.Tilemaps;
using UnityEngine.SceneManagement;
using System;

public class Movement : MonoBehaviour
{
    public static Movement instance;
    public GameObject gun;
    Scene scene;
    PlayerMovement playerMovement;

    public Vector2 axisX = new Vector2();
    Rigidbody2D rb;

    //For Interactions
    [HideInInspector] public bool isInteracting = false; //gives if player interacts with things
    [HideInInspector] public bool isInteractingPainting= false;
    [HideInInspector] public Vector3 savedTransform; //player char position
    [SerializeField] private LayerMask tileLayerMask;
    /// <summary>
    /// While a scene load is pending, the position is saved every frame; once the loader reports
    /// loaded, one last save is made and saving stops.
    /// </summary>
    private bool canSavePos;
    string currentSceneName;
    bool sceneIsLoaded;

    public float interactCounter;

    //Movement
    [Range(0, 20)] public float velMax = 10;

    /// <summary>
    /// Extra length beyond the collider's half-height for the ground ray, so the ray reaches 0.2
    /// below the collider's bottom.
    /// </summary>
    float securityDist = .2f;
    /// <summary>
    /// Multiplies raw movement input into the horizontal axis; it is set to 3 every frame while
    /// status is fighting.
    /// </summary>
    float speed = 2f;
    [Range(1, 5)] public float jumpHeight;
    public Vector2 normalAxis = new Vector2(); //takes vector 1's orientation
    public float lastAxisX;
    [SerializeField] public Animator anim;
    [SerializeField] public bool isGoingUpstairs;

    // Attack && Picture TP
    public float attack;
    public bool isAttacking;

    /// <summary>
    /// Written only while status is insidePicture.
    /// </summary>
    public bool pictureTP;

    //Canvases
    public string playerStatus;
    public ParticleSystem particle;

    //EnteringStairs
    [SerializeField] public Vector3 destination;

    //Paintings
    Material defaultMat;
    public Material normalMaterial;
    public Tilemap paths;
    bool moving = false;


    void Awake()
    {
        Cursor.visible = false;
        
        anim = GetComponent<Animator>();
        anim.SetBool("isMoving", false);
        isGoingUpstairs = false;
        pictureTP = false; //control use of p
        isInteracting = false;
        // The input wrapper is created here because OnEnable, which runs after Awake on an active
        // object, enables its maps.
        playerMovement = new PlayerMovement();
        rb = GetComponent<Rigidbody2D>();
        defaultMat = GetComponent<SpriteRenderer>().material;

        // Keeps the first Movement as instance; a later one destroys its own GameObject, after the
        // earlier lines of this Awake have already run on it.
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void OnEnable()
    {
        // Only movement and interact are enabled here; attack and jump are left to the per-frame
        // status switch in Update.
        playerMovement.PlayerControls.Movement.Enable();
        playerMovement.PlayerControls.Interact.Enable();
    }
    private void OnDisable()
    {
        playerMovement.PlayerControls.Movement.Disable();
        playerMovement.PlayerControls.Interact.Disable();
        playerMovement.PlayerControls.Attack.Disable();
        playerMovement.PlayerControls.Jump.Disable();

    }
    void Start()
    {
        Scene scene = SceneManager.GetActiveScene();
        currentSceneName = scene.name;

        // Sets playerStatus, which the Update switch and PlayerHealthManager's Start both read.
        DependingScene(currentSceneName);
        anim.SetBool("isDead", false); //behavioural patch
        normalAxis = axisX / axisX; //gives (x,y) orientation to direction player is facing
        lastAxisX = 1.0f;

        // Looks up the tilemap tagged for painting paths only if one exists in the scene;
        // otherwise paths keeps its inspector value.
        if (GameObject.FindGameObjectWithTag("paintingPaths")) { paths = GameObject.FindGameObjectWithTag("paintingPaths").GetComponent<Tilemap>(); }
    }


    // Update is called once per frame
    void Update()
    {
        attack = 0;

        // Reapplied every frame. Outside turns off attack and jump, fighting turns on all three
        // maps and the gun, and insidePicture freezes movement and attack.
        switch(playerStatus)
        {
            case "outside":
                
                anim.SetBool("isInPainting", false);
                playerMovement.PlayerControls.Attack.Disable();
                playerMovement.PlayerControls.Jump.Disable();
                GetComponent<SpriteRenderer>().material = normalMaterial;
                
                // Movement input is re-enabled in either case. The body goes back to dynamic and
                // non-trigger only when no caught, painting or stairs animation is active.
                if (!playerMovement.PlayerControls.Movement.enabled)
                {
                    
                    if (!anim.GetBool("isCaught") && !anim.GetBool("enteringPainting") &&!anim.GetBool("enteringStairs"))
                    {
                        GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
                        GetComponent<BoxCollider2D>().isTrigger = false;
                    }
                    playerMovement.PlayerControls.Movement.Enable();
                }
                break;
            case "fighting":
                speed = 3;
                playerMovement.PlayerControls.Attack.Enable();
                playerMovement.PlayerControls.Jump.Enable();
                playerMovement.PlayerControls.Movement.Enable();
                GetComponent<SpriteRenderer>().material = defaultMat;
                anim.SetBool("isInPainting", true);
                if (!gun.activeSelf) { gun.SetActive(true); }
                break;
            case "insidePicture":
                AudioManager.Instance.Stop("Step");
                playerMovement.PlayerControls.Attack.Disable();
                playerMovement.PlayerControls.Movement.Disable();
                break;

        }
        sceneIsLoaded = SceneLoader.instance.sceneIsLoaded;

        if (!sceneIsLoaded)
        {
            canSavePos = true;
        }

        // Together with the check above, this saves every frame while the scene is not loaded and
        // once more on the first loaded frame, so savedTransform holds the position at arrival.
        if (canSavePos)
        {
            savedTransform = gameObject.transform.position;

            if (sceneIsLoaded)
            {
                canSavePos = false;
            }
        }

        // currentSceneName is read once in Start. In LVL1 the player is snapped to the GameManager
        // checkpoint on every frame the loader reports the scene loaded; in LVL2 this happens only
        // while levelPassed is false.
        switch(currentSceneName)
        {
            case "LVL1":

                if(sceneIsLoaded)
                {
                    setPlayerPosition(gameObject.transform, GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().checkPoint);
                }
                
                break;
            case "LVL2":
                

                GameManager GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();


                if (sceneIsLoaded && GM.levelPassed == false)
                {
                    setPlayerPosition(gameObject.transform, GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().checkPoint);
                }
                break;
        }

        if (attack == 1)
        {
            isAttacking = true;
        }
    }

    // control of Player when they are on the ground
    bool IsGrounded()
    {

        // Casts down from the collider centre for half its height plus securityDist, against
        // tileLayerMask only; a half-height of 0.5 gives a 0.7 ray.
        return Physics2D.Raycast(GetComponent<Collider2D>().bounds.center, Vector2.down, GetComponent<Collider2D>().bounds.extents.y + securityDist, tileLayerMask);
    }

    //horizontal movement
    void OnMovement(InputValue v)
    {
        // Input is scaled by speed, so full right (1,0) at speed 2 gives axisX (2,0). When
        // movement is disabled or the player is caught, axisX becomes zero, which makes LateUpdate
        // stop horizontal motion.
        if (playerMovement.PlayerControls.Movement.enabled && !anim.GetBool("isCaught"))
        {
            rb.gravityScale = 1.0f;

            axisX = v.Get<Vector2>() * speed;
            if(playerStatus == "outside")
            {
                AudioManager.Instance.Play("Step");
            }
        }
        else {

            axisX = v.Get<Vector2>() * 0;
        }
    }


    //jump
    void OnJump(InputValue v)
    {


        // Sets vertical velocity to 1.5 times jumpHeight and keeps the horizontal velocity;
        // jumpHeight 2 gives 3 upward. The jump map is enabled only in the fighting status.
        if (IsGrounded())
        {
            if (playerMovement.PlayerControls.Jump.enabled)
            {
                rb.velocity = new Vector2(rb.velocity.x, jumpHeight * 1.5f);
                anim.SetBool("isJumping", true);
            }
        }         
    }

    //interact
    void OnInteract(InputValue v)
    {
        // The caught state blocks both interact flags, so a caught player cannot change them.
        if (!anim.GetBool("isCaught"))
        {
            if (playerMovement.PlayerControls.Interact.enabled)
            {
                isInteracting = v.isPressed;
            }
        }
    }

    void OnInteractPainting(InputValue v)
    {
        if (!anim.GetBool("isCaught"))
        {
            if (playerMovement.PlayerControls.Interact.enabled)
            {
                isInteractingPainting = v.isPressed;
            }
        }
    }


    void OnPause(InputValue v)
    {
        GameManager GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        // Opens the pause menu only while time is running, so pressing pause at timeScale 0 does
        // nothing here.
        if(Time.timeScale != 0)
        {
            GM.PauseMenu();
        }
    }

    //Picture TP
    void OnPictureTeleport(InputValue v)
    {
        if (playerStatus == "insidePicture")
        {
            pictureTP = v.isPressed;

        }
    }

    void OnGoUpstairs(InputValue v)
    {
        if (!anim.GetBool("isCaught"))
        {
            isGoingUpstairs = v.isPressed;
        }
    }

    void OnAttack(InputValue v)
    {
        // The shot sound plays on every accepted callback; Weapon fires the shot itself by reading
        // and clearing isAttacking.
        if (playerMovement.PlayerControls.Attack.enabled)
        {
            isAttacking = v.isPressed;
            AudioManager.Instance.Play("PlayerShot");
        }
    }

    /// <summary>
    /// Runs after Update, so this frame's status changes are already applied before velocity is
    /// written. While entering stairs or a painting, nothing here runs.
    /// </summary>
    void LateUpdate()
    {
        if (!anim.GetBool("enteringStairs") && !anim.GetBool("enteringPainting"))
        {
            // Any nonzero horizontal axis counts as moving and plays the particles; zero stops the
            // particles and the step sound.
            if (axisX.x == 0)
            {
                anim.SetBool("isMoving", false);
                particle.Stop();
                AudioManager.Instance.Stop("Step");
            }
            else
            {
                particle.Play();
                anim.SetBool("isMoving", true);
            }
            
            

            if (!anim.GetBool("enteringPainting") && !anim.GetBool("enteringStairs"))
            {
                rb.velocity = new Vector2(axisX.x, rb.velocity.y);
                var velx = rb.velocity.x; //set max speed of movement
                // Clamps x to ±velMax, so axisX.x 3 with velMax 2 gives 2; at the default velMax
                // of 10, the walk speeds 2 and 3 pass unchanged.
                velx = Mathf.Clamp(velx, -velMax, velMax);
                rb.velocity = new Vector2(velx, rb.velocity.y);
                // With movement disabled, the axis and all velocity, vertical included, are
                // zeroed, which holds the body in place.
                if (!playerMovement.PlayerControls.Movement.enabled)
                {
                    axisX = rb.velocity * 0;
                    rb.velocity = new Vector2(axisX.x, 0);

                }
                
                // Facing follows the sign of velocity, and at zero the last scale is kept;
                // Projectile reads this scale's sign to choose its flight direction.
                if (velx < 0)
                {
                    transform.localScale = new Vector3(-1, 1, 1);
                }

                if (velx > 0)
                {
                    transform.localScale = new Vector3(1, 1, 1);
                }



            }
            else
            {
                rb.velocity = new Vector2(0, 0);
            }
        }
    }
    /// <summary>
    /// Ends the caught sequence. It clears all three blocking animator bools, moves the player to
    /// the GameManager checkpoint and undoes the kinematic trigger state set by startHandsUp.
    /// </summary>
    public void finishHandsUp()
    {
        anim.SetBool("isCaught", false);
        anim.SetBool("enteringPainting", false);
        anim.SetBool("enteringStairs", false);
        GameManager GM = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        transform.position = GM.checkPoint;
        GetComponent<BoxCollider2D>().isTrigger = false;
        GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        playerMovement.PlayerControls.Movement.Enable();
    }

    /// <summary>
    /// Makes the body kinematic and a trigger and disables movement, so the caught player neither
    /// moves nor collides; finishHandsUp reverses each of these.
    /// </summary>
    public void startHandsUp()
    {
        anim.SetBool("caughtActivated", false);
        GetComponent<BoxCollider2D>().isTrigger = true;
        GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        playerMovement.PlayerControls.Movement.Disable();
        AudioManager.Instance.Stop("Step");
    }

    public void finishJumping()
    {
        anim.SetBool("isJumping", false);
    }

    #region OtherScenes

    public void setPlayerPosition(Transform player, Vector3 destination)
    {
        player.position = destination;
    }

    #endregion

    #region Stairs

    /// <summary>
    /// Re-enables the collider, places the player at destination and flips facing, so a player
    /// facing right comes out facing left and the reverse.
    /// </summary>
    public void ExitStairs()
    {
        GetComponent<BoxCollider2D>().enabled = true;
        GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        transform.position = destination;
        anim.SetBool("enteringStairs", false);
        if(transform.localScale.x > 0)
        {
            transform.localScale = new Vector3(-1, 1, 1);
        }
        else
        {
            transform.localScale = new Vector3(1, 1, 1);
        }
    }

    /// <summary>
    /// Makes the body kinematic and disables movement. Movement comes back through Update's outside
    /// branch once enteringStairs is cleared.
    /// </summary>
    public void EnterStairs()
    {
        AudioManager.Instance.Stop("Step");
        GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        playerMovement.PlayerControls.Movement.Disable();
    }

    public void EnterStairsFinish()
    {
        transform.position = destination;
    }

    #endregion

    #region Paint
    /// <summary>
    /// Interact is off between EnterPainting and EnterPaintingFinish, and again between
    /// ExitPaintingStart and ExitPainting, so interact presses during these transitions are
    /// ignored.
    /// </summary>
    public void EnterPainting()
    {
        AudioManager.Instance.Stop("Step");
        GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        GetComponent<BoxCollider2D>().isTrigger = true;
        playerMovement.PlayerControls.Interact.Disable();
    }

    public void EnterPaintingFinish()
    {
        playerMovement.PlayerControls.Interact.Enable();
        transform.position = destination;
        // Update turns insidePicture into frozen movement and attack from the next frame.
        playerStatus = "insidePicture";
        paths.GetComponent<TilemapRenderer>().enabled = true;  //allows visibility of path in picture
        GetComponent<SpriteRenderer>().material = defaultMat;
    }
    public void ExitPaintingStart()
    {
        GetComponent<SpriteRenderer>().material = normalMaterial;
        playerMovement.PlayerControls.Interact.Disable();
        anim.SetBool("enteringPainting", false);
        paths.GetComponent<TilemapRenderer>().enabled = false;
    }
    public void ExitPainting()
    {
        playerMovement.PlayerControls.Interact.Enable();
        GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        GetComponent<BoxCollider2D>().isTrigger = false;
        // Setting outside lets Update re-enable movement and restore the material on the next
        // frame.
        playerStatus = "outside";
    }

    #endregion

    public void DependingScene(string currentSceneName)
    {
        // Scene names not listed leave playerStatus unchanged, and then Update's status switch
        // matches no case.
        switch (currentSceneName)
        {
            case "LVL1":
            case "LVL2":
                playerStatus = "outside";
                break;
            case "BossLVL1":
            case "BossLVL2":
                playerStatus = "fighting";
                break;
        }
    }
}
