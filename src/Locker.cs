/*
 * A lockable container with no key check of its own: when unlocked it plays its sound and
 * LockerOpen trigger, and hands gettableItem to the bag once while gettable is true.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class Locker : LockableObj
{
    public bool gettable;
    public AudioSource lockerAudioSource;
    public GameObj gettableItem;

    public override void Save()
    {
        ObscuredPrefs.SetBool(key + "IsLock", isLock);
        ObscuredPrefs.SetBool(key + "Gettable", gettable);
    }

    public override void Load()
    {
        // Unlike the base Load, missing saved values set isLock and gettable to false instead of
        // keeping the Inspector values.
        isLock = ObscuredPrefs.GetBool(key + "IsLock", false);
        gettable = ObscuredPrefs.GetBool(key + "Gettable", false);
    }

    public override void CollisionEnter()
    {
        if (!isLock)
        {
            lockerAudioSource.Play();
            if (GetComponent<Animator>() != null)
                GetComponent<Animator>().SetTrigger("LockerOpen");
        }

        if (!isLock && gettable)
        {
            Singleton<Player>.Instance.bag.AddItem(gettableItem, true);
            // Cleared so that later touches only replay the opening.
            gettable = false;
        }
    }
}
