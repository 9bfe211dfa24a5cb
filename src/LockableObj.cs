/*
 * An inspectable object that stays locked until the player's bag holds every item in requiredKeys.
 * A touch while locked runs IsUnlock, which either consumes the keys and unlocks (dialogue set 1
 * and LockOpenClip) or refuses (set 2 and LockClip); once unlocked, touches show set 0 and
 * DefaultClip. The lock state is saved under key plus "IsLock".
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class LockableObj : InteractabeObj
{
    public bool isLock = true;
    public AudioClip LockClip;
    public AudioClip LockOpenClip;
    public List<GameObj> requiredKeys;

    // 오브젝트에서 Start가 대체할 Load함수 실행 후 로직 실행
    public override void Save()
    {
        ObscuredPrefs.SetBool(key + "IsLock", isLock);
    }

    public override void Load()
    {
        // Without a saved value the Inspector's isLock is kept, so a new game starts in the
        // designed state.
        if (ObscuredPrefs.HasKey(key + "IsLock"))
            isLock = ObscuredPrefs.GetBool(key + "IsLock");
    }

    //가지고 있는 아이템들이 필요한 키 갯수들을 충족하는지
    public bool IsUnlock(List<GameObj> playerBelongings)
    {
        // An empty requiredKeys list passes this loop, so such an object unlocks on its first
        // touch.
        foreach (var item in requiredKeys)
        {
            if (!playerBelongings.Contains(item))
            {
                isLock = true;
                ChangeDialogueSentences(2);
                Singleton<UIMgr>.Instance.OpenDialogue(dialogue);
                return false;
            }
        }

        // Keys are removed only after all of them were found, so a partial match takes nothing
        // from the bag.
        DeleteItem();
        isLock = false;
        return true;
    }

    public void DeleteItem()
    {
        foreach (GameObj gameObj in requiredKeys)
        {
            Singleton<Player>.Instance.bag.DeleteItem(gameObj);
        }
    }

    public override void CollisionEnter()
    {
        //잠겨있으면
        if (isLock)
        {
            if (IsUnlock(Singleton<Player>.Instance.bag.Belongings))
            {
                ChangeDialogueSentences(1);
                Singleton<UIMgr>.Instance.OpenDialogue(dialogue);
                if (soundalbe)
                    ChangeAudioPlay(LockOpenClip);
            }
            else
            {
                if (soundalbe)
                    ChangeAudioPlay(LockClip);
            }
        }
        //잠겨 있지않으면
        else
        {
            ChangeDialogueSentences(0);
            Singleton<UIMgr>.Instance.OpenDialogue(dialogue);
            if (soundalbe)
                ChangeAudioPlay(DefaultClip);
        }
    }

    private void ChangeAudioPlay(AudioClip audioClip)
    {
        audioSource.clip = audioClip;
        audioSource.Play();
    }
}
