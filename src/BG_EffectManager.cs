/*
 * Spawns effectCount copies of the squareEffect prefab as children of UI_root once at Start and
 * keeps them in effectObj; with the default 20, twenty particles are created.
 */
using UnityEngine;
using System.Collections.Generic;

public class BG_EffectManager : MonoBehaviour {
    public GameObject squareEffect;
    public GameObject UI_root;
    
    public List<GameObject> effectObj = new List<GameObject>();
    public int effectCount = 20;
	// Use this for initialization
	void Start () {
        IniEffect();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void IniEffect()
    {
        for(int i = 0; i < effectCount; ++i)
        {
            effectObj.Add(NGUITools.AddChild(UI_root, squareEffect));            
        }
    }
}
