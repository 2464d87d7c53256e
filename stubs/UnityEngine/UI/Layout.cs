// Stand-in for Unity's UI masks and layout groups (UnityEngine.UI): Mask, HorizontalLayoutGroup, GridLayoutGroup — settings only, nothing laid out.
namespace UnityEngine.UI
{
    /// <summary>
    /// An empty body: unlike Unity's Mask, which clips its children to its own graphic and has a
    /// showMaskGraphic setting, this stub masks nothing.
    /// </summary>
    [RequireComponent(typeof(RectTransform))]
    public class Mask : UIBehaviour { }

    [RequireComponent(typeof(RectTransform))]
    public abstract class LayoutGroup : UIBehaviour
    {
        [SerializeField] RectOffset m_Padding = new RectOffset();

        /// <summary>
        /// The setter only stores the value; Unity's layout groups also mark the layout dirty when
        /// padding or spacing changes, and this stub does neither.
        /// </summary>
        public RectOffset padding { get { return m_Padding; } set { m_Padding = value; } }
    }

    public class HorizontalLayoutGroup : LayoutGroup
    {
        [SerializeField] float m_Spacing;

        public float spacing { get { return m_Spacing; } set { m_Spacing = value; } }
    }

    public class GridLayoutGroup : LayoutGroup
    {
        [SerializeField] Vector2 m_CellSize = new Vector2(100f, 100f);
        [SerializeField] Vector2 m_Spacing;

        public Vector2 cellSize { get { return m_CellSize; } set { m_CellSize = value; } }
        public Vector2 spacing { get { return m_Spacing; } set { m_Spacing = value; } }
    }
}
