// Stand-in for the ad service's interstitial component: it logs what was asked, shows nothing, and
// keeps its object across level loads. requested and shown count the calls for the host.
using UnityEngine;

public class AdmobMIRETRA_Interstitial : MonoBehaviour {

	public static int requested;
	public static int shown;

	public void Start () {
		DontDestroyOnLoad(gameObject);
	}

	public void RequestInterstitial () {
		requested++;
		Debug.Log("Interstitial requested");
	}

	public void ShowInterstitial () {
		shown++;
		Debug.Log("Interstitial shown (the stand-in shows nothing)");
	}
}
