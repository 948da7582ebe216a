/*
 * Turns control points into a path of sampled positions, and returns a position by
 * progress so that motion runs at an even speed. One of the three set methods (Bezier2SetPoint,
 * BezierSetPoint or SetPoint) must run first. Each fills m_ControlPoint with samples, sums the
 * gaps into MaxDistance, and stores each sample's running length divided by MaxDistance in
 * m_KeyFrame. GetPosition then wraps the progress into 0–1, GetCtrlKey finds the two samples whose
 * keys bracket it, and GetLinearPoint blends those two. The static Bezier, Bezier2, Bezier3 and
 * HandleBezier evaluate curves directly by curve parameter, with no even-speed correction.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class BezierHelper
{
    private const int POINT_NUM = 60; // 控制点数量
    /// <summary>
    /// Sum of the straight distances between consecutive samples; the set methods write it and use
    /// it to turn running length into the 0–1 keys.
    /// </summary>
    public float MaxDistance; // 总长度 曲线上的点的总长度

    /// <summary>
    /// Holds sampled positions along the curve, not the caller's control points; it has POINT_NUM
    /// slots, or as many as SetPoint writes, with the start at index 0.
    /// </summary>
    private Vector3[] m_ControlPoint = new Vector3[POINT_NUM];  // 贝塞尔曲线经过的 控制点坐标
    /// <summary>
    /// One entry per sample: the running length up to that sample over MaxDistance, rising from 0
    /// at the first sample to 1 at the last.
    /// </summary>
    private List<float> m_KeyFrame = new List<float>();  // 控制点 按长度比转换 的关键帧 key
    /// <summary>
    /// Scratch indices that GetCtrlKey fills and GetLinearPoint reads right after; only key[1] and
    /// key[2] are read there.
    /// </summary>
    private int[] mKey = new int[4];    // 控制点关键帧 index

    /// <summary>
    /// 根据t找到当前关键的点列表 并把t转换成树榷比
    /// </summary>
    /// <param name="t"> t [0.0-1.0]的约定进度</param>
    /// <param name="key">关键帧向量</param>
    void GetCtrlKey(ref float t, int[] key)
    {
        List<float> mlist = this.m_KeyFrame; // 每个点的权重
        int mstart = 0;
        int mend = mlist.Count;
        // Counts the keys below t, from index 1 up to the next-to-last, so mstart ends as the
        // sample where the bracketing segment starts, between 0 and Count-2.
        for (int i = 1; i < mend - 1; i++)
        {
            float value = mlist[i];
            if (value >= t)
            {
                break;
            }
            mstart++;
        }
        // The first and last segments have no neighbour on one side, so the outer index repeats an
        // edge sample; the middle branch takes one sample on each side.
        if (mstart == 0)
        {
            key[0] = 0;
            key[1] = 0;
            key[2] = 1;
            key[3] = 2;
        }
        else if (mend - 2 == mstart)
        {
            key[0] = mend - 3;
            key[1] = mend - 2;
            key[2] = mend - 1;
            key[3] = mend - 1;
        }
        else
        {
            key[0] = mstart - 1;
            key[1] = mstart;
            key[2] = mstart + 1;
            key[3] = mstart + 2;
        }

        // In every branch key[1] is mstart and key[2] is mstart+1.
        float x1 = mlist[key[1]];
        float x2 = mlist[key[2]];
        // Remaps t to the fraction within that one segment. Example: keys 0.16 and 0.18 at samples
        // 10 and 11 with t = 0.17 give mstart 10 and t = 0.5.
        t = (t - x1) / (x2 - x1);
    }

    /// <summary>
    /// 贝塞尔曲线   二次
    /// </summary>
    /// <param name="Start">起点</param>
    /// <param name="Control">控制点</param>
    /// <param name="End">终点</param>
    /// <param name="t">0~1的参数(百分比)</param>
    /// <returns></returns>
    public static Vector3 Bezier2(Vector3 Start, Vector3 Control, Vector3 End, float t)
    {
        return (1 - t) * (1 - t) * Start + 2 * t * (1 - t) * Control + t * t * End;
    }

    /// <summary>
    /// 以贝塞尔曲线（二次）起点，控制点，终点, 栓出路线(List<Vector3>)
    /// </summary>
    public void Bezier2SetPoint(Vector3 Start, Vector3 Control, Vector3 End)
    {
        this.MaxDistance = 0;
        this.m_KeyFrame.Clear();
        if (m_ControlPoint.Length != POINT_NUM)
        {
            m_ControlPoint = new Vector3[POINT_NUM];
        }

        int idx = -1;
        int posLen = POINT_NUM - 1;
        // Samples at parameters i/59 for i from 0 to 58 (i = 1 gives about 0.017); End is written
        // separately, so the last slot is exactly End.
        for (int i = 0; i < posLen; ++i)
        {
            //通过Bezier函数返回POINT_NUM个控制点
            m_ControlPoint[++idx] = Bezier2(Start, Control, End, (float)i / posLen);
        }
        // 保存最后一个点(终点)
        m_ControlPoint[++idx] = End;

        if (m_ControlPoint.Length == 0)
        {
            return;
        }
        int plen = m_ControlPoint.Length;
        // The first pass finds the total length so the second pass can normalise.
        for (int i = 1; i < plen; ++i)
        {
            Vector3 lastpos = m_ControlPoint[i - 1];
            Vector3 pos = m_ControlPoint[i];
            this.MaxDistance += Vector3.Distance(lastpos, pos);
        }
        float curDis = 0f;
        // Each sample's running length divided by the total is what gives even speed in
        // GetPosition: equal steps of progress cover equal distances.
        for (int i = 0; i < plen; i++)
        {
            float key = 0.0f;
            if (i != 0) // 不是首点
            {
                Vector3 lastpos = m_ControlPoint[i - 1];
                Vector3 pos = m_ControlPoint[i];
                curDis += Vector3.Distance(lastpos, pos);   // 之前点到当前点的距离
                key = curDis / this.MaxDistance; // 当前距离 换算(跟总距离比)成权重key
            }
            this.m_KeyFrame.Add(key);
        }
    }

    /// <summary>
    /// 以贝塞尔曲线控制点, 栓出路线(List<Vector3>)
    /// </summary>
    public void BezierSetPoint(Vector3[] posList)
    {
        this.MaxDistance = 0;
        this.m_KeyFrame.Clear();
        if (m_ControlPoint.Length != POINT_NUM)
        {
            m_ControlPoint = new Vector3[POINT_NUM];
        }

        int cLen = POINT_NUM - 1;
        // Same sampling as Bezier2SetPoint, but through the general Bezier over all of posList.
        for (int t = 0; t < cLen; ++t)
        {
            m_ControlPoint[t] = Bezier(posList, (float)t / (float)cLen);
        }
        // 保存最后一个点(终点)
        m_ControlPoint[cLen] = Bezier(posList, 1f);

        if (this.m_ControlPoint.Length == 0)
        {
            return;
        }
        int mlen = this.m_ControlPoint.Length;
        for (int i = 1; i < mlen; i++)
        {
            Vector3 lastpos = this.m_ControlPoint[i - 1];
            Vector3 pos = this.m_ControlPoint[i];
            this.MaxDistance += Vector3.Distance(lastpos, pos);
        }
        float curDis = 0f;
        for (int j = 0; j < mlen; j++)
        {
            float key = 0.0f;
            if (j != 0)
            {
                Vector3 lastpos = this.m_ControlPoint[j - 1];
                Vector3 pos = this.m_ControlPoint[j];
                curDis += Vector3.Distance(lastpos, pos);   // 之前点到当前点的距离
                key = curDis / this.MaxDistance; // 当前距离 换算(跟总距离比)成权重key
            }
            this.m_KeyFrame.Add(key);
        }
    }

    /// <summary>
    /// 贝塞尔曲线， 三次
    /// </summary>
    /// <param name="p0"> 起点 </param>
    /// <param name="p1"> 控制点1 </param>
    /// <param name="p2"> 控制点2 </param>
    /// <param name="p3"> 终点 </param>
    /// <param name="t"> 0~1的参数(百分比) </param>
    /// <returns></returns>
    public static Vector3 Bezier3(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
    {
        // Cubic Bernstein form with u = 1 - t. The weights (1-t)^3, 3t(1-t)^2, 3t^2(1-t) and t^3
        // sum to 1, so t = 0 gives p0 and t = 1 gives p3.
        float tt = t * t;
        float ttt = t * tt;
        float u = 1.0f - t;
        float uu = u * u;
        float uuu = u * uu;
        return p0 * uuu + p1 * (3 * t * uu) + p2 * (3 * tt * u) + p3 * ttt;
    }

    /// <summary>
    /// 三阶贝塞尔曲线求 当前点切线角度
    /// </summary>
    /// <param name="p0"></param>
    /// <param name="p1"></param>
    /// <param name="p2"></param>
    /// <param name="p3"></param>
    /// <param name="t"></param>
    /// <returns></returns>
    public static Vector3 GetBezier3TangentAngle(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
    {
        // Returns the derivative of Bezier3 at t, a direction vector that is not normalised and
        // not an angle; at t = 0 it equals 3(p1 - p0).
        return -3 * p0 * (1 - t) * (1 - t) + (1 - t) * 3 * p1 * (1 - 3 * t) + 3 * p2 * t * (2 - 3 * t) + 3 * p3 * t * t;
    }

    /// <summary>
    /// 设置当前路径,进行贝塞尔曲线点的转换(长度)实现
    /// </summary>
    /// <param name="points">路径的点列表</param>
    public void SetPoint(List<ControlPoint> points)
    {
        this.MaxDistance = 0;
        this.m_KeyFrame.Clear();

        // idx is the last written slot; the first path point is stored before the loop, so each
        // segment writes only its interior and its end.
        int idx = 0;
        int posLen = POINT_NUM - 1;
        m_ControlPoint = new Vector3[points.Count * posLen];
        m_ControlPoint[idx] = points[0].Pos;

        for (int j = 0; j < points.Count - 1; j++)
        {
            // A segment is sampled as a cubic only when either handle is judged different from its
            // point; otherwise only the end point is written, and that segment is straight.
            if (!points[j].NextCP.Equals(points[j].Pos) || !points[j + 1].PreCP.Equals(points[j + 1].Pos))
            {
                // Writes 58 interior samples at i/59 before the end point, so a curved segment
                // takes 59 slots; a straight segment takes one slot.
                for (int i = 1; i < posLen; ++i)
                {
                    // 通过Bezier函数返回POINT_NUM个控制点
                    m_ControlPoint[++idx] = Bezier3(points[j].Pos, points[j].NextCP, points[j + 1].PreCP, points[j + 1].Pos, (float)i / posLen);
                }
            }
            // 保存最后一个点
            m_ControlPoint[++idx] = points[j + 1].Pos;
        }
        System.Array.Resize(ref m_ControlPoint, idx + 1);
        
        if (m_ControlPoint.Length == 0)
        {
            return;
        }
        int plen = m_ControlPoint.Length;
        for (int i = 1; i < plen; i++)
        {
            Vector3 lastpos = m_ControlPoint[i - 1];
            Vector3 pos = m_ControlPoint[i];
            this.MaxDistance += Vector3.Distance(lastpos, pos);
        }
        float curDis = 0f;
        for (int i = 0; i < plen; i++)
        {
            float key = 0.0f;
            if (i != 0) // 不是首点
            {
                Vector3 lastpos = this.m_ControlPoint[i - 1];
                Vector3 pos = this.m_ControlPoint[i];
                curDis += Vector3.Distance(lastpos, pos); // 之前点到当前点的距离
                key = curDis / this.MaxDistance; // 当前距离 换算(跟总距离比)成权重key
            }
            this.m_KeyFrame.Add(key);
        }
    }

    Vector3 GetLinearPoint(float t)
    {
        // GetCtrlKey turns t into the fraction between the two bracketing samples, so the lerp
        // below goes by distance, not by curve parameter.
        this.GetCtrlKey(ref t, this.mKey);
        Vector3 v1 = this.m_ControlPoint[this.mKey[1]];
        Vector3 v2 = this.m_ControlPoint[this.mKey[2]];
        Vector3 truev3 = v1 + (v2 - v1) * t;  // 插值
        return truev3;
    }
    /// <summary>
    /// 根据t值获取当前路线点
    /// </summary>
    /// <param name="t">t[0-1]的约定进度</param>
    /// <returns>返回当前 t出的路线点</returns>
    public Vector3 GetPosition(float t)
    {
        if (this.m_ControlPoint.Length == 0)
            return new Vector3(0, 0, 0);

        // Wraps progress into 0–1 by keeping the fractional part: -0.25 and -1.25 both give 0.75
        // and 1.25 gives 0.25, while 2 gives 0 and exactly 1 stays 1.
        if (t < 0)
            t = 1 + (t - (int)t);
        else if (t > 1)
            t -= (int)t;

        int mlen = this.m_ControlPoint.Length;
        // With three or more samples the position comes from the arc-length keys; two samples are
        // lerped directly by t, and a single sample is returned as it is.
        if (3 <= mlen)  // 换成 3阶贝塞尔  各个控制点之间(共59个点)用线性插值算
        {
            return GetLinearPoint(t);
        }
        if (mlen == 2)
        {
            Vector3 v1 = this.m_ControlPoint[0];
            Vector3 v2 = this.m_ControlPoint[1];
            // 如果是由两个控制点生成的曲线直接使用线性插值求解
            return v1 + (v2 - v1) * t;
        }
        return this.m_ControlPoint[0];
    }

    /// <summary>
    /// 生成贝塞尔曲线
    /// </summary>
    /// <param name="pN">路径点，多点,不指定个数，通过数组传送</param>
    /// <param name="t">t(0~1)位置比</param>
    /// <returns>返回当前t内对应的位置点坐标</returns>
    public static Vector3 Bezier(Vector3[] pN, float t)
    {
        Vector3 finalPos = Vector3.zero;

        int ptsLen = pN.Length;
        switch (ptsLen)
        {
            case 2:
                // 如果是由两个控制点生成的曲线直接使用线性插值求解
                finalPos = (1 - t) * pN[0] + t * pN[1];
                break;
            case 3:
                // 如果是由三个控制点生成的曲线直接使用二次贝塞尔曲线求解
                finalPos = Bezier2(pN[0], pN[1], pN[2], t);
                break;
            default:
                // The general case is a sum of Bernstein terms with coef carried as the binomial
                // C(n-1, i); one point returns that point, and an empty array returns
                // Vector3.zero.
                float coef = 1f; // 二项式系数
                for (int i = 0; i < ptsLen; ++i)
                {
                    float tplus = Mathf.Pow(1 - t, ptsLen - i - 1);
                    float ti = Mathf.Pow(t, i);
                    finalPos += pN[i] * coef * tplus * ti;
                    // Steps C(n-1, i) to C(n-1, i+1) without factorials; for four points coef runs
                    // 1, 3, 3, 1.
                    coef = coef * (ptsLen - 1 - i) / (i + 1);
                }
                break;
        }
        return finalPos;
    }

    /// <summary>
    ///  贝塞尔技能初始化接口(xp)
    /// </summary>
    public static Vector3 HandleBezier(Vector3 Start, List<Vector3> Controls, Vector3 End, float t)
    {
        int len = Controls.Count;
        // Allocates a new array on each call, with Start first, the controls in order and End
        // last; with no controls the result is a straight line.
        Vector3[] pts = new Vector3[len+2];
        pts[0] = Start;
        for (int i = 0; i < len; ++i)
        {
            pts[i + 1] = Controls[i];
        }
        pts[len + 1] = End;
        return Bezier(pts, t);
    }

}
