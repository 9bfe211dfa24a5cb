/*
 * Runs the classroom door close-up. A dial item is fitted into the door, and solving the dial
 * puzzle opens it through CloseUpDialMgr.UnlockEvent. Clicking the open door unloads this additive
 * scene. Progress flags on CloseUpSceneMgr are replayed in Awake and Start. Unlocking also clears
 * the door's isLock on the scene manager and saves.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CloseUpDoor : MonoBehaviour
{
    public CloseUpDialMgr closeUpDialMgr;
    public Camera cam;

    public DialogueMgr dialogueMgr;
    public Dialogue dialogue;
    public Dialogue openDialogue;

    public Animator dialAnimator;
    public Animator doorAnimator;

    public Image inputDialImage;

    public Color inputDialColor;

    public GameObject dial;

    public string currentScene;

    private void Awake()
    {
        // Ghost is true only until closeUpDoorOneTimeGhost is set. OpenDoorAnim sets that flag, so
        // once the door has opened, later loads skip the ghost.
        doorAnimator.SetBool("Ghost", !Singleton<CloseUpSceneMgr>.Instance.closeUpDoorOneTimeGhost);
        Singleton<CloseupInventory>.Instance.ButtonClickEvent += UseItem;
        closeUpDialMgr.UnlockEvent += DialUnlock;

        if (Singleton<CloseUpSceneMgr>.Instance.closeUpDoorInputDial)
        {
            // A tinted image shows that the dial is already fitted.
            inputDialImage.color = inputDialColor;
        }
    }

    private void Start()
    {
        if (Singleton<CloseUpSceneMgr>.Instance.closeUpDoorUnlock)
        {
            // Replays the open door on reload, which also sets the ghost flag again.
            OpenDoorAnim();
        }
    }

    private void OnDestroy()
    {
        Singleton<CloseupInventory>.Instance.ButtonClickEvent -= UseItem;
        closeUpDialMgr.UnlockEvent -= DialUnlock;
    }

    public void UseItem(GameObj item)
    {
        if (item.mapName == MapName.ClassRoom_1_3 && item.objectName == GameObjectName.Dial)
        {
            // This guard stops a second use of the dial from deleting anything.
            if (!Singleton<CloseUpSceneMgr>.Instance.closeUpDoorInputDial)
            {
                inputDialImage.color = inputDialColor;
                // Deletes the scene manager's dial item, not the item that was passed in.
                Singleton<Player>.Instance.bag.DeleteItem(Singleton<CloseUpSceneMgr>.Instance.dial);
                Singleton<CloseUpSceneMgr>.Instance.closeUpDoorInputDial = true;
			}
        }
    }

    public void DialUnlock()
    {
        if (!Singleton<CloseUpSceneMgr>.Instance.closeUpDoorUnlock)
        {
            Singleton<CloseUpSceneMgr>.Instance.closeUpDoorUnlock = true;
			// isLock copies the inverted unlock flag, so the door is marked unlocked from here on.
			Singleton<CloseUpSceneMgr>.Instance.doorCloseUp.isLock =!Singleton<CloseUpSceneMgr>.Instance.closeUpDoorUnlock;
            dialAnimator.SetTrigger("FadeOut");
            OpenDoorAnim();
            // Progress is saved right after unlocking.
            Singleton<SaveMgr>.Instance.Saving();
        }
    }

    void OpenDoorAnim()
    {
        // Hides the dial and sets the one-time ghost flag, so later visits start without the
        // ghost.
        dial.SetActive(false);
        doorAnimator.SetTrigger("IsOpen");
        Singleton<CloseUpSceneMgr>.Instance.closeUpDoorOneTimeGhost = true;
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {

            GameObject clickObj = RayHelper.StartRay(cam);
            if (clickObj == null)
            {
                return;
            }

            // Before the dial is fitted, clicking it shows a hint; after that, it fades in the
            // dial puzzle UI.
            if (clickObj.transform.name == "Dial" && !Singleton<CloseUpSceneMgr>.Instance.closeUpDoorUnlock)
            {
                if (!Singleton<CloseUpSceneMgr>.Instance.closeUpDoorInputDial)
                {
                    dialogueMgr.StartDialogue(dialogue,true);
                }
                else
                {
                    dialAnimator.SetTrigger("FadeIn");
				}
            }
            // Only the opened door leads back.
            if (Singleton<CloseUpSceneMgr>.Instance.closeUpDoorUnlock && clickObj.transform.name == "DoorImage")
            {
                BackScene();
            }
        }
    }

    public void BackScene()
    {
        // Restores the base scene through SceneMgr, then unloads the additive scene named by
        // currentScene.
        Singleton<SceneMgr>.Instance.AdditiveSceneInit(true);
        SceneManager.UnloadSceneAsync(currentScene);
    }
}
