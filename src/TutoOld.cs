/*
 * Tutorial panel that disappears after the first touch on handhelds, or the first left click on
 * other devices.
 */
using UnityEngine;

public class TutoOld : MonoBehaviour {

	private bool bStartDisappear;
	private float fTotalRotate;
	
	// Use this for initialization
	void Start () {
		bStartDisappear = false;
		fTotalRotate = 0.0f;
	}
	
	// Update is called once per frame
	void Update () {
		if (bStartDisappear) {
			UpdateRemovingObject();
			return;
		}
		
		if (SystemInfo.deviceType == DeviceType.Handheld) {
			iPhoneCheckInput();	
		}
		else if (Input.GetMouseButtonDown(0)) {
			MouseCheckInput();	
		}
	}
	
	void iPhoneCheckInput()
	{
		// Any touch, including one that is still held, starts the removal.
		if (Input.touchCount > 0) {
			RemoveObject();	
		}
	}
	
	/// <summary>
	/// Spins about Y at 50 degrees per second and destroys the object after 90 accumulated degrees,
	/// about 1.8 seconds.
	/// </summary>
	void UpdateRemovingObject()
	{
		fTotalRotate += Time.deltaTime * 50;
		if (fTotalRotate > 90.0f) {
			Destroy(this.gameObject);
		} else {
			transform.Rotate(new Vector3(0.0f, 1.0f, 0.0f), Time.deltaTime * 50);
		}
	}
	
	void RemoveObject()
	{
		bStartDisappear = true;
	}
	
	void MouseCheckInput()
	{
		RemoveObject();
	}
}
