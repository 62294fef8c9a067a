using UnityEngine;

[System.Serializable]
public class ShrinkOvertime : MonoBehaviour {
	public GameObject target;
	public float factor = 1;
	public float threshold = 0.1f;
    public float timeOut = 1;
    public void Awake(){
        Invoke("ShrinkNow",timeOut);
    }
    /// <summary>
    /// Each tick shrinks every axis by factor, down to zero; once the squared scale drops below
    /// threshold, each axis grows by 2 and shrinking repeats.
    /// </summary>
    public void ShrinkNow(){
        float set;

        set = Mathf.Max(0, target.transform.localScale.x - factor);
        Vector3 newscale = target.transform.localScale;
        newscale.x = set;
        target.transform.localScale = newscale;

        set = Mathf.Max(0, target.transform.localScale.y - factor);
        newscale = target.transform.localScale;
        newscale.y = set;
        target.transform.localScale = newscale;

        set = Mathf.Max(0, target.transform.localScale.z - factor);
        newscale = target.transform.localScale;
        newscale.z = set;
        target.transform.localScale = newscale;
        if (target.transform.localScale.sqrMagnitude < threshold)
            target.transform.localScale += new Vector3(2,2,2);
        Invoke("ShrinkNow",timeOut);
    }
}
