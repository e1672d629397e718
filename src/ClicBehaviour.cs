/*
 * On a finger press, plays the object's sound, then either plays its particles while hiding it and
 * removing its collider, or destroys it; either way it tells the singleton that one element of its
 * type is gone.
 */
using UnityEngine;

public class ClicBehaviour : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void onFingerDown () {
		if (gameObject.GetComponent<AudioSource>())
		{
			gameObject.GetComponent<AudioSource>().Play();
		}
		if (GetComponent<ParticleSystem>())
		{
			GetComponent<ParticleSystem>().Play();
			GetComponent<Renderer>().enabled = false;
			if (this.gameObject.GetComponent<Collider>())
			{
				Destroy(this.gameObject.GetComponent<Collider>());
			}
			// The child's renderer is hidden only when there is exactly one child.
			if (this.gameObject.transform.childCount == 1)
			{
			    this.gameObject.transform.GetChild(0).GetComponent<Renderer>().enabled = false;	
			}
		}
		else Destroy(this.gameObject);
		// Destroy takes effect at the end of the frame, so the GameElement can still be read here
		// even after the destroy branch.
		GameElement		_script = gameObject.GetComponent<GameElement>();
		MainSingleton.GetSingleton().RemoveGameElement(_script.GetElementType());
	}
	
}
