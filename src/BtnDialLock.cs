/*
 * Stores the digit for each button of a combination lock, updates that button's label, and raises
 * UnlockEvent whenever every answer entry matches the stored inputs.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnDialLock : MonoBehaviour
{
    public bool available;
    public AudioSource btnClickAudioSource;

    public int[] answer;
    public int[] inputBtnNum;
    public Text[] numText;

    public event System.Action UnlockEvent;

    public void BtnClick(int btnNum, int inputNum)
    {
        btnClickAudioSource.Play();
        inputBtnNum[btnNum] = inputNum;
        numText[btnNum].text = inputNum.ToString();
        // Compares only the first answer.Length entries; one mismatch returns with no event. While
        // all match, every click raises the event again.
        for (int i = 0; i < answer.Length; i++)
        {
            if (answer[i] != inputBtnNum[i])
            {
                return;
            }
        }
        // Skips raising the event when nobody has subscribed.
        if (UnlockEvent != null)
        {
            UnlockEvent();
        }
    }
}
