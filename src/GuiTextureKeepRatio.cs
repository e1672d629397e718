/*
 * Scales a GUI texture so its image keeps its width-to-height ratio on screen, keeping one axis
 * and deriving the other, once at start or every frame when m_bFrameUpdate is set.
 */
using UnityEngine;

public class GuiTextureKeepRatio : MonoBehaviour {
	public bool m_bKeepWidth = false;
	public	bool	m_bFrameUpdate 		= false;
	private	float		m_fRatio;
	// Use this for initialization
	void Start ()
	{
	        m_fRatio	= (float)	GetComponent<GUITexture>().texture.width / (float)GetComponent<GUITexture>().texture.height;
	       	ApplyScale();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(m_bFrameUpdate)
		{
	    	ApplyScale();
		}
	}
	
	private void ApplyScale()
	{
    	if(m_bKeepWidth)
		{
	    	// GUI scale is a fraction of the screen, so screen aspect enters: a 200x100 texture
	    	// with x 0.5 on 1920x1080 gets y 0.5/2*1.778 ≈ 0.444, which is 960x480 pixels.
	    	transform.localScale = new Vector3(	transform.localScale.x,
		                	                   		transform.localScale.x / m_fRatio * ((float)Screen.width/(float)Screen.height),
		                    	               		1 );
	    } else
	    {
	    	transform.localScale = new Vector3(	transform.localScale.y * m_fRatio * ((float)Screen.height/(float)Screen.width),
		                    	               	transform.localScale.y,
		                        	           	1 );
	    }
	}
}
