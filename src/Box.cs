using UnityEngine;

public class Box : MonoBehaviour {
	/// <summary>
	/// This constructor does no setup; Unity creates the component itself.
	/// </summary>
	public Box () {
		
	}
	
	void OnCollisionEnter2D(Collision2D colObj)
	{
		if (colObj.gameObject.tag == "Bullet") {

		}
	}
}
