/*
 * Cycles a GUIText's material color through colors, blending from each entry into the next over
 * changeInterval seconds, timed from the moment it is enabled.
 */
using UnityEngine;

[System.Serializable]
public class TextColorAnimator : MonoBehaviour
{
	public Color[] colors;
	public float changeInterval = 0.33f;
	private float startTime;
	
	//debug:
	public float[] debug;

	public void OnEnable()
	{
		debug = new float[4];
		startTime = Time.time;
	}
	
	public void Update () {
		if (colors != null && colors.Length > 1) {
			
			var dist = Time.time - startTime;
			int index = Mathf.FloorToInt(dist/changeInterval);
			var remainder = dist - index * changeInterval;
			var percentage = remainder/changeInterval;
			
			debug[0] = remainder;
			debug[1] = dist;
			debug[2] = index * changeInterval;
			
			// Wrapping by Length-1 keeps index+1 in range: with 3 colors, step 5 gives index 1 and
			// a blend from colors[1] to colors[2], after which the cycle jumps back to colors[0].
			index = index % (colors.Length - 1);
				
			guiText.material.color = Color.Lerp (colors[index], colors[index +1], percentage);
		}
	}


}
