/*
 * Handles paintings the player stands at: moving from one painting to its linked destination while
 * inside a painting, hiding in a painting, and paintings that load another scene. On each step the
 * player is inside, it first handles a pending teleport or the highlight sprite, then acts on a
 * pending painting press according to this object's tag. The scene-loading branches record data on
 * the GameManager and set SceneLoader.sceneIsLoaded so its loaded event follows the load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PictureInteraction : MonoBehaviour
{
    public GameObject destination;
    public BoxCollider2D playerCollider;
    public Rigidbody2D playerRb;
    public SpriteRenderer playerSprite;
    private GameManager gm;
    public GameObject gun;
    private bool interacted;
    public Sprite interactSprite;
    private Sprite basicSprite;
    [SerializeField]
    public int interactCounter;

    void Start()
    {
        interacted = false;
        basicSprite = GetComponent<SpriteRenderer>().sprite;

    }
    void Update()
    {
        
    }

    void OnTriggerStay2D(Collider2D collider)
    {
        if (collider.gameObject.tag == "Player")
        {

            // Inside a painting the highlight is turned off; otherwise it is shown.
            if (collider.GetComponent<Movement>().playerStatus == "insidePicture")
            {
                if (destination != null)
                {
                    
                    GetComponent<SpriteRenderer>().sprite = basicSprite;
                    if (collider.GetComponent<Movement>().pictureTP == true)
                    {
                        // The position is set to the destination first, so both ends of the lerp
                        // below are equal. The player therefore ends exactly on the destination's
                        // x and y, and takes its z.
                        collider.gameObject.transform.position = destination.transform.position;
                        collider.GetComponent<Movement>().pictureTP = false;

                        collider.gameObject.transform.position = new Vector3(Mathf.Lerp(collider.gameObject.transform.position.x, destination.transform.position.x, 0.3f * Time.deltaTime),
                            Mathf.Lerp(collider.gameObject.transform.position.y, destination.transform.position.y, 0.3f * Time.deltaTime), destination.transform.position.z);

                        // The destination must carry a PictureInteraction, and each arrival counts
                        // once on it.
                        destination.GetComponent<PictureInteraction>().interactCounter++;
                    }
                }

            }
            else
            {
                GetComponent<SpriteRenderer>().sprite = interactSprite;
            }
            if (collider.gameObject.GetComponent<Movement>().isInteractingPainting)
            {
                // While the player is caught, the press is neither handled nor cleared, so it
                // stays pending.
                if (collider.GetComponent<Movement>().anim.GetBool("isCaught") == false)
                {
                    interactCounter++;
                    switch (this.gameObject.tag)
                    {
                        case "scenePicture":
                            AudioManager.Instance.Play("PlayerIn");
                            collider.gameObject.GetComponent<Movement>().playerStatus = "fighting";

                            // The name is read before the load is requested, so it names the level
                            // being left.
                            gm = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
                            gm.previousSceneName = SceneManager.GetActiveScene().name;
                            SceneManager.LoadScene("BossLVL1");
                            // SceneLoader sees this flag and raises its loaded event about a
                            // second later.
                            SceneLoader.instance.sceneIsLoaded = true;
                            break;
                        case "secondLevelPaint":
                            {
                                gm = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
                                // Unlike the boss paintings, this branch plays no sound and stores
                                // no previous scene name.
                                gm.levelPassed = true;
                                collider.gameObject.GetComponent<Movement>().playerStatus = "outside";
                                SceneManager.LoadScene("LVL2");
                                SceneLoader.instance.sceneIsLoaded = true;
                                break;
                            }
                        case "secondBossPaint":
                            {
                                AudioManager.Instance.Play("PlayerIn");
                                collider.gameObject.GetComponent<Movement>().playerStatus = "fighting";
                                gm = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
                                gm.previousSceneName = SceneManager.GetActiveScene().name;
                                gm.levelPassed = true;
                                SceneManager.LoadScene("BossLVL2");
                                SceneLoader.instance.sceneIsLoaded = true;
                                break;
                            }

                        case "hidePicture":
                            {
                                // The Movement destination is set to this painting in both
                                // directions. Whether the player enters or leaves depends on
                                // whether their status is "outside".
                                collider.gameObject.GetComponent<Movement>().destination = transform.position;
                                if (collider.gameObject.GetComponent<Movement>().playerStatus == "outside")
                                {
                                    collider.gameObject.GetComponent<Movement>().destination = transform.position;
                                    AudioManager.Instance.Play("PlayerIn");
                                    collider.gameObject.GetComponent<Movement>().anim.SetBool("enteringPainting", true);
                                }
                                else
                                {
                                    AudioManager.Instance.Play("PlayerOut");
                                    collider.gameObject.GetComponent<Movement>().anim.SetBool("enteringPainting", false);
                                }
                                break;
                                
                            }
                        // This loads "GG" and reaches the GameManager through its static instance
                        // rather than the tag lookup used above.
                        case "bossLVL2Exit":
                            SceneManager.LoadScene("GG");
                            GameManager.instance.ObjectiveMenuDeactivate();
                            SceneLoader.instance.sceneIsLoaded = true;
                            break;


                    }

                    // This consumes the press; a tag not listed above only increments the counter.
                    collider.gameObject.GetComponent<Movement>().isInteractingPainting = false;

                }
            }

        }

        
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        // Any collider leaving resets the sprite and the counter. For example, two presses here
        // give 2, and leaving returns it to 0.
        GetComponent<SpriteRenderer>().sprite = basicSprite;
        interactCounter = 0;
    }
}
