/*
 * Scales a widget for the screen's aspect ratio. Then, once, it places the widget as item
 * itemNumber of lineCount evenly spaced items across its parent panel's clip width.
 */
using UnityEngine;

public class widgetAdapt : MonoBehaviour {
	private int screenHeight=480;
	private int screenWidth=800;
	private UIWidget parentWidget;
	private UIWidget currentWidget;
	private UISprite currentSprite;
	private UIPanel myParentPanel;
	public int itemNumber=0;
	public int lineCount=0;
	private bool onceUpdate=false;

	void Awake ()
	{
		// This is the screen width at a 480-pixel height. A 1280x720 screen gives 853, so sizes
		// grow by 853/800 in integer math.
		int screenWidthNow=Screen.width*screenHeight/Screen.height;
		currentWidget=GetComponent<UIWidget>();
		currentSprite=GetComponent<UISprite>();
		if(currentWidget!=null)
		{
			currentWidget.height=currentWidget.height*screenWidthNow/screenWidth;
			currentWidget.width=currentWidget.width*screenWidthNow/screenWidth;
		}

		myParentPanel=transform.parent.parent.parent.GetComponent<UIPanel>();
		parentWidget=transform.parent.GetComponent<UIWidget>();
	}

	// Update is called once per frame
	void Update () {
	}

	void LateUpdate()
	{
		if(!onceUpdate)
		{
			parentWidget.width=(int)myParentPanel.baseClipRegion.z;
			// Equal gaps surround the items. With a width of 600, three items 100 wide and
			// itemNumber 1, the gap is 75 and the centre lands at -175.
			float pos=-parentWidget.width/2+itemNumber*(parentWidget.width-lineCount*currentWidget.width)/(lineCount+1)+(itemNumber-1+0.5f)*currentWidget.width;
			transform.localPosition=new Vector3(pos,0,0);
			onceUpdate=true;
		}
	}
}
