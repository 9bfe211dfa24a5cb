/*
 * Moves the camera onto its target each LateUpdate, clamping x and y into the bounding box of any
 * limit points while keeping its own z; SetLimitPoints swaps in a new set of points.
 */
using UnityEngine;

public class CameraMove : Singleton<CameraMove>
{
    public Transform target;
    public Transform[] limitPoints;

    public void SetLimitPoints(Transform[] points)
    {
        limitPoints = points;
    }

    private void LateUpdate()
    {
        Vector3 position = target.position;
        // The camera stays inside the box spanned by the limit points.
        if (limitPoints != null && limitPoints.Length > 0)
        {
            // The box spans the smallest and largest x and y of all points: with (25, -5) and (40,
            // 5), a target at (50, 0) puts the camera at (40, 0).
            Vector2 min = limitPoints[0].position;
            Vector2 max = min;
            foreach (Transform point in limitPoints)
            {
                min = new Vector2(Mathf.Min(min.x, point.position.x), Mathf.Min(min.y, point.position.y));
                max = new Vector2(Mathf.Max(max.x, point.position.x), Mathf.Max(max.y, point.position.y));
            }
            position.x = Mathf.Clamp(position.x, min.x, max.x);
            position.y = Mathf.Clamp(position.y, min.y, max.y);
        }
        // The camera keeps its own depth.
        position.z = transform.position.z;
        transform.position = position;
    }
}
