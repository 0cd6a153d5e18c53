using Microsoft.Xna.Framework;

namespace Shared.Utils
{
    /// <summary>
    /// A curve given by points, shown and edited between MinX..MaxX and MinY..MaxY.
    /// </summary>
    public interface IPointsCurve
    {
        int NumPoints { get; }

        float MinX { get; set; }
        float MaxX { get; set; }
        float MinY { get; set; }
        float MaxY { get; set; }

        Vector2 GetPoint(int index);

        void AddPoint(Vector2 point);

        void RemovePoint(int index);

        void ModifyPoint(int index, Vector2 point);

        float GetValue(float x);
    }
}
