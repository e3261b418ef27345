using UnityEngine;

public class MyMath : MonoBehaviour {

    /// <summary>
    /// Angle in degrees of the line from form to to, measured from the horizontal; for example
    /// (0,0) to (1,1) gives 45. Atan returns values only in -90..90, so direction along x is lost.
    /// </summary>
    public static float GetAngle(Vector3 form, Vector3 to)
    {
        Vector3 origin = Vector3.zero;
        origin.x = to.x;
        origin.y = form.y;
        float oppositeSide = to.y-origin.y;
        float adjacentSide = origin.x-form.x;
        float tan=oppositeSide/adjacentSide;
        return RadToDegree(Mathf.Atan(tan));
    }
    
    /// <summary>
    /// 弧度转角度
    /// </summary>
    /// <param name="radius"></param>
    /// <returns></returns>
    public static float RadToDegree(float radius)
    {
        // For example, 3.14159 radians converts to 180 degrees.
        return radius * 180f / 3.14159265359f;
    }
}
