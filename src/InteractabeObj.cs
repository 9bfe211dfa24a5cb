/*
 * Base behaviour for objects the player can inspect: a touch plays DefaultClip when an AudioSource
 * is assigned and opens the object's dialogue.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class InteractabeObj : GameObj //상호작용 여지가 있는 오브젝트 클래스
{
    public override void CollisionEnter()
    {
        if (audioSource != null)
        {
            audioSource.clip = DefaultClip;
            audioSource.Play();
        }
        Singleton<UIMgr>.Instance.OpenDialogue(dialogue);
    }

    public override void CollisionExit()
    {
        base.CollisionExit();
    }
}
