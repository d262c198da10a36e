using UnityEngine;
/// <summary>
/// Scale up down animation done.
/// </summary>
public class ScaleUpDownAnimationDone : MonoBehaviour {
	
	public float intensity = 0.5F;
	private float  scale;
	private float offset = -1.0F;
	// Use this for initialization
	void Start () {
		scale = transform.localScale.y;
	}

	// Update is called once per frame
	void Update () {
		// Scale moves at intensity units per second; at 0.5 it goes from 1.1 down to 0.8 in about
		// 0.6 s, then reverses.
		scale = scale + offset * intensity * Time.deltaTime;
		if (scale > 1.1f)
        {
            scale = 1.1f; offset = -1;
        }
		else if(scale < 0.8f)
        {
            scale = 0.8f; offset = 1;
        }
		// X and Y both take the scale, so any starting X scale is replaced on the first frame.
		transform.localScale = new Vector3(scale, scale,transform.localScale.z);
	}
}
