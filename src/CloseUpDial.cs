/*
 * One rotatable dial. Each press turns the arrow clockwise by rot degrees and counts the angle up,
 * wrapping to 0 at 360, then reports it to CloseUpDialMgr. With rot 45, 315 becomes 360 and wraps
 * to 0.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CloseUpDial :MonoBehaviour,IPointerDownHandler
{
    public CloseUpDialMgr closeUpDialMgr;
    public GameObject arrow;

    public int dialNum;
    public int rot;
    public int currentAngle;

    public void OnPointerDown(PointerEventData eventData)
    {
        // A negative Z rotation turns the arrow clockwise on screen while currentAngle counts
        // upward.
        arrow.transform.Rotate(new Vector3(0, 0,-rot));
        currentAngle += rot;
        if (currentAngle >= 360)
        {
            currentAngle = 0;
        }
        closeUpDialMgr.Unlock(dialNum,currentAngle);
    }
}
