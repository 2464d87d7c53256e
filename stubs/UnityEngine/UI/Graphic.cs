// Stand-in for Unity's UI graphics (UnityEngine.UI): UIBehaviour, Graphic, MaskableGraphic, Text, Image, VertexHelper — state only, nothing drawn.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void OnDisable() { }

        public virtual bool IsActive() { return isActiveAndEnabled; }
    }

    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] bool m_RaycastTarget = true;

        public virtual Color color { get { return m_Color; } set { if (m_Color == value) return; m_Color = value; SetVerticesDirty(); } }
        public virtual bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }
        public RectTransform rectTransform { get { return transform as RectTransform; } }

        // Nothing is drawn: marking dirty has no effect here.
        public virtual void SetVerticesDirty() { }
        /// <summary>
        /// This is empty, like SetVerticesDirty. Unity marks the graphic so its material is rebuilt
        /// with the canvas.
        /// </summary>
        public virtual void SetMaterialDirty() { }

        // Fills the mesh of the graphic (a quad over its rect).
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            Rect r = rectTransform.rect;
            vh.Clear();
            vh.AddVert(new Vector3(r.xMin, r.yMin), color, new Vector2(0f, 0f));
            vh.AddVert(new Vector3(r.xMin, r.yMax), color, new Vector2(0f, 1f));
            vh.AddVert(new Vector3(r.xMax, r.yMax), color, new Vector2(1f, 1f));
            vh.AddVert(new Vector3(r.xMax, r.yMin), color, new Vector2(1f, 0f));
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }
    }

    /// <summary>
    /// This is empty here. Unity's MaskableGraphic adds masking and clipping support, such as
    /// maskable and onCullStateChanged, which this stub lacks.
    /// </summary>
    public abstract class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        [SerializeField] string m_Text = "";
        [SerializeField] int m_FontSize = 14;
        [SerializeField] Font m_Font;

        public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
        public int fontSize { get { return m_FontSize; } set { m_FontSize = value; } }
        public Font font { get { return m_Font; } set { m_Font = value; } }

        // Width of the text on one line: about half the font size per character.
        public virtual float preferredWidth { get { return m_Text.Length * m_FontSize * 0.5f; } }
    }

    public class Image : MaskableGraphic
    {
        [SerializeField] Sprite m_Sprite;
        [SerializeField] float m_FillAmount = 1f;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
    }

    // The vertices and triangles a graphic fills.
    public class VertexHelper
    {
        readonly List<Vector3> m_Positions = new List<Vector3>();
        readonly List<Color> m_Colors = new List<Color>();
        readonly List<Vector2> m_Uvs = new List<Vector2>();
        readonly List<int> m_Indices = new List<int>();

        public int currentVertCount { get { return m_Positions.Count; } }
        public int currentIndexCount { get { return m_Indices.Count; } }

        public void Clear()
        {
            m_Positions.Clear();
            m_Colors.Clear();
            m_Uvs.Clear();
            m_Indices.Clear();
        }

        public void AddVert(Vector3 position, Color color, Vector2 uv0)
        {
            m_Positions.Add(position);
            m_Colors.Add(color);
            m_Uvs.Add(uv0);
        }

        public void AddTriangle(int idx0, int idx1, int idx2)
        {
            m_Indices.Add(idx0);
            m_Indices.Add(idx1);
            m_Indices.Add(idx2);
        }
    }
}
