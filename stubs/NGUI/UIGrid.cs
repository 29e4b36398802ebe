// Stand-in for NGUI's UIGrid (the UI kit is not available here): Reposition orders the active
// children (with onCustomSort when set, else as they are) and places them one cell apart.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
	public Comparison<Transform> onCustomSort;

	public void Reposition()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
			if (transform.GetChild(i).gameObject.activeSelf)
				list.Add(transform.GetChild(i));
		if (onCustomSort != null)
			list = list.OrderBy(t => t, Comparer<Transform>.Create(onCustomSort)).ToList();
		for (int i = 0; i < list.Count; i++)
		{
			list[i].localPosition = new Vector3(i * cellWidth, 0f, list[i].localPosition.z);
		}
	}
}
