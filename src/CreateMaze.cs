/*
 * At start, fills a grid of size.x by size.y by size.z cells with prefab copies, one per cell,
 * each shifted by a random offset and parented to this object.
 */
using UnityEngine;

[System.Serializable]
public class CreateMaze : MonoBehaviour {
    public Vector3 size;
    public Vector3 rand;
    public Transform prefab;
    // Use this for initialization
    public void Start () {
        // Non-integer sizes round up: a size.z of 2.5 gives z = 0, 1 and 2.
        for (int z = 0; z < size.z; z++ ){
            for (int y = 0; y < size.y; y++ ){
                for (int x = 0; x < size.x; x++ ){
                    Vector3 mRand = new Vector3(Random.value*rand.x,Random.value*rand.y,Random.value*rand.z);
                    // Subtracting half the size centres the grid on the world origin: with size
                    // (4,1,4), x and z run from -2 to 1 before the random offset.
                    Transform child = (Transform)Instantiate(prefab, new Vector3(x,y,z) + mRand - 0.5f*size, Quaternion.identity);
                    child.transform.parent = transform;
                }
            }
        }
    }
}
