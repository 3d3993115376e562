using UnityEngine;

public class ObstacleClass : MonoBehaviour {

	public Obstacle currentObstacle;
	/// <summary>
	/// Set and cleared by ModuleController when placing and removing obstacles.
	/// </summary>
	public bool inUse;
	
	public int difficulty; //obstacle difficulty 1-4
	public int environment; //what environment is it used in 1-4 all	
	
	//these are the sizes of coins that can pass over the obstacle
	public PassOverType coinPassOverSize;
	
	//Check if the obstacle is being used
	public bool Used()
	{
		return inUse;
	}
}
