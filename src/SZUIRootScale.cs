/*
 * Fits the UIRoot once in Awake, in the editor too. If the target aspect is wider than the screen,
 * manualHeight is width divided by screen ratio, floored to tens (1280 on 4:3 gives 960);
 * otherwise it is aspectRatioHeight.
 */
using UnityEngine;

[RequireComponent(typeof(UIRoot))]
[ExecuteInEditMode]
public class SZUIRootScale : MonoBehaviour {
	
	public int aspectRatioHeight;
	public int aspectRatioWidth;
	
	private UIRoot root;
	
	void Awake()
	{
		root = NGUITools.FindInParents<UIRoot>(gameObject);
		
		float ratio = (float)aspectRatioWidth / (float)aspectRatioHeight;
		float curRatio = (float)Screen.width / (float)Screen.height;
		
		if (ratio > curRatio) {
			int height = Mathf.FloorToInt(aspectRatioWidth / curRatio);
			root.manualHeight = (height / 10)*10 ;
		} 
		else {
			root.manualHeight = aspectRatioHeight;
		}
		
	}
}
