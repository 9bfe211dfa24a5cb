using UnityEngine;
using UnityEngine.EventSystems;

public class UIMgr : Singleton<UIMgr>
{
    public DialogueMgr dialogueMgr;
    public Animator topPanelAnimator;

    public void OpenDialogue(Dialogue dialogue)
    {
        dialogueMgr.StartDialogue(dialogue, true);
    }

    public bool UIisClick()
    {
        return EventSystem.current.IsPointerOverGameObject();
    }

    public void TopPanelFadeInOut()
    {
        topPanelAnimator.SetTrigger("FadeInOut");
    }

    public void MixButtonClick()
    {
        GameObj result = Singleton<MixObjectMgr>.Instance.MixItem(out Mix mix, out bool isMixed);
        if (isMixed)
            Singleton<Player>.Instance.bag.AddItem(result, true);
    }
}
