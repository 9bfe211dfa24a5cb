/*
 * A UI digit button for the box puzzle. Each press, once the box part is placed, plays a click,
 * shows the value at the current index of numArr, reports it to BoxMgr under boxNum, and then
 * moves to the next index, wrapping around.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BoxButton : MonoBehaviour,IPointerDownHandler
{
    public AudioSource boxButtonClickAudioSource;

    [SerializeField]
    int[] numArr;

    [SerializeField]
    int boxNum;

    int min;

    int max;

    int current;

    [SerializeField]
    public Text numText;

    [SerializeField]
    BoxMgr boxMgr;

    private void Awake()
    {
        // max is the last valid index and min stays 0. With four entries, the index runs
        // 0,1,2,3,0.
        max = numArr.Length - 1;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (Singleton<CloseUpSceneMgr>.Instance.inputBoxPart)
        {
            boxButtonClickAudioSource.Play();

            // The value shown is read before the increment, so the first press shows numArr[0].
            numText.text = numArr[current].ToString();
            boxMgr.InputNum(boxNum, numArr[current]);

            current++;
            if (current > max)
            {
                current = min;
            }
        }
    }
}
