/*
 * Sets the TextMesh to the French string on French systems and to the English string everywhere
 * else.
 */
using UnityEngine;

public class MultiLangual : MonoBehaviour {
	
	public string French = "null";
	public string English = "null";
	
	void Start () 
	{
		if(Application.systemLanguage == SystemLanguage.French)
		{
			GetComponent<TextMesh>().text = French;
		}
		else
		{
			GetComponent<TextMesh>().text = English;
		}
	}
}
