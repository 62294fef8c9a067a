/*
 * At start, offsets the object a random distance along initpos and gives it a random starting
 * angle, then orbits it each frame about rotationAxis around its parent's position.
 */
using UnityEngine;

[System.Serializable]
public class RotateAboutParent : MonoBehaviour
{
	public float minSpeed = 360f;
	public float maxSpeed = 360f;
	public Vector3 rotationAxis = Vector3.up;
	public Vector3 initpos = Vector3.left;
	public float minDist = 0f;
	public float maxDist = 5f;
	private float startangle;
	private float speed;
	
	public void Start ()
	{
		var angle = Random.value * 360;
		var val = Random.value;
		
		var dist = minDist + val * (maxDist - minDist);
		transform.position = transform.position + dist * initpos;
		transform.Rotate(rotationAxis, angle);

		startangle = angle;
		// The same random value sets both distance and speed in opposite directions, so the
		// farthest object gets minSpeed and the nearest gets maxSpeed.
		speed = minSpeed + (1-val) * (maxSpeed - minSpeed);
	}
	
	public void Update ()
	{
		if (transform.parent) {
			
			// The random start angle is added only on the first frame and then zeroed, after which
			// the object turns speed degrees per second.
			transform.RotateAround(transform.parent.transform.position, rotationAxis, startangle + speed * Time.deltaTime);
			startangle = 0;
		}
	}

}
