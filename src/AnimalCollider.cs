using UnityEngine;


public class AnimalCollider : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
		
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter(Collider col)
	{
		// Only the player entering this trigger starts the tagged elephant's charge.
		if (col.gameObject.CompareTag ("Player")) {
					GameObject.FindWithTag("Elephent").GetComponent<AnimalsAttack>().enabled = true;

		}
	}
}
