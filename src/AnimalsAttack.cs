using UnityEngine;

public class AnimalsAttack : MonoBehaviour
{

	public Animation elephent;
	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
		// Moves 3 units per second toward the object tagged target, facing it each frame.
		float step = 3 * Time.deltaTime;


		elephent.Play ("ambleTuskAttack" );
		transform.position = Vector3.MoveTowards (transform.position, GameObject.FindWithTag ("target").transform.position, step);
		transform.LookAt (GameObject.FindWithTag ("target").transform);
	}
}
