using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Sound;
using UnityEngine;

public class Player : Singleton<Player>
{
    public Bag bag;
    public AudioKey audioKeyFoot;

    private Vector3 lastPosition;
    private bool isStop;

    private void Awake()
    {
        lastPosition = transform.position;
        Singleton<SaveMgr>.Instance.Save += BagSave;
        Singleton<SaveMgr>.Instance.Load += BagLoad;
    }

    private void OnDestroy()
    {
        Singleton<SaveMgr>.Instance.Save -= BagSave;
        Singleton<SaveMgr>.Instance.Load -= BagLoad;
    }

    private void LateUpdate()
    {
        isStop = transform.position == lastPosition;
        lastPosition = transform.position;
    }

    // True when the position did not change over the last frame.
    public bool PlayerIsStop()
    {
        return isStop;
    }

    private void BagSave()
    {
        ObscuredPrefs.SetString("Bag", string.Join(",", bag.Belongings.Select(item => item.key)));
    }

    private void BagLoad()
    {
        bag.Belongings.Clear();
        string saved = ObscuredPrefs.GetString("Bag", "");
        if (saved == "")
            return;
        // Inactive objects are searched too, since picked-up items may be hidden.
        GameObj[] gameObjs = FindObjectsOfType<GameObj>(true);
        foreach (string key in saved.Split(','))
        {
            GameObj item = gameObjs.FirstOrDefault(gameObj => gameObj.key == key);
            if (item != null)
                bag.Belongings.Add(item);
        }
    }
}
