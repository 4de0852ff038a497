using UnityEngine;

public class ActivateLights : MonoBehaviour {

    public GameObject LightsToActive;
    public GameObject LightsToDisable;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Only objects tagged "Player" swap the lights; entering again repeats the same swap.
    /// </summary>
    void OnTriggerEnter (Collider other)
    {
        if (other.tag == "Player")
        {
            LightsToDisable.SetActive(false);

            LightsToActive.SetActive(true);
        }
    }

}
