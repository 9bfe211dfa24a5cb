/*
 * Runs the bookshelf close-up. Using a candle item lights the shelf, swaps in the album sprite and
 * fades out a dark overlay. Clicks switch the animator to a doll or book close-up, and a click on
 * empty space returns to the long shot. The bookShelfInputCandle flag on CloseUpSceneMgr keeps the
 * candle's state, and Start replays its visuals when the scene is reopened.
 */
using UnityEngine;
using UnityEngine.UI;

public class BookShelf : MonoBehaviour
{
    public Sprite album;
    public Image albumImage;
    public Camera cam;
    public Animator bookShelfAnimator;
    public Animator darkImageAnimator;
    public DialogueMgr dialogueMgr;
    public Dialogue dialogue;
    public GameObject candle;

    private void Awake()
    {
        Singleton<CloseupInventory>.Instance.ButtonClickEvent += UseItem;
    }

    private void Start()
    {
        // Reapplies the candle visuals on reload; the candle is not taken from the bag a second
        // time here.
        if (Singleton<CloseUpSceneMgr>.Instance.bookShelfInputCandle)
        {
            candle.SetActive(true);
            darkImageAnimator.SetTrigger("FadeOut");
            albumImage.sprite = album;
        }
    }

    private void OnDestroy()
    {
        Singleton<CloseupInventory>.Instance.ButtonClickEvent -= UseItem;
    }

    public void UseItem(GameObj item)
    {
        if (item.mapName == MapName.ClassRoom_1_3 && item.objectName == GameObjectName.Candle)
        {
            albumImage.sprite = album;
            candle.SetActive(true);
            Singleton<CloseUpSceneMgr>.Instance.bookShelfInputCandle = true;
            darkImageAnimator.SetTrigger("FadeOut");
            // The candle is removed from the bag only after the scene flag is set.
            Singleton<Player>.Instance.bag.DeleteItem(item);
        }
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Clicks that land on UI are ignored entirely.
            if (Singleton<UIMgr>.Instance.UIisClick())
            {
                return;
            }

            GameObject clickedObj = RayHelper.StartRay(cam);
			if (clickedObj != null)
			{
				if(clickedObj.transform.name == "Doll")
				{
					if (!bookShelfAnimator.GetBool("DollCloseUp"))
					{
						bookShelfAnimator.SetBool("DollCloseUp", true);
					}
				}else if (clickedObj.transform.name == "Book")
				{
					if (!bookShelfAnimator.GetBool("BookCloseUp"))
					{
						bookShelfAnimator.SetBool("BookCloseUp", true);
					}
					// The book's hint dialogue appears only before the candle is placed.
					if (!Singleton<CloseUpSceneMgr>.Instance.bookShelfInputCandle)
					{
						dialogueMgr.StartDialogue(dialogue, true);
					}
				}
			}
			else
			{
				// A click that hits no collider leaves either close-up: both bools are cleared and
				// the LongShot trigger fires.
				if (bookShelfAnimator.GetBool("BookCloseUp") || bookShelfAnimator.GetBool("DollCloseUp") == true)
				{
					if (Singleton<UIMgr>.Instance.UIisClick())
					{
						return;
					}

					bookShelfAnimator.SetBool("DollCloseUp", false);
					bookShelfAnimator.SetBool("BookCloseUp", false);
					bookShelfAnimator.SetTrigger("LongShot");
				}
			}			
		}
    }
}
