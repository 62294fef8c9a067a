using UnityEngine;

[System.Serializable]
public class RandomScale : MonoBehaviour
{
	public float minSize = 0.5f;
	public float maxSize = 1.5f;
	
	public void Start ()
	{
		// Scales the object uniformly by a random factor between minSize and maxSize.
		transform.localScale = (minSize + Random.value * (maxSize - minSize)) * Vector3.one;
	}

}
