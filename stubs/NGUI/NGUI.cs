// A small working replacement for the NGUI interface kit (not NGUI itself), written from the game's calls:
// widgets, labels, sprites, sliders, panels, the grid, the click listener, NGUITools and TweenScale.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public VoidDelegate onClick;

	void OnClick() { if (onClick != null) onClick(gameObject); }

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		return listener != null ? listener : go.AddComponent<UIEventListener>();
	}
}

public class UIWidget : MonoBehaviour
{
	public int width = 100, height = 100;
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISlider : UIWidget
{
	public float value = 1;
	// What the editor wires to the slider's change.
	public Action onChange;
}

public class UIPanel : MonoBehaviour
{
	// x and y are the clip region's centre, z and w its size.
	public Vector4 baseClipRegion = new Vector4(0, 0, Screen.width, Screen.height);
}

public class UIGrid : MonoBehaviour
{
	public enum Sorting { None, ByNumber }
	public Sorting sorting;
	public float cellHeight = 60;

	// Puts the children in the order of the number in their names and lays them out downwards.
	public void Reposition()
	{
		if (sorting == Sorting.ByNumber) transform.children.Sort((a, b) => int.Parse(a.name).CompareTo(int.Parse(b.name)));
		for (int i = 0; i < transform.children.Count; i++) transform.children[i].localPosition = new Vector3(0, -i * cellHeight, 0);
	}
}

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)UnityEngine.Object.Instantiate(prefab);
		go.transform.parent = parent.transform;
		return go;
	}

	// Both ends are included.
	public static int RandomRange(int min, int max) { return UnityEngine.Random.Range(min, max + 1); }
}

// Pulses its object's scale between 1 and 1.1 while it is enabled.
public class TweenScale : MonoBehaviour
{
	public float duration = 1;
	float factor;

	void Update()
	{
		factor = (factor + Time.deltaTime / duration) % 2;
		transform.localScale = Vector3.one * (1 + 0.1f * (factor < 1 ? factor : 2 - factor));
	}

	public void ResetToBeginning() { factor = 0; }
}
