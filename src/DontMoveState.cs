/*
 * Every frame, this object's collider becomes a trigger while the player is stopped and a solid
 * collider while the player moves, so it physically blocks only a moving player.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class DontMoveState : MonoBehaviour
{
    private Collider2D coll;

    private void Awake()
    {
        coll = GetComponent<Collider2D>();
    }

    private void Update()
    {
        //움직이지 않을 때 충돌 비활성화
        if (Singleton<Player>.Instance.PlayerIsStop())
        {
            coll.isTrigger = true;
        }
        else
            coll.isTrigger = false;
    }
}
