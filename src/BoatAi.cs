/*
 * Moves the rigidbody through the target transforms in order. It turns toward each target's
 * rotation and slides toward its position at speed, then advances to the next one. Once the static
 * ReachedDestination flag is set, it stops and makes the body kinematic.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class BoatAi : MonoBehaviour {

	public static bool ReachedDestination=false;

	public Transform[] target;
	public float speed;
	
	private int current;
	
	
	// Use this for initialization
	void Start () {
		ReachedDestination=false;
	
	}
	
	// Update is called once per frame
	void Update () {

		#region Stage 1 Objects
		if (!ReachedDestination)
        {

            // Exact equality works here because MoveTowards lands exactly on the target position
            // once it is close enough.
            if (transform.position != target[current].position)
            {
				Quaternion newRotation = Quaternion.RotateTowards (transform.rotation, target[current].rotation, 6 * Time.deltaTime);
				
				GetComponent<Rigidbody> ().MoveRotation (newRotation);
				Vector3 pos = Vector3.MoveTowards (transform.position, target [current].position, speed * Time.deltaTime);
                GetComponent<Rigidbody>().MovePosition(pos);
            }
            else
            {
                Debug.Log("f");
                // After the last target, current stays put, so the boat stays parked there.
                if (target.Length > current + 1)
                {
                    current = current + 1;
                }
            }


		}
		else
		{
			GetComponent<Rigidbody> ().isKinematic = true;
		}
		#endregion	
	}	
}
