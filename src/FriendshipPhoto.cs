/*
 * Runs the friendship photo close-up. A BtnDialLock unlock opens its drawer once, and clicking
 * Item adds the right button item to the bag. Awake replays the open flag and hides the button if
 * the bag already holds it.
 */
using UnityEngine;

public class FriendshipPhoto : MonoBehaviour
{
    public Camera cam;
    public GameObject button;
    public BtnDialLock btnDialLock;
    public Animator drawerAnimator;

    private void Awake()
    {
        btnDialLock.UnlockEvent += Unlock;
        if (Singleton<CloseUpSceneMgr>.Instance.friendshipPhotoIsUnlock)
        {
            drawerAnimator.SetTrigger("IsOpen");
        }
        if (Singleton<Player>.Instance.bag.ExistItem(Singleton<CloseUpSceneMgr>.Instance.firendshipRightButton))
        {
            button.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        btnDialLock.UnlockEvent -= Unlock;
    }

    private void Unlock()
    {
        // This guard stops repeated unlocks from replaying the opening.
        if (!Singleton<CloseUpSceneMgr>.Instance.friendshipPhotoIsUnlock)
        {
            Singleton<CloseUpSceneMgr>.Instance.friendshipPhotoIsUnlock = true;
            drawerAnimator.SetTrigger("IsOpen");
        }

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
			// Hiding the button turns off its collider, so later raycasts no longer hit it.
			if (clickObj.transform.name == "Item")
            {
                button.SetActive(false);
                Singleton<Player>.Instance.bag.AddItem(Singleton<CloseUpSceneMgr>.Instance.firendshipRightButton, true);
            }
        }
    }
}
