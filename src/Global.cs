/*
 * Lazily created shared singleton that hands the next scene's name to Loading.
 */
using UnityEngine;

public class Global{
	
	public string loadName;
	
	private static Global instance;
	
	public static Global GetInstance()
	{
		if (instance == null)
		{
			instance = new Global();
		}
		return instance;
	}
	
	
}
