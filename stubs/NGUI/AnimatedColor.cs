// Replacement for the NGUI UI kit: the animatable color holder, written from the game's calls.
using UnityEngine;

/// <summary>
/// Holds a color an animation can drive; the game only declares a field of this type.
/// </summary>
public class AnimatedColor : MonoBehaviour
{
	public Color color = Color.white;
}
