using System;
using System.Drawing;

namespace ElreNor
{
    /// <summary>
    /// Static helpers treating PointF as a 2D vector. Each returns a new PointF and never changes
    /// its arguments. ccpNormalize divides by the length, so (3, 4) has length 5 and becomes (0.6,
    /// 0.8), while a zero vector gives NaN components instead of throwing. Compare ccpLengthSQ
    /// values when only ordering matters, to skip the square root.
    /// </summary>
    public class VectorMatch
    {
        /// <summary>
        /// 获得两个向量的和
        /// </summary>
        /// <param name="v1">向量1</param>
        /// <param name="v2">向量2</param>
        /// <returns></returns>
        public static PointF ccpAdd(PointF v1, PointF v2)
        { return new PointF(v1.X + v2.X, v1.Y + v2.Y); }

        /// <summary>
        /// 获得两个向量的差
        /// </summary>
        /// <param name="v1">向量1</param>
        /// <param name="v2">向量2</param>
        /// <returns></returns>
        public static PointF ccpSub(PointF v1, PointF v2)
        { return new PointF(v1.X - v2.X, v1.Y - v2.Y); }

        /// <summary>
        /// 获得向量的倍数
        /// </summary>
        /// <param name="v">向量</param>
        /// <param name="s">倍数</param>
        /// <returns></returns>
        public static PointF ccpMult(PointF v, float s)
        { return new PointF(v.X * s, v.Y * s); }

        /// <summary>
        /// 获得两个向量的点积
        /// </summary>
        /// <param name="v1">向量1</param>
        /// <param name="v2">向量2</param>
        /// <returns></returns>
        public static float ccpDot(PointF v1, PointF v2)
        { return v1.X * v2.X + v1.Y * v2.Y; }

        /// <summary>
        /// 获得向量长度的平方
        /// </summary>
        /// <param name="v">向量</param>
        /// <returns>v点积v</returns>
        public static float ccpLengthSQ(PointF v)
        { return ccpDot(v, v); }

        /// <summary>
        /// 获取向量的长度
        /// </summary>
        /// <param name="v">向量</param>
        /// <returns></returns>
        public static float ccpLength(PointF v)
        { return (float)Math.Sqrt(ccpLengthSQ(v)); }

        /// <summary>
        /// 获得向量的归一
        /// </summary>
        /// <param name="v">向量</param>
        /// <returns>归一后的向量</returns>
        public static PointF ccpNormalize(PointF v)
        { return ccpMult(v, 1.0f / ccpLength(v)); }
    }
}
