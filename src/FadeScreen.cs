/*
 * Fades a GUI texture's alpha each frame; with m_FadeOn it fades out and destroys the object at
 * m_AlphaGoal, and otherwise it fades in and then reports finished through isFinished.
 */
using UnityEngine;

public class FadeScreen : MonoBehaviour {

	public bool		m_FadeOn;
	public float	m_Speed = 0.25f;
	public float	m_AlphaGoal;
	Color			m_InitialValue;

	bool			m_bFadeFinished;

	// Use this for initialization
	void Start ()
	{
		m_bFadeFinished = false;
		// Kept so ReInit can restore the starting colour and run the fade again.
		m_InitialValue = GetComponent<GUITexture>().color;
	}

	public void	ReInit()
	{
		GetComponent<GUITexture>().color = m_InitialValue;
		m_bFadeFinished = false;
	}

	// Update is called once per frame
	void Update ()
	{
		if(m_bFadeFinished)
		{
			return;
		}
		if(!m_FadeOn)
		{
			Color color = GetComponent<GUITexture>().color;
			color.a += Time.deltaTime * m_Speed;

			// Alpha goes past the goal by up to one frame's step before stopping, and that
			// overshoot is kept.
			if(color.a > m_AlphaGoal)
			{
				m_bFadeFinished = true;
			}
			GetComponent<GUITexture>().color = color;
		}
		else if(m_FadeOn)
		{
			Color color = GetComponent<GUITexture>().color;
			color.a -= Time.deltaTime * m_Speed;

			if(color.a <= m_AlphaGoal)
			{
				// Destroy waits until the end of the frame, so the colour below is still written;
				// m_bFadeFinished never becomes true on this path.
				GameObject.Destroy(gameObject);
			}

			GetComponent<GUITexture>().color = color;
		}
	}
	public bool isFinished()
	{
		return m_bFadeFinished;
	}
}
