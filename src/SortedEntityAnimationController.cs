using UnityEngine;

public class SortedEntityAnimationController : EntityAnimationController
{
	public string _sortingLayerName = "Default";
	public int _orderInLayer;

	public void UpdateLayerSorting()
	{
		Renderer objectRenderer = GetComponent<Renderer>();
		objectRenderer.sortingLayerName = _sortingLayerName;
		objectRenderer.sortingOrder = _orderInLayer;
	}
}
