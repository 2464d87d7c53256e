using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds an empty mesh, so nothing is drawn, yet it still takes part in UI raycasts.
/// </summary>
public class RaycastTarget : Graphic
{
	public override void SetMaterialDirty()
	{
		// Intentionally do nothing.
	}

	public override void SetVerticesDirty()
	{
		// Intentionally do nothing.
	}

	protected override void OnPopulateMesh(VertexHelper vh)
	{
		// Clear the vertex draw helper so nothing gets added (and no triangles cost!)
		vh.Clear();
	}
}
