/*
 * Fades a GUI texture in over about 7 seconds while its width shrinks by 1 unit per second down to
 * 0.35.
 */
using UnityEngine;

public class StarAnimation : MonoBehaviour {


	// Use this for initialization
	void Start () {
		Color color = GetComponent<GUITexture>().color;
		color.a = 0.0f;
		GetComponent<GUITexture>().color = color;
	}
	
	// Update is called once per frame
	void Update () {
		Color color = GetComponent<GUITexture>().color;
		if(color.a < 1.0f){
			color.a += Time.deltaTime / 7.0f;
			GetComponent<GUITexture>().color = color;
			
		}
		
		Vector3 scale = transform.localScale;
		
		
		// y is scaled by the same ratio as x to keep the aspect; for example, x going from 0.5 to
		// 0.48 multiplies y by 0.96.
		if (scale.x > 0.35f){
			scale.x -= Time.deltaTime / 1.0f;
			scale.y = scale.y*scale.x / transform.localScale.x ;
			transform.localScale = scale;
			
		}
	}
}
