/*
 * Records each dial's angle under its dialNum and raises UnlockEvent once every answer entry
 * matches; the sound plays on every turn.
 */
using UnityEngine;

public class CloseUpDialMgr :MonoBehaviour
{
    public AudioSource dialAudioSource;

    public int[] answer;
    public int[] inputNum;

    public event System.Action UnlockEvent;
    public void Unlock(int dialNum,int inputNum)
    {
        dialAudioSource.Play();
        // The parameter has the same name as the array, so the array is reached through this.
        this.inputNum[dialNum] = inputNum;
        for(int i = 0; i < answer.Length; i++)
        {
            if (this.inputNum[i] != answer[i])
            {
                return;
            }
        }
        UnlockEvent();
    }
}
