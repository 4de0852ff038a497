/*
 * A click swaps this object for destroyedVersion in place.
 */
using UnityEngine;

public class Destructible : MonoBehaviour
{
	public GameObject destroyedVersion;


	void OnMouseDown(){

		Instantiate (destroyedVersion, transform.position, transform.rotation);
		Destroy (gameObject);
	}
}
