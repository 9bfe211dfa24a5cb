/*
 * A pick-up object: the first touch puts gettableGameObj in the player's bag, then either hides
 * this object or shows dialogue sentence set 0, and later touches show set 1. Its picked-up,
 * image-swapped and hidden states are written under keys built from key, and Load restores them,
 * so a hidden object stays hidden across sessions.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class GettableObj : GameObj
{
    // 획득이 되는 오브젝트 게임 오브젝트, ex: swing-set에서 나사가 떨어졌을 때 나사는 obj이고 획득이 되는 오브젝트
    public GameObj gettableGameObj;

    // 사라져야하면 true 사라지지 않아야하면 false
    public bool disappear;
    /// <summary>
    /// Guards against adding the item twice; once true, every touch takes the repeat branch.
    /// </summary>
    private bool isGet; // 얻었는지 아니였는지 여부

    // Key와 맞춰서 그림 뒤집기
    public bool changeImage;
    private bool change;
    public SpriteRenderer spriteRenderer;
    public Sprite image;

    public override void Save()
    {
        ObscuredPrefs.SetBool(key + "Change", change);
        ObscuredPrefs.SetBool(key + "IsGet", isGet);

        // Disappear is stored on its own so Load can hide the object from the saved value alone;
        // it is true only when the item was taken and this object is set to vanish.
        if (isGet && disappear)
            ObscuredPrefs.SetBool(key + "Disappear", true);
        else
            ObscuredPrefs.SetBool(key + "Disappear", false);
    }


    public override void Load()
    {
        change = ObscuredPrefs.GetBool(key + "Change");
        // The image is swapped only if the saved swap happened and this instance still has
        // changeImage set.
        if (change && changeImage)
            spriteRenderer.sprite = image;
        isGet = ObscuredPrefs.GetBool(key + "IsGet");

        if (ObscuredPrefs.GetBool(key + "Disappear"))
            gameObject.SetActive(false);
    }

    public override void CollisionEnter()
    {
        if (!isGet)
        {
            if (changeImage)
            {
                spriteRenderer.sprite = image;
                change = true;
            }
            isGet = true;
            Singleton<Player>.Instance.bag.AddItem(gettableGameObj, true);
            // A vanishing object shows no dialogue and plays no sound on pickup.
            if (disappear)
                gameObject.SetActive(false);
            else
            {
                ChangeDialogueSentences(0);
                Singleton<UIMgr>.Instance.OpenDialogue(dialogue);
                if (soundalbe)
                {
                    audioSource.clip = DefaultClip;
                    audioSource.Play();
                }
            }
        }
        else if (isGet)
        {
            ChangeDialogueSentences(1);
            Singleton<UIMgr>.Instance.OpenDialogue(dialogue);
            if (soundalbe)
            {
                audioSource.clip = DefaultClip;
                audioSource.Play();
            }
        }
    }
}
