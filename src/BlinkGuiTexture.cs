/*
 * Pulses the grey GUI texture's alpha between about 0.2 and 0.5, moving it by mSpeed per second.
 */
using UnityEngine;

public class BlinkGuiTexture : MonoBehaviour {
	
	float alpha = 0.5f;
	bool AlphaUp = true;
	public float mSpeed = 1.0f;
	
	// Update is called once per frame
	void Update () 
	{
		GetComponent<GUITexture>().color = new Color(0.5f,0.5f,0.5f,alpha);
		
	    // Crossing a bound flips the direction and puts alpha just inside it, so the next step
	    // moves away from that bound.
	    if(alpha > 0.5f && AlphaUp) 
	    {
	    	AlphaUp = false;
	    	alpha = 0.49f;
	    }
	    else if(alpha <= 0.2f) 
	    {
	        AlphaUp = true;
	        alpha = 0.21f;
	    }
	    
	    if(AlphaUp)
	    	alpha += Time.deltaTime * mSpeed;
	    else
	    	alpha -= Time.deltaTime * mSpeed;
	}
}
