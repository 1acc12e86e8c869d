using UnityEngine;

/// <summary>
/// Screen helpers: lengths are given in design pixels (100 a world unit on a 1024x768 screen).
/// </summary>
public class Utils {

	public static float getX(float x)
	{
		return x * Screen.width / 1024f;
	}

	public static float getY(float y)
	{
		return y * Screen.height / 768f;
	}

	/// <summary>
	/// Pulses the scale out to (x, y, z) and back for as long as the object lives, each way taking time.
	/// </summary>
	public static void ZoomInOutModifier(GameObject obj, float time, float x, float y, float z)
	{
		iTween.ScaleTo(obj, iTween.Hash("x", x, "y", y, "z", z, "time", time, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}
}
