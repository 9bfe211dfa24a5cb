/*
 * Runs the desk drawer close-up. A BtnDialLock unlock opens the drawer, and clicking Hair or Item
 * adds those objects to the bag. Nothing flags an item as taken; Start hides each object when the
 * bag already holds it. Start also replays the open state from deskDrawerIsOpen.
 */
using UnityEngine;

public class DeskDrawer : MonoBehaviour
{
    public Animator drawerAnimator;
    public Camera cam;
    public GameObject hair;
    public BtnDialLock btnDialLock;
    public GameObject item;

    private void Awake()
    {
        btnDialLock.UnlockEvent += Unlock;
    }


    private void OnDestroy()
    {
        btnDialLock.UnlockEvent -= Unlock;
    }

    private void Start()
    {
        // Whether each object is shown depends on the bag holding its item, checked each time the
        // scene starts.
        if (Singleton<Player>.Instance.bag.ExistItem(Singleton<CloseUpSceneMgr>.Instance.deskDrawerHair))
        {
            hair.SetActive(false);
        }

        if (Singleton<Player>.Instance.bag.ExistItem(Singleton<CloseUpSceneMgr>.Instance.deskDrawerLeftButton))
        {
            item.SetActive(false);
        }

        if (Singleton<CloseUpSceneMgr>.Instance.deskDrawerIsOpen)
        {
            drawerAnimator.SetTrigger("IsOpen");
        }
    }
    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            GameObject clickObj = RayHelper.StartRay(cam);
            if (clickObj != null)
            {
                // A hidden object has no active collider, so each item can be picked up only once
                // per visit.
                if(clickObj.name == "Hair")
                {
                    hair.SetActive(false);
                    Singleton<Player>.Instance.bag.AddItem(Singleton<CloseUpSceneMgr>.Instance.deskDrawerHair, true);
				}
                if (clickObj.name == "Item")
                {
                    Singleton<Player>.Instance.bag.AddItem(Singleton<CloseUpSceneMgr>.Instance.deskDrawerLeftButton, true);
					item.SetActive(false);
                }
            }
        }
    }

    private void Unlock()
    {
        // This guard stops repeated unlocks from replaying the opening.
        if (!Singleton<CloseUpSceneMgr>.Instance.deskDrawerIsOpen)
        {
            drawerAnimator.SetTrigger("IsOpen");
            Singleton<CloseUpSceneMgr>.Instance.deskDrawerIsOpen = true;
        }
    }
}
