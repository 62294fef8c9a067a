/*
 * At start, creates number copies of prefab at this object's position and parents each one to this
 * transform.
 */
using UnityEngine;

[System.Serializable]
public class PrefabSpawner : MonoBehaviour
{
	public Transform prefab;
	public int number = 10;
	
	public void Start ()
	{
		for (var i=0; i<number; i++) {
			var instance = Instantiate (prefab, transform.position, Quaternion.identity) as Transform;
			instance.transform.parent = transform;
		}
	}

}
