// Stand-in for Unity's Rect and RectOffset (UnityEngine): plain rectangle and padding values.
namespace UnityEngine
{
    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

        public float xMin { get { return x; } }
        public float yMin { get { return y; } }
        public float xMax { get { return x + width; } }
        public float yMax { get { return y + height; } }
    }

    [System.Serializable]
    public class RectOffset
    {
        public int left, right, top, bottom;
    }
}
