using UnityEngine;

public static class UtilMethods
{
    /// <summary>
    /// The angle, in radians, of the direction from the second point to the first.
    /// </summary>
    public static float getAngle(Vector2 to, Vector2 from)
    {
        return Mathf.Atan2(to.y - from.y, to.x - from.x);
    }
}
