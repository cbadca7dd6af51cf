/*
 * Invisible UI Graphic that catches raycasts yet builds no mesh to draw.
 */
using UnityEngine;
using UnityEngine.UI;

public class RaycastTarget : Graphic
{
	public override void SetMaterialDirty() { }
	public override void SetVerticesDirty() { }

	protected override void OnPopulateMesh(VertexHelper vh)
	{
		vh.Clear();
	}
}
