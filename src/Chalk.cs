/*
 * Runs the chalk locker close-up. Using the name card from the inventory opens the locker, and
 * clicking the chalk adds it to the bag. Two CloseUpSceneMgr flags, chalkLockerIsOpen and
 * chalkLockerIsGetChalk, record this progress and are replayed in Awake and Start on reload.
 */
using UnityEngine;

public class Chalk : MonoBehaviour
{
    public DialogueMgr dialogueMgr;
    public Dialogue dialogue;
    public GameObject chalk;
    public Camera cam;
    public Animator recorderAnimator;

    private void Awake()
    {
        Singleton<CloseupInventory>.Instance.ButtonClickEvent += UseItem;
        // Chalk that was already taken stays hidden.
        if (Singleton<CloseUpSceneMgr>.Instance.chalkLockerIsGetChalk)
        {
            chalk.SetActive(false);
        }
    }

    private void Start()
    {
        if (Singleton<CloseUpSceneMgr>.Instance.chalkLockerIsOpen)
        {
            recorderAnimator.SetTrigger("LockerOpen");
        }
    }

    public void UseItem(GameObj item)
    {
        if(item.mapName == MapName.ClassRoom_1_3 && item.objectName == GameObjectName.NameCard)
        {
            recorderAnimator.SetTrigger("LockerOpen");
            Singleton<Player>.Instance.bag.DeleteItem(item);
            Singleton<CloseUpSceneMgr>.Instance.chalkLockerIsOpen = true;
        }
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // While the locker is closed, any left click not on UI starts the locked dialogue; the
            // raycast below still runs.
            if (!Singleton<CloseUpSceneMgr>.Instance.chalkLockerIsOpen)
            {
                if (Singleton<UIMgr>.Instance.UIisClick())
                {
                    return;
                }
                dialogueMgr.StartDialogue(dialogue, true);
            }
           
            // A zero-length 2D ray at the clicked world point hits whatever collider contains that
            // point.
            Vector2 touchPos = cam.ScreenToWorldPoint(Input.mousePosition);
            Ray2D ray = new Ray2D(touchPos, Vector2.zero);
            RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);
            if (hit.collider == null)
            {
                return;
			}
            if (hit.transform.name == "Chalk")
            {
                hit.transform.gameObject.SetActive(false);
                // The clicked object is hidden and the chalk flagged as taken, so Awake hides it
                // on later visits.
                Singleton<Player>.Instance.bag.AddItem(Singleton<CloseUpSceneMgr>.Instance.chalk, true);
                Singleton<CloseUpSceneMgr>.Instance.chalkLockerIsGetChalk = true;

			}
        }
    }

    private void OnDestroy()
    {
        Singleton<CloseupInventory>.Instance.ButtonClickEvent -= UseItem;
    }
}
