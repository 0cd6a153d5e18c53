using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Shared.Utils
{
    /// <summary>
    /// Points kept in X order, joined by straight lines. Before the first point and after the last
    /// the curve stays at that point's value; with no points it is MinY.
    /// </summary>
    public class LinearCurve : IPointsCurve
    {
        public List<Vector2> Points { get; set; }

        public float MinX { get; set; }
        public float MaxX { get; set; }
        public float MinY { get; set; }
        public float MaxY { get; set; }

        public int NumPoints
        {
            get { return Points.Count; }
        }

        public LinearCurve()
            : this(0, 1, 0, 1)
        {
        }

        public LinearCurve(float minX, float maxX, float minY, float maxY)
        {
            Points = new List<Vector2>();
            MinX = minX;
            MaxX = maxX;
            MinY = minY;
            MaxY = maxY;
        }

        public Vector2 GetPoint(int index)
        {
            return Points[index];
        }

        /// <summary>
        /// The point goes after every point whose X is not greater than its own.
        /// </summary>
        public void AddPoint(Vector2 point)
        {
            int index = 0;
            while (index < Points.Count && Points[index].X <= point.X)
                index++;

            Points.Insert(index, point);
        }

        public void RemovePoint(int index)
        {
            Points.RemoveAt(index);
        }

        /// <summary>
        /// The point keeps its index, so a list showing row i as point i stays valid.
        /// </summary>
        public void ModifyPoint(int index, Vector2 point)
        {
            Points[index] = point;
        }

        public float GetValue(float x)
        {
            if (Points.Count == 0)
                return MinY;

            if (x <= Points[0].X)
                return Points[0].Y;

            for (int i = 1; i < Points.Count; i++)
            {
                Vector2 start = Points[i - 1];
                Vector2 end = Points[i];
                if (x <= end.X)
                {
                    if (end.X <= start.X)
                        return end.Y;

                    return start.Y + (x - start.X) / (end.X - start.X) * (end.Y - start.Y);
                }
            }

            return Points[Points.Count - 1].Y;
        }
    }
}
