/*
 * A clickable digit wheel for BtnDialLock: each click raises currentNum and wraps it past max to
 * min. With min 0 and max 9, a click at 9 gives 10, which wraps to 0 before the value is reported.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BtnNum : MonoBehaviour, IPointerClickHandler
{
    public BtnDialLock btnDialLock;

    public int btnNum;
    public int currentNum;
    public int min;
    public int max;

    public void OnPointerClick(PointerEventData eventData)
    {
        // Clicks do nothing while the lock is not available.
        if (!btnDialLock.available)
        {
            return;
        }
        currentNum++;
        if (currentNum > max)
        {
            currentNum = min;
        }
        btnDialLock.BtnClick(btnNum, currentNum);
    }
}
