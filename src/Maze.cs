/*
 * Runs the maze drawer close-up. The up, left and right button items are fitted from the
 * inventory; each one tints its button and sets a CloseUpSceneMgr flag. When all three are in,
 * progress is saved and all four maze buttons become interactable. On a collision, MazeOfMemory
 * raises crashEvent, which uses up one opportunity and plays hit feedback. Its UnlockEvent opens
 * the drawer and turns on the dial's collider so the dial can be taken. Start replays every flag
 * on reload.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Maze : MonoBehaviour
{
    public AudioSource drawerAudioSource;

    public DialogueMgr dialogueMgr;
    public Dialogue dialogue;
    public Button downButton;
    public Button upButton;
    public Button leftButton;
    public Button rightButton;

    public Camera cam;

    public Animator drawerAnimator;
    public Animator hitAnimator;
    public MazeOfMemory mazeOfMemory;
    public GameObject dial;
    public AudioSource childAudioSource;

    /// <summary>
    /// The number of collisions still allowed; reaching 0 loads a ghost scene.
    /// </summary>
    public int opportunity;

    private void Awake()
    {
        Singleton<CloseupInventory>.Instance.ButtonClickEvent += UseItem;
        mazeOfMemory.UnlockEvent += Unlock;
        mazeOfMemory.crashEvent += Hit;
    }
  

    private void OnDestroy()
    {
        Singleton<CloseupInventory>.Instance.ButtonClickEvent -= UseItem;
        mazeOfMemory.UnlockEvent -= Unlock;
        mazeOfMemory.crashEvent -= Hit;
    }

    public void Hit()
    {
        // Runs as a coroutine because HitAnim waits one frame.
        StartCoroutine(HitAnim());
    }

    public IEnumerator HitAnim()
    {
        // With opportunity 3, the third crash drops it to 0 and loads the scene named by
        // GhostSceneNameGenerator. LoadScene takes effect on a later frame, so the audio and
        // animation below still run.
        opportunity -= 1;
        if (opportunity <= 0)
        {
            SceneManager.LoadScene(Singleton<GhostSceneNameGenerator>.Instance.GetGhostSceneName());
        }
        // The child sound is not restarted while it is still playing.
        if (!childAudioSource.isPlaying)
        {
            childAudioSource.Play();
        }

        // If Hit is already true, it is cleared for one frame and set again, so the animator sees
        // a new change and replays the hit.
        if (hitAnimator.GetBool("Hit"))
        {
            hitAnimator.SetBool("Hit",false);
            yield return null;
            hitAnimator.SetBool("Hit", true);
        }
        else
        {
            hitAnimator.SetBool("Hit", true);
        }
	}

    public void UseItem(GameObj item)
    {
        // Each check stands alone, so one call handles whichever button matched.
        if (item.mapName == MapName.ClassRoom_1_3 && item.objectName == GameObjectName.UpButton)
        {
            upButton.GetComponent<Image>().color = Color.white;
            Singleton<CloseUpSceneMgr>.Instance.mazeInputUpButton = true;
            Singleton<Player>.Instance.bag.DeleteItem(item);
        }
        if (item.mapName == MapName.ClassRoom_1_3 && item.objectName == GameObjectName.LeftButton)
        {
            leftButton.GetComponent<Image>().color = Color.white;
            Singleton<CloseUpSceneMgr>.Instance.mazeInputLeftButton = true;
            Singleton<Player>.Instance.bag.DeleteItem(item);
        }
        if (item.mapName == MapName.ClassRoom_1_3 && item.objectName == GameObjectName.RightButton)
        {
            rightButton.GetComponent<Image>().color = Color.white;
            Singleton<CloseUpSceneMgr>.Instance.mazeInputRightButton = true;
            Singleton<Player>.Instance.bag.DeleteItem(item);
        }
        // Runs on every item use, including unrelated items, once all three flags are set. The
        // down button needs no item.
        if (Singleton<CloseUpSceneMgr>.Instance.mazeInputUpButton && Singleton<CloseUpSceneMgr>.Instance.mazeInputLeftButton && Singleton<CloseUpSceneMgr>.Instance.mazeInputRightButton)
        {
            Singleton<SaveMgr>.Instance.Saving();
            upButton.interactable = true;
            downButton.interactable = true;
            leftButton.interactable = true;
            rightButton.interactable = true;
        }
    }

    public void Unlock()
    {
        // This guard stops repeated unlocks from replaying the drawer opening.
        if (!Singleton<CloseUpSceneMgr>.Instance.mazeOfMemoryIsOpen)
        {
            drawerAnimator.SetTrigger("IsOpen");
            drawerAudioSource.Play();
            // The dial's collider stays off until the drawer opens, so raycasts cannot pick up the
            // dial before then.
            dial.GetComponent<BoxCollider2D>().enabled = true;
            Singleton<CloseUpSceneMgr>.Instance.mazeOfMemoryIsOpen = true;
        }
    }

    private void Start()
    {
        if (Singleton<CloseUpSceneMgr>.Instance.mazeInputUpButton)
        {
            upButton.GetComponent<Image>().color = Color.white;
        }
        if (Singleton<CloseUpSceneMgr>.Instance.mazeInputLeftButton)
        {
            leftButton.GetComponent<Image>().color = Color.white;
        }
        if (Singleton<CloseUpSceneMgr>.Instance.mazeInputRightButton)
        {
            rightButton.GetComponent<Image>().color = Color.white;
        }
        if (Singleton<CloseUpSceneMgr>.Instance.mazeInputUpButton && Singleton<CloseUpSceneMgr>.Instance.mazeInputLeftButton && Singleton<CloseUpSceneMgr>.Instance.mazeInputRightButton)
        {
            upButton.interactable = true;
            downButton.interactable = true;
            leftButton.interactable = true;
            rightButton.interactable = true;
        }
        if (Singleton<CloseUpSceneMgr>.Instance.mazeOfMemoryIsOpen)
        {
            drawerAnimator.SetTrigger("IsOpen");
            drawerAudioSource.Play();
            // The dial can be taken only if the bag doesn't hold it yet; otherwise it stays
            // hidden.
            if (!Singleton<Player>.Instance.bag.ExistItem(Singleton<CloseUpSceneMgr>.Instance.dial))
            {
                dial.GetComponent<BoxCollider2D>().enabled = true;
            }
            else
            {
                dial.SetActive(false);
            }
        }
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Until all three buttons are fitted, any click not on UI shows the hint dialogue; the
            // raycast still runs afterwards.
            if (!Singleton<CloseUpSceneMgr>.Instance.mazeInputUpButton || !Singleton<CloseUpSceneMgr>.Instance.mazeInputLeftButton || !Singleton<CloseUpSceneMgr>.Instance.mazeInputRightButton)
            {
                if (!Singleton<UIMgr>.Instance.UIisClick())
				{
                    dialogueMgr.StartDialogue(dialogue, true);
                }
            }

            GameObject clickObj = RayHelper.StartRay(cam);

            if (clickObj == null)
            {
                return;
            }

            // Checking the bag prevents picking up the dial twice.
            if (clickObj.name == "Dial" && !Singleton<Player>.Instance.bag.ExistItem(Singleton<CloseUpSceneMgr>.Instance.dial))
            {
                dial.SetActive(false);
                Singleton<Player>.Instance.bag.AddItem(Singleton<CloseUpSceneMgr>.Instance.dial, true);
            }
            
        }
    }
}
