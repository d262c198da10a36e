using UnityEngine;

public class WoodenBoxScript : MonoBehaviour {
	/// <summary>
	/// This constructor does no setup; Unity creates the component itself.
	/// </summary>
	public WoodenBoxScript () {
		
	}
	
	/// <summary>
	/// A bullet breaking the glass of the box; like the mirror's, it has nothing to animate here.
	/// </summary>
	public void playAnimation(){
	}

	void OnCollisionEnter2D(Collision2D colObj)
	{
		if (colObj.gameObject.tag == "Bullet") {

		}
	}
}
