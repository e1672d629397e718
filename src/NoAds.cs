/*
 * Opens an Android market page when clicked.
 */
using UnityEngine;

public class NoAds : MonoBehaviour {

	private bool	inPurchase;
	private GameObject 	fade;
	private string 	id = "null";

	void OnMouseUp() {
		Application.OpenURL("market://details?id=com.elletro.rescuemepremium");
	}
}
