using UnityEngine;

public class BoxChecker : MonoBehaviour
{
	
	//When the girl tries to throw 6 boxes, this script made in the right collider to check if she throw 6 boxes, if there is less than 6 boxes, gameove 
	//is set to true. 
	
	public Transform location;
	public int NumObjsPlaced=6;
	
	
	// Use this for initialization
	void Awake ()
	{
		
	}
	
	// Update is called once per frame
	void FixedUpdate ()
	{
		// This counts colliders, not objects, within radius 2 of location, on every physics step.
		Collider[] cols = Physics.OverlapSphere(location.position, 2);
		int totalWantedObjsInArea = 0;
		
		foreach(Collider col in cols)
		{
			if(col.gameObject.tag == "box")
			{
			totalWantedObjsInArea++;
			}
		}
		// Any count other than NumObjsPlaced, whether fewer or more, sets game over. With the
		// default of 6, both 5 and 7 end the game.
		if(totalWantedObjsInArea!=NumObjsPlaced)
		{
			gameOver.GameIsOver=true;
		};
		}
}
