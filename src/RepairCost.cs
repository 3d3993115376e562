/*
 * Renders the repair cost as a row of digit tiles. While its camera is enabled it rebuilds them
 * every frame, destroying the previous tiles and instantiating one per digit.
 */
using UnityEngine;
using System.Collections.Generic;

public class RepairCost : MonoBehaviour 
{
	public Material[] numbers;
	public GameObject numberObject;
	public Camera myCamera;

	private List<GameObject> myNumbers;
	private Settings settings;



	// Use this for initialization
	void Start () 
	{
		myNumbers = new List<GameObject>();
		settings = GameObject.Find("Settings").GetComponent<Settings>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (myCamera.enabled)
		{
			UpdateCost();
		}
	}



	public void UpdateCost()
	{
		ClearList();
		int cost = settings.GetRepairCost();
		
		List<int> costList = new List<int>();
		// Digits come out least significant first, so 305 gives [5, 0, 3].
		while(cost != 0)
		{
			costList.Add(cost % 10);
			cost /= 10;
		}
		
		// A cost of 0 skips the loop, so a single 0 digit is added here.
		if (costList.Count == 0)
		{
			costList.Add(0);
		}
		
		for (int i = 0; i < costList.Count; i++)
		{
			GameObject temp = Instantiate(numberObject) as GameObject;
			temp.transform.parent = transform;
			// Tile i sits 0.75 units further along -x, so the least significant digit is rightmost.
			temp.transform.localPosition = -new Vector3(0.75f, 0f, 0f) * i;
			temp.transform.localScale = new Vector3(1f, 1f, 1f);
			// numbers is indexed by digit value, so it needs a material for every digit 0–9.
			temp.renderer.material = numbers[costList[i]];
			myNumbers.Add(temp);
		}
	}

	private void ClearList()
	{
		// Removes from the front until empty, destroying each tile object as it goes.
		while(myNumbers.Count > 0)
		{
			Destroy(myNumbers[0]);
			myNumbers.RemoveAt(0);
		}
	}
}
