using UnityEngine;

public class KeepOriginalOrientation : MonoBehaviour {

	Quaternion	m_Quat;
	// Use this for initialization
	void Start () {
		m_Quat = transform.rotation;
	}
	
	// Update is called once per frame
	void Update () {
		// World rotation is set back each frame to its value at Start, undoing parent or physics
		// turns.
		transform.rotation = m_Quat;
	}
}
