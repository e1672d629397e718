using UnityEngine;

public class AddInitialForce : MonoBehaviour {
	
	public Vector3 initialForce;
	// Use this for initializatilization
	void Start () 
	{
		if(!GetComponent<Rigidbody>()) 
		{
		  	Debug.Log("Script Error : No rigidBody");
		}
		else 
		{
		    // A single push with the default force mode; nothing happens without a Rigidbody.
		    GetComponent<Rigidbody>().AddForce(initialForce);
		}
	}
	
	// Update is called once per frame
	void Update() 
	{	
	}
}
