/*
 * Shows a tutorial object until the first touch or click, then spins it clockwise and slides it
 * down until it has turned 90 degrees, and then destroys it.
 */
using UnityEngine;

public class Tuto : MonoBehaviour 
{
	private bool bStartDisappear;
	private float fTotalRotate;

	public float		mDisappearSpeed = 1.0f	;

	void Start () 
	{
		bStartDisappear = false;
		fTotalRotate = 0.0f;
	}

	void Update()
	{
		if (bStartDisappear) UpdateRemovingObject();
		else
		{
			// Handheld devices check for any touch; other devices check for the left mouse button.
			if (SystemInfo.deviceType == DeviceType.Handheld) iPhoneCheckInput();
			else if (Input.GetMouseButtonDown(0)) MouseCheckInput();
		}
	}
	
	void iPhoneCheckInput()
	{
		if (Input.touchCount > 0)
		{
			RemoveObject();
		}
	}
	
	void UpdateRemovingObject()
	{
		// At speed 1 it turns 15 degrees a second, so it is gone after about 6 seconds; each step
		// also moves it down by a fifth of the angle.
		float rotationAngle = Time.deltaTime * 15.0f * mDisappearSpeed;
		fTotalRotate += rotationAngle;
		if (fTotalRotate > 90.0f)
			Destroy(this.gameObject);
		else
		{
			transform.Rotate(new Vector3(0.0f,0.0f,1.0f),-rotationAngle);
			transform.Translate(new Vector3(0.0f,-rotationAngle * 0.2f,0.0f));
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
