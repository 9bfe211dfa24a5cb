/*
 * On contact, tells the light animator whether the player is outdoors, and switches the player's
 * footstep sound to grass outside or to ground inside.
 */
using UnityEngine;

public class IsOut : MonoBehaviour
{
    public Animator lightAnimator;
    public bool isOut;
    private void OnCollisionEnter2D(Collision2D collision)
    {
        lightAnimator.SetBool("IsOut", isOut);
        if (isOut)
        {
            Singleton<Player>.Instance.audioKeyFoot = Sound.AudioKey.Foot_Grass;
        }
        else
        {
            Singleton<Player>.Instance.audioKeyFoot = Sound.AudioKey.Foot_Ground;
        }
    }
}
