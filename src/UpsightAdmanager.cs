using UnityEngine;


public class UpsightAdmanager : MonoBehaviour{

	public string androidAppToken;
	public string androidAppSecret;
	public string iosAppToken;
	public string iosAppSecret;
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(gameObject);
#if UNITY_IPHONE
		Upsight.init (iosAppToken, iosAppSecret, null);
#else
		Upsight.init (androidAppToken, androidAppSecret, null);
#endif
		Upsight.requestAppOpen ();
	}


	public void SendContentRequest(string placement){
		// for showing placement immediately after requesting

		Upsight.sendContentRequest(placement,true,true,null);
		Debug.Log("+++++++++++++++++++++++++++++++++++++ showing UpSight Placement : " + placement);
	}
	void OnApplicationPause(bool pauseStatus)
	{
		if (!pauseStatus)
		{
			Upsight.requestAppOpen();
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
