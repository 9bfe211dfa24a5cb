/*
 * Returns the game object whose 2D collider lies under the mouse, or null. The ray has zero
 * direction, so it only hits colliders at the cursor's world point.
 */
using UnityEngine;

public static class RayHelper
{
    public static GameObject StartRay(Camera cam)
    {
        Vector2 mousePos2D = cam.ScreenToWorldPoint(Input.mousePosition);
        Ray2D ray2D = new Ray2D(mousePos2D, Vector2.zero);

        RaycastHit2D hit = Physics2D.Raycast(ray2D.origin, ray2D.direction);

        if (hit.collider == null)
        {
            return null;
        }
        return hit.transform.gameObject;

    }
}
