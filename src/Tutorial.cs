/*
 * Runs a click-through tutorial slideshow. Each frame OnClick hit-tests the mouse on the NGUI
 * layer: a press on a collider with a TweenScale plays its scale and color tweens forward, and a
 * release reverses them. A release on Turorial_img fades tutorialTexture out, swaps in the t_Img
 * image picked by the current texture's name, and fades it back in before clickImg shows again.
 * The last name loads SelectScene.
 */
using UnityEngine;
using System.Collections.Generic;

public class Tutorial : MonoBehaviour {

	TweenScale tScale;
	TweenColor tColor;
	
	public GameObject tutorialBk;
	public static string btnName;
	public UITexture tutorialTexture;
	public Texture2D[] t_Img;
	
	
	public GameObject clickImg;
	bool isTouch;
	/// <summary>
	/// Set from the texture swap until ChangeAlphaAdd finishes; while it is set, BtnList and
	/// ChangeMainTexture start no transition.
	/// </summary>
	bool checkName;
	static Dictionary<string, int> bz;
	
	// Use this for initialization
	void Start () {
		isTouch = false;
		// Renames the current main texture so the first ChangeMainTexture branch matches it.
		tutorialTexture.mainTexture.name = "tutorial_01";
	}
	// Update is called once per frame
	void Update () {
		OnClick();
	}

	public void OnClick()
	{
		if (Input.GetMouseButtonDown(0) == true)
		{
			// A press while isTouch is still set only clears the flag, with no hit test.
			if(isTouch == false)
			{
				Vector3 touchpoint = Input.mousePosition;
				
		        touchpoint.z = -Camera.main.transform.position.z;

		        touchpoint = Camera.main.ScreenToWorldPoint(touchpoint);

		        touchpoint.z = 0;
				
				Collider2D hit = Physics2D.OverlapPoint((Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition)
				                            ,1<<LayerMask.NameToLayer("NGUI"));
				
				CheckBtn(hit);
			}
			else
			{
				isTouch = false;
			}
		}
		if(Input.GetMouseButtonUp(0)== true)
		{
			if(isTouch == true)
			{
				isTouch = false;
				// Reverses the tweens cached by the last CheckBtn that found them, whatever object
				// the release is over.
				tScale.PlayReverse();
				tColor.PlayReverse();
			}
			
			Vector3 touchpoint = Input.mousePosition;
					
	        touchpoint.z = -Camera.main.transform.position.z;

	        touchpoint = Camera.main.ScreenToWorldPoint(touchpoint);

	        touchpoint.z = 0;
					
			Collider2D hit = Physics2D.OverlapPoint((Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition)
			                            ,1<<LayerMask.NameToLayer("NGUI"));
			
			
			BtnList(hit);
			
			
		}
		
	}
	void CheckBtn(Collider2D hit)
	{
		
		if(hit != null)
		{
			// Colliders without a TweenScale are skipped, so isTouch stays false for them.
			if(hit.GetComponent<TweenScale>()!= null)
			{
				try
				{
					if(hit.gameObject.GetComponent<TweenScale>() != null)
					{
						tScale = hit.gameObject.GetComponent<TweenScale>();
					}
					if(hit.gameObject.GetComponent<TweenColor>() != null)
					{
						tColor = hit.gameObject.GetComponent<TweenColor>();
					}
						
					isTouch = true;
					
					// Forward play needs both cached tweens to be non-null, and either one may
					// still hold a previous button's tween.
					if(tScale != null && tColor != null)
					{	
						tScale.PlayForward();
						tColor.PlayForward();
					}
					
				}
				catch
				{
					
				}
			
			}
			else
				return;
		}
	}
	void BtnList(Collider2D hit){
		
		if(hit != null)
		{
			
				string currentName = hit.name;
				switch(currentName)
				{
				case "Turorial_img":
					// During a fade-in checkName is set, so clicks on Turorial_img do nothing
					// until ChangeAlphaAdd clears it.
					if(checkName == false)
					{
						clickImg.SetActive(false);
						ChangeImg();
					}
				
					break;
				
				}
		}
	}
	
	public void ChangeImg()
	{
		InvokeRepeating("ChangeAlpha", 0.0f, 0.1f);
	}
	
	public void ChangeAlpha(){
		tutorialTexture.alpha -= 0.05f;
		
		// Using <= stops the fade-out even if the 0.05 steps never land exactly on 0.1.
		if(tutorialTexture.alpha <= 0.1)
		{
			CancelInvoke("ChangeAlpha");
			ChangeMainTexture();
		}
	}
	
	public void ChangeMainTexture()
	{
		// The branches run in sequence, so after a swap the new texture's name could match a later
		// branch; setting checkName first stops a second advance in the same call. The next click
		// follows the branch for the swapped-in texture's name.
		if(tutorialTexture.mainTexture.name == "tutorial_01")
		{
			if(checkName == false)
			{
				checkName = true;
				tutorialTexture.mainTexture = t_Img[0];
				InvokeRepeating("ChangeAlphaAdd", 0.0f, 0.1f);
			}
		}
		if(tutorialTexture.mainTexture.name == "tutorial_02")
		{
			if(checkName == false)
			{
				checkName = true;
				tutorialTexture.mainTexture = t_Img[1];
				InvokeRepeating("ChangeAlphaAdd", 0.0f, 0.1f);
			}
		}
		if(tutorialTexture.mainTexture.name == "tutorial_03")
		{
			if(checkName == false)
			{
				checkName = true;
				tutorialTexture.mainTexture = t_Img[2];
				InvokeRepeating("ChangeAlphaAdd", 0.0f, 0.1f);
			}	
		}
		if(tutorialTexture.mainTexture.name == "tutorial_04")
		{
			if(checkName == false)
			{
				checkName = true;
				tutorialTexture.mainTexture = t_Img[3];
				InvokeRepeating("ChangeAlphaAdd", 0.0f, 0.1f);
			}	
		}
		if(tutorialTexture.mainTexture.name == "tutorial_05")
		{
			if(checkName == false)
			{
				checkName = true;
				tutorialTexture.mainTexture = t_Img[4];
				InvokeRepeating("ChangeAlphaAdd", 0.0f, 0.1f);
			}	
		}
		if(tutorialTexture.mainTexture.name == "tutorial_06")
		{
			if(checkName == false)
			{
				checkName = true;
				tutorialTexture.mainTexture = t_Img[6];
				InvokeRepeating("ChangeAlphaAdd", 0.0f, 0.1f);
			}	
		}
		if(tutorialTexture.mainTexture.name == "tutorial_08")
		{
			if(checkName == false)
			{
				checkName = true;
				tutorialTexture.mainTexture = t_Img[7];
				InvokeRepeating("ChangeAlphaAdd", 0.0f, 0.1f);
			}	
		}
		if(tutorialTexture.mainTexture.name == "tutorial_09")
		{
			if(checkName == false)
			{
				checkName = true;
				tutorialTexture.mainTexture = t_Img[8];
				InvokeRepeating("ChangeAlphaAdd", 0.0f, 0.1f);
			}
		}
		if(tutorialTexture.mainTexture.name == "tutorial_10")
		{
			if(checkName == false)
			{
				checkName = true;
				tutorialTexture.mainTexture = t_Img[9];
				InvokeRepeating("ChangeAlphaAdd", 0.0f, 0.1f);
			}	
		}
		if(tutorialTexture.mainTexture.name == "tutorial_11")
		{
			if(checkName == false)
			{
				checkName = true;
				tutorialTexture.mainTexture = t_Img[10];
				InvokeRepeating("ChangeAlphaAdd", 0.0f, 0.1f);
			}	
		}
		if(tutorialTexture.mainTexture.name == "tutorial_12")
		{
			if(checkName == false)
			{
				checkName = true;
				tutorialTexture.mainTexture = t_Img[11];
				InvokeRepeating("ChangeAlphaAdd", 0.0f, 0.1f);
			}	
		}
		if(tutorialTexture.mainTexture.name == "tutorial_13")
		{
			if(checkName == false)
			{
				checkName = true;
				// The last slide leaves the tutorial instead of swapping images; no fade-in runs,
				// so checkName stays set.
				Application.LoadLevel("SelectScene");
			}
		}
	}
	
	public void ChangeAlphaAdd(){
		tutorialTexture.alpha += 0.05f;
		
		
		// Only at exactly 1.0 does the fade-in stop, clickImg reappear and checkName clear.
		if(tutorialTexture.alpha == 1.0f)
		{
			clickImg.SetActive(true);
			CancelInvoke("ChangeAlphaAdd");
			checkName = false;
		}
	}
	public void TutorialImg()
	{
		tutorialTexture.alpha = 10;
		
		if(tutorialTexture!= null)
		{
			print("Good");
		}
		else
			print("bad");
	}
}
