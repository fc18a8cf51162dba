// Stand-in for a haptics SDK's TouchSense (a device, not that SDK): playing an effect prints it.
using UnityEngine;

public class TouchSense
{
	public static TouchSense instance = new TouchSense();

	public void playBuiltinEffect(int effectId)
	{
		Debug.Log("TouchSense: playBuiltinEffect(" + effectId + ")");
	}
}
