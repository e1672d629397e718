using UnityEngine;

public class FPSDisplay : MonoBehaviour
{
	private float updateInterval = 0.5f;
	private float accum = 0.0f; // FPS accumulated over the interval
	private int frames = 0; // Frames drawn over the interval
	private float timeleft; // Left time for current interval

	// Use this for initialization
	void Start ()
	{
		// Without a GUIText it turns itself off and never updates.
		if (!GetComponent<GUIText>())
		{
		    print ("FramesPerSecond needs a GUIText component!");
		    enabled = false;
		    return;
		}
		timeleft = updateInterval;  
	}

	// Update is called once per frame
	void Update ()
	{
		timeleft -= Time.deltaTime;
		// Adds per-frame FPS scaled by timeScale. 30 frames of 0.0167 s average to about 60.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
	
		if (timeleft <= 0.0)
		{
		    // Shown with two decimals, e.g. "59.87".
		    GetComponent<GUIText>().text = "" + (accum/frames).ToString("f2");
		    timeleft = updateInterval;
		    accum = 0.0f;
		    frames = 0;
		}
	}
}
