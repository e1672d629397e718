/*
 * Registers an element with the singleton at start by m_iType, 0 as bad and 1 as good; on its
 * first trigger contact it unregisters, plays its sound and is destroyed four seconds later.
 */
using UnityEngine;
using System.Collections;

public class GameElement : MonoBehaviour {
	
	public	int m_iType;
	
	bool	isRemoving;
	// Use this for initialization
	void Start ()
	{
		isRemoving = false;
		switch(m_iType)
		{
			case 0:
			MainSingleton.GetSingleton().AddBad();
			break;
			case 1:
			MainSingleton.GetSingleton().AddGood(this);
			break;
		}

		if(GetRigidBody())
		{
			// SetDensity recomputes the mass from the collider volume at a density of 1.
			GetComponent<Rigidbody>().SetDensity(1);
		}
	}
	
	public Rigidbody	GetRigidBody()
	{
		return GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	public int	GetElementType()
	{
		return m_iType;
	}
	
	IEnumerator RemoveGameElement()
	{
		if(GetComponent<AudioSource>())
		{
			GetComponent<AudioSource>().Play();
		}
		yield return new WaitForSeconds(4);
		Destroy(gameObject);
	}
	
	void OnTriggerEnter(Collider other)
	{
		// Later contacts during the four-second wait return here, so the singleton is told only
		// once.
		if(isRemoving)
		{
			return;
		}
		isRemoving = true;
		MainSingleton.GetSingleton().RemoveGameElement(m_iType);
		
		StartCoroutine(RemoveGameElement());
	}
}
