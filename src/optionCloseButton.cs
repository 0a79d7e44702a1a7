using UnityEngine;

/// <summary>
/// This has no behaviour of its own, because Start and Update are empty.
/// </summary>
public class optionCloseButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
