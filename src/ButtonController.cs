/*
 * Gathers every Buttons component under the parent at Start, and switches them all on or off
 * together. Start must have run first.
 */
using UnityEngine;
using System.Collections.Generic;

public class ButtonController : MonoBehaviour {
	
	List<GameObject> myButtons;
	// Use this for initialization
	void Start () {
		myButtons = new List<GameObject>();
		foreach(Buttons go in transform.parent.GetComponentsInChildren(typeof(Buttons)))
		{
			myButtons.Add(go.gameObject);
		}
	}
	public void EnableButtons()
	{
		for(int i = 0; i < myButtons.Count; i++)
		{
			myButtons[i].GetComponent<Buttons>().enabled = true;
		}
	}
	public void DisableButtons()
	{
		for(int i = 0; i < myButtons.Count; i++)
		{
			myButtons[i].GetComponent<Buttons>().enabled = false;	
		}
	}
}
