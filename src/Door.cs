using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class Door : LockableObj // 문 건드리면 다음 맵으로
{
    // door Image true인 경우 door 열고 닫히는 그림이 마련되어 있어나 할때 사용
    // 오브젝트는 두개로 사용하지말고 이미지로 사용하게끔하자
    public bool useImage;
    public SpriteRenderer doorSpriteRenderer;
    public Sprite openDoorImage;
    public Sprite closeDoorImage;

    private CameraMove cameraMove;
    private Transform player;
    public MapInfo mapInfo;

    private void Start()
    {
    }

    public override void Awake()
    {
        base.Awake();
        player = Singleton<Player>.Instance.transform;
        cameraMove = Singleton<CameraMove>.Instance;
    }

    public override void CollisionEnter()
    {
        // The base call runs the lock check first, so a door unlocked by this touch moves the
        // player at once.
        base.CollisionEnter();
        if (!isLock)
            StartCoroutine(Enter());
    }

    private IEnumerator Enter()
    {
        // 이미지를 사용하는 경우에만 이미지 컷체인지
        if (useImage)
        {
            doorSpriteRenderer.sprite = openDoorImage;
        }


        Singleton<UIMgr>.Instance.TopPanelFadeInOut();

        // The game is frozen while the fade runs. Real-time waiting is needed because scaled time
        // stands still at timeScale 0.
        Time.timeScale = 0.0f;
        yield return new WaitForSecondsRealtime(0.5f);
        Time.timeScale = 1f;

        // 이미지를 사용하는 경우에만 이미지 컷체인지
        if (useImage)
        {
            doorSpriteRenderer.sprite = closeDoorImage;
        }

        // The camera limits and the player position change after the pause, hidden behind the
        // fade.
        cameraMove.SetLimitPoints(mapInfo.limitPoints);
        player.transform.position = mapInfo.playerPoint.position;
    }
}

[System.Serializable]
public class MapInfo
{
    public Transform playerPoint;
    public Transform[] limitPoints;
}
