using UnityEngine;

public class AddConstantForce : MonoBehaviour
{
	Vector3 dir;

	float m_fForce = 30;

	// Use this for initialization
	void Start ()
	{
		// Fixed at start, opposite to child 0's up.
		dir = -transform.GetChild(0).transform.up;
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}

	void FixedUpdate()
	{
	    // Scaled by mass so every body gets the same acceleration.
	    GetComponent<Rigidbody>().AddForce(dir * m_fForce * Time.deltaTime * GetComponent<Rigidbody>().mass);
	}
}
