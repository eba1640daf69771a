/*
 * Builds and draws 2D arc paths: GenerateCurve samples a quadratic Bezier whose control point sits
 * above the midpoint of the two ends, and TrajectoryDrawing copies those points into a
 * LineRenderer; the other overloads evaluate the four-point and any-length cases.
 */
using System.Collections.Generic;
using UnityEngine;

public class BezierCurve
{
    public static void TrajectoryDrawing(LineRenderer LineRender, Vector3[] path)
    {
        // Setting positionCount to the array length makes the line exactly as long as the path, so
        // no points remain from an earlier, longer path.
        LineRender.positionCount = path.Length;
        LineRender.SetPositions(path);
    }

    /// <summary>
    /// 这里因为是2D游戏所以用新的思路写了一个近似曲线生成方法
    /// </summary>
    /// <param name="startPoint"></param>
    /// <param name="endPoint"></param>
    /// <param name="height"></param>
    /// <param name="resolution"></param>
    /// <returns></returns>
    public static Vector3[] GenerateCurve(Vector3 startPoint, Vector3 endPoint, float height, int resolution)
    {
        // Raising the control point by height makes the curve peak at half that height above the
        // midpoint: at t = 0.5 the point is 0.25·start + 0.5·control + 0.25·end, so height 4 lifts
        // the apex 2 units.
        Vector3 middlePoint = (startPoint + endPoint) * 0.5f + Vector3.up * height;

        Vector3[] points = new Vector3[resolution];
        for (int i = 0; i < resolution; ++i)
        {
            // t runs from 1/resolution up to 1, so the start point itself is left out and the last
            // point equals endPoint; resolution 4 gives t = 0.25, 0.5, 0.75, 1, and resolution 0
            // returns an empty array.
            float step = (float)(i + 1) / resolution;
            points[i] = GetBezierPoint(startPoint, middlePoint, endPoint, step);
        }
        return points;
    }
    private static Vector3 GetBezierPoint(Vector3 startPoint, Vector3 bezierControlPoint, Vector3 endPoint, float t)
    {
        return Bezier(startPoint, bezierControlPoint, endPoint, t);
    }
    /// <summary>
    /// 二阶贝塞尔曲线
    /// </summary>
    /// <param name="p0">起点</param>
    /// <param name="p1">终点</param>
    /// <param name="t">0-1</param>
    /// <returns></returns>
    private static Vector3 Bezier(Vector3 p0, Vector3 p1, float t)
    {
        return (1 - t) * p0 + t * p1;
    }
    /// <summary>
    /// 三阶贝塞尔曲线
    /// </summary>
    /// <param name="p0">起点</param>
    /// <param name="p1">控制点</param>
    /// <param name="p2">终点</param>
    /// <param name="t">0-1</param>
    /// <returns></returns>
    private static Vector3 Bezier(Vector3 p0, Vector3 p1, Vector3 p2, float t)
    {
        // Two rounds of linear interpolation give the quadratic point; t = 0 returns p0 and t = 1
        // returns p2.
        Vector3 p01 = Bezier(p0, p1, t);
        Vector3 p12 = Bezier(p1, p2, t);
        return Bezier(p01, p12, t);
    }

    private static Vector3 Bezier(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
    {
        Vector3 s0 = (1 - t) * p0 + t * p1;
        Vector3 s1 = (1 - t) * p1 + t * p2;
        Vector3 s2 = (1 - t) * p2 + t * p3;

        Vector3 p01 = (1 - t) * s0 + t * s1;

        Vector3 p12 = (1 - t) * s1 + t * s2;
        return ((1 - t) * p01 + t * p12);
    }

    /// <summary>
    /// 多阶递归 
    ///    Bn(t) = (1 - t)Bn-1(t) + tBn(t)
    /// </summary>
    /// <param name="t"></param>
    /// <param name="p"></param>
    /// <returns></returns>
    private static Vector3 Bezier(float t, List<Vector3> p)
    {
        // Each call interpolates neighbouring points and recurses on a list one shorter, drawing
        // the control polygon, until a single point is left.
        if (p.Count < 2)
            return p[0];
        List<Vector3> n = new List<Vector3>();
        for (int i = 0; i < p.Count - 1; i++)
        {
            Debug.DrawLine(p[i], p[i + 1]);
            Vector3 k = (1 - t) * p[i] + t * p[i + 1];
            n.Add(k);
        }
        return Bezier(t, n);
    }
}
