/*
 * Applies one hit to a life counter owned by the caller: the count is decremented through ref, and
 * at zero or below the ghost scene chosen by GhostSceneNameGenerator loads; otherwise a hit sound
 * and animation play.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;

public class HitBackground : MonoBehaviour
{
    private AudioSource hitAudioSource;
    private Animator hitAnimator;


    private void Awake()
    {
        hitAnimator = GetComponent<Animator>();
        hitAudioSource = GetComponent<AudioSource>();
    }

    //배경 한대씩 때림 유령장면생성기 호출
    public void Hit(ref int life)
    {
        life -= 1;
        if (life <= 0)
            SceneManager.LoadScene(Singleton<GhostSceneNameGenerator>.Instance.GetGhostSceneName());
        else
            StartCoroutine(HitAnim());
    }

    public IEnumerator HitAnim()
    {
        // The sound is not restarted while a previous hit's sound is still playing.
        if(hitAudioSource.isPlaying == false)
            hitAudioSource.Play();
        // If Hit is already true, it is set false for one frame and then true again, so a repeated
        // hit can restart the animation rather than be ignored.
        if (hitAnimator.GetBool("Hit"))
        {
            hitAnimator.SetBool("Hit", false);
            yield return null;
            hitAnimator.SetBool("Hit", true);
        }
        else
            hitAnimator.SetBool("Hit", true);
    }
}
