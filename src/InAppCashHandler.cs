/*
 * Fills six price labels and six amount labels from the Constants cash arrays when the object
 * starts. Each offer method sends one product id to the InAppHandler object found by name.
 */
using UnityEngine;

public class InAppCashHandler : MonoBehaviour {

	public TextMesh item1Price;
	public TextMesh item2Price;
	public TextMesh item3Price;
	public TextMesh item4Price;
	public TextMesh item5Price;
	public TextMesh item6Price;
	
	double[] InAppCashItems;
	
	public TextMesh item1Description;
	public TextMesh item2Description;
	public TextMesh item3Description;
	public TextMesh item4Description;
	public TextMesh item5Description;
	public TextMesh item6Description;

	private InAppHandler inapp;
	
	int[] InAppCashItemsDescription;
	void Start () {
		// Requires an object named InAppHandler that carries an InAppHandler component.
		inapp = GameObject.Find("InAppHandler").GetComponent<InAppHandler>();
		InAppCashItems = Constants.InAppPriceForCash;
		// Both Constants arrays need at least six entries; a price shows as "$ " followed by the
		// value.
		item1Price.text= "$ "+ InAppCashItems[0].ToString();
		item2Price.text= "$ "+ InAppCashItems[1].ToString();
		item3Price.text= "$ "+ InAppCashItems[2].ToString();
		item4Price.text= "$ "+ InAppCashItems[3].ToString();
		item5Price.text= "$ "+ InAppCashItems[4].ToString();
		item6Price.text= "$ "+ InAppCashItems[5].ToString();
		
		
		InAppCashItemsDescription = Constants.InAppItemsForCash;
		
		// Amounts are shown as the number followed by " CASH".
		item1Description.text =  InAppCashItemsDescription[0].ToString() +" CASH"; 
		item2Description.text=  InAppCashItemsDescription[1].ToString() +" CASH"; 
		item3Description.text=  InAppCashItemsDescription[2].ToString() +" CASH"; 
		item4Description.text=  InAppCashItemsDescription[3].ToString() +" CASH"; 
		item5Description.text=  InAppCashItemsDescription[4].ToString() +" CASH"; 
		item6Description.text=  InAppCashItemsDescription[5].ToString() +" CASH"; 
	}

	void offerCash1Selected(){
		// Purchases are passed on by product id; what happens next is handled in InAppHandler.
		inapp.purchasItem("szs.250cash");
	}
	void offerCash2Selected(){
		inapp.purchasItem("szs.500cash");
	}
	void offerCash3Selected(){
		inapp.purchasItem("szs.1000cash");
	}
	void offerCash4Selected(){
		inapp.purchasItem("szs.2500cash");
	}
	void offerCash5Selected(){
		inapp.purchasItem("szs.5000cash ");
	}
	void offerCash6Selected(){
		inapp.purchasItem(string.Empty);
	}
}
