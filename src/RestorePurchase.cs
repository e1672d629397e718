/*
 * On click, finds the NoAds(Clone) object and gets its NoAds component.
 */
using UnityEngine;

public class RestorePurchase : MonoBehaviour {


	void OnMouseUp() {

		GameObject gameObject = GameObject.Find("NoAds(Clone)");
		NoAds noAds = gameObject.GetComponent<NoAds>();
	}
}
