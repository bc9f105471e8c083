using UnityEngine;

/// <summary>
/// Holds the select screen's transition flag that ChangeSceneSelectToFirst reads, as BtnStart
/// holds its own.
/// </summary>
public class SelectScene : MonoBehaviour
{
	public static bool ChangeScene=false;
}
