using UnityEngine;

public class MyMath : MonoBehaviour {

    /// <summary>
    /// Angle in degrees of the line from `from` to `to`, measured from the horizontal; for example
    /// (0,0) to (1,1) gives 45. Atan returns values only in -90..90, so direction along x is lost.
    /// </summary>
    public static float GetAngle(Vector3 from, Vector3 to)
    {
        Vector3 corner = Vector3.zero;
        corner.x = to.x;
        corner.y = from.y;
        float oppositeSide = to.y-corner.y;
        float adjacentSide = corner.x-from.x;
        float tan=oppositeSide/adjacentSide;
        return RadToDegree(Mathf.Atan(tan));
    }
    
    /// <summary>
    /// 弧度转角度
    /// </summary>
    /// <param name="radians"></param>
    /// <returns></returns>
    public static float RadToDegree(float radians)
    {
        // For example, 3.14159 radians converts to 180 degrees.
        return radians * 180f / Mathf.PI;
    }
}
