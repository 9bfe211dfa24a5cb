using UnityEngine;

public static class Extension
{
    // 오브젝트가 타겟 오브젝트 보게 만들어주는 함수
    public static void LookAt2D(this Transform transform, Transform target)
    {
        // Subtracting 90 makes the sprite's up axis face the target, not its x axis.
        Vector3 diff = target.position - transform.position;
        diff.Normalize();

        float rot_z = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(0f, 0f, rot_z - 90);
    }

    /// <summary>
    /// vStart에서 vEnd로 향하는 벡터가 백터의 나가는각도
    /// x방향이면 0도
    /// y방향이면 90도
    /// </summary>
    public static float GetAngle(Vector3 vStart, Vector3 vEnd)
    {
        Vector3 v = vEnd - vStart;
        float angle = Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg;
        // Atan2 returns -180 to 180. Adding 360 maps the result to 0 to 360, so a -90 result
        // becomes 270.
        if (angle < 0)
            angle += 360;
        return angle;
    }
}
