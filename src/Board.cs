/*
 * Runs the blackboard close-up. Using the chalk item from the close-up inventory lets the player
 * type in the input field. When the StringQuiz is solved, the chalk is taken from the bag and a
 * stick falls. Clicking the board shows a hint dialogue, and clicking the stick collects it.
 * Progress is kept in flags on the CloseUpSceneMgr singleton, and Awake replays them each time the
 * scene loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class Board : MonoBehaviour
{
    public Camera cam;
    public GameObject stick;
    public BoxCollider2D stickCollider;
    public DialogueMgr dialogueMgr;
    public Dialogue dialogue;
    public Animator stickAnimator;
    public InputField  inputField;
    public string hintString;

	string inputString;

    public StringQuiz stringQuiz;

    private void Awake()
    {
        // Unlock runs whenever the StringQuiz raises UnlockEvent.
        stringQuiz.UnlockEvent += Unlock;

        Singleton<CloseupInventory>.Instance.ButtonClickEvent += UseItem;
        // The field and the stick collider stay off until chalk is used or the puzzle is already
        // solved.
        inputField.interactable = false;
        stickCollider.enabled = false;
        if (Singleton<CloseUpSceneMgr>.Instance.boardIsGetStick)
        {
            stick.SetActive(false);
        }
        // Replays the solved state: the stick falls again, becomes clickable, and the field shows
        // hintString instead of typed text.
        if (Singleton<CloseUpSceneMgr>.Instance.boardIsSolved)
        {
            stickAnimator.SetTrigger("FallStick");
            stickCollider.enabled = true;
            inputField.text = hintString;
        }
    }

    public void UseItem(GameObj gObj)
    {
        if (gObj.mapName == MapName.ClassRoom_1_3 && gObj.objectName == GameObjectName.Chalk)
        {
            inputField.interactable = true;
            inputField.ActivateInputField();
        }
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Every left click turns the field off again, so chalk must be used again before more
            // typing.
            inputField.interactable = false;

            GameObject clickObj = RayHelper.StartRay(cam);
            if (clickObj == null)
            {
                return;
            }
            // The board hint dialogue only opens while the puzzle is unsolved and the click did
            // not land on UI.
            if (clickObj.transform.name == "BoardCollider" && !Singleton<CloseUpSceneMgr>.Instance.boardIsSolved)
            {
                if (Singleton<UIMgr>.Instance.UIisClick())
                {
                    return;
                }
                dialogueMgr.StartDialogue(dialogue,true);
            }
            else if (clickObj.transform.name == "StickCollider")
            {
                stick.SetActive(false);
                Singleton<CloseUpSceneMgr>.Instance.boardIsGetStick = true;
                // The stick is hidden and flagged, so Awake hides it again on later visits.
                Singleton<Player>.Instance.bag.AddItem(Singleton<CloseUpSceneMgr>.Instance.stick,true);
			}
        }
    }

    private void Unlock()
    {
        // This guard stops a repeated quiz unlock from deleting the chalk again or replaying the
        // fall.
        if (!Singleton<CloseUpSceneMgr>.Instance.boardIsSolved)
        {
            Singleton<Player>.Instance.bag.DeleteItem(Singleton<CloseUpSceneMgr>.Instance.chalk);
            Singleton<CloseUpSceneMgr>.Instance.boardIsSolved = true;
            stickCollider.enabled = true;
            stickAnimator.SetTrigger("FallStick");
        }
    }

    private void OnDestroy()
    {
        Singleton<CloseupInventory>.Instance.ButtonClickEvent -= UseItem;
        Singleton<CloseupInventory>.Instance.ButtonClickEvent -= UseItem;
    }

}
