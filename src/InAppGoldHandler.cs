/*
 * Fills six price labels and six amount labels from the Constants gold arrays when the object
 * starts. Each offer method sends one product id to the InAppHandler object found by name.
 */
using UnityEngine;

public class InAppGoldHandler : MonoBehaviour 
{
	public TextMesh item1Price;
	public TextMesh item2Price;
	public TextMesh item3Price;
	public TextMesh item4Price;
	public TextMesh item5Price;
	public TextMesh item6Price;
	
	double[] InAppGoldItems;
	
	public TextMesh item1Description;
	public TextMesh item2Description;
	public TextMesh item3Description;
	public TextMesh item4Description;
	public TextMesh item5Description;
	public TextMesh item6Description;
	
	int[] InAppGoldItemsDescription;

	private InAppHandler inapp;

	void Start () 
	{	
		// Requires an object named InAppHandler that carries an InAppHandler component.
		inapp = GameObject.Find("InAppHandler").GetComponent<InAppHandler>();
		InAppGoldItems = Constants.InAppPriceForGold;
		// Both Constants gold arrays need at least six entries; a price shows as "$ " followed by
		// the value.
		item1Price.text= "$ "+ InAppGoldItems[0].ToString();
		item2Price.text= "$ "+ InAppGoldItems[1].ToString();
		item3Price.text= "$ "+ InAppGoldItems[2].ToString();
		item4Price.text= "$ "+ InAppGoldItems[3].ToString();
		item5Price.text= "$ "+ InAppGoldItems[4].ToString();
		item6Price.text= "$ "+ InAppGoldItems[5].ToString();
		
		
		InAppGoldItemsDescription = Constants.InAppItemsForGold;
		
		// Amounts are shown as the number followed by " GOLD".
		item1Description.text= InAppGoldItemsDescription[0].ToString() +" GOLD"; 
		item2Description.text= InAppGoldItemsDescription[1].ToString() +" GOLD"; 
		item3Description.text= InAppGoldItemsDescription[2].ToString() +" GOLD"; 
		item4Description.text= InAppGoldItemsDescription[3].ToString() +" GOLD"; 
		item5Description.text= InAppGoldItemsDescription[4].ToString() +" GOLD"; 
		item6Description.text= InAppGoldItemsDescription[5].ToString() +" GOLD"; 
	}


	void offerGold1Selected()
	{
		// Purchases are passed on by product id; what happens next is handled in InAppHandler.
		inapp.purchasItem("szs.10bars");
	}

	void offerGold2Selected()
	{
		inapp.purchasItem("szs.50bars");
	}

	void offerGold3Selected()
	{
		inapp.purchasItem("szs.100bars");
	}

	void offerGold4Selected()
	{
		inapp.purchasItem("szs.200bars");
	}

	void offerGold5Selected()
	{
		inapp.purchasItem("szs.500bars");
	}

	void offerGold6Selected()
	{
		inapp.purchasItem("szs.750bars");
	}
}
