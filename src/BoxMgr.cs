/*
 * Runs the box puzzle: Awake listens to close-up inventory clicks and restores the inserted part's
 * color, and Start replays the open animation. UseItem takes the box part out of the bag once, and
 * InputNum opens the box when every wheel matches. Progress lives in CloseUpSceneMgr's
 * inputBoxPart and boxIsOpen, so it outlasts this scene.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Box close-up: putting in the box part enables the number buttons, and the right numbers open it.
/// </summary>
public class BoxMgr : MonoBehaviour
{
    public int[] answer;
    public int[] inputNum;
    public Animator boxAnimator;
    public Image boxPartImage;
    public Color boxPartColor;

    private void Awake()
    {
        Singleton<CloseupInventory>.Instance.ButtonClickEvent += UseItem;
        if (Singleton<CloseUpSceneMgr>.Instance.inputBoxPart)
            boxPartImage.color = boxPartColor;
    }

    private void Start()
    {
        // Replayed in Start so the animator is ready for the trigger.
        if (Singleton<CloseUpSceneMgr>.Instance.boxIsOpen)
            boxAnimator.SetTrigger("Open");
    }

    private void OnDestroy()
    {
        // Unsubscribing keeps the inventory from calling UseItem on this destroyed manager.
        Singleton<CloseupInventory>.Instance.ButtonClickEvent -= UseItem;
    }

    public void UseItem(GameObj item)
    {
        // Only the classroom's BoxPart counts, and only while no part is in yet, so a second use
        // does nothing.
        if (item.mapName == MapName.ClassRoom_1_3 && item.objectName == GameObjectName.BoxPart
            && !Singleton<CloseUpSceneMgr>.Instance.inputBoxPart)
        {
            boxPartImage.color = boxPartColor;
            Singleton<Player>.Instance.bag.DeleteItem(item);
            Singleton<CloseUpSceneMgr>.Instance.inputBoxPart = true;
        }
    }

    public void InputNum(int boxNum, int num)
    {
        inputNum[boxNum] = num;
        // With answer {2, 3, 1} and inputs {2, 3, 0}, the loop returns at index 2 and the box
        // stays shut.
        for (int i = 0; i < answer.Length; i++)
        {
            if (inputNum[i] != answer[i])
                return;
        }
        // The trigger fires and the flag is set only on the first full match.
        if (!Singleton<CloseUpSceneMgr>.Instance.boxIsOpen)
        {
            boxAnimator.SetTrigger("Open");
            Singleton<CloseUpSceneMgr>.Instance.boxIsOpen = true;
        }
    }
}
