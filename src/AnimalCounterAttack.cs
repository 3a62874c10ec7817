/*
 * Drives an animal with a NavMeshAgent that walks toward an object named "lookat object", charges
 * the player when close, and dies when a "Fire"-tagged trigger touches it. Start sets the walking
 * route. Update switches between charging and walking by distance to the player, and a coroutine
 * retargets the agent at the player. The flags IsRun and run_anim carry state between frames, so a
 * return to walking only happens after a charge has begun.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class AnimalCounterAttack : MonoBehaviour
{

	public Transform destination;
	public Transform Snake_dest;
	public AnimationClip[] attackAnims;
	public AnimationClip[] getHitAnims;
	public AnimationClip walkAnim;
	public NavMeshAgent agent;
	public bool attackPlayer;  
	public bool getHit;
	public float walkSpeed;

	public Animation Elephent;
	public Animation leapord;
	public GameObject FireParticles;
	bool IsRun;
	bool runbite_anim;
	bool bigbite;
	bool smallbite_anim;
	public bool run_anim;

	void Start()
	{
		// The player's transform is cached here and used for every distance check in Update.
		Snake_dest = GameObject.FindWithTag("Player").transform;

		if (GameObject.FindWithTag ("Player") != null) {
			destination = GameObject.Find("lookat object").transform;
			agent = gameObject.GetComponent<NavMeshAgent>();
			agent.speed = walkSpeed;
			agent.destination = destination.position;

			transform.GetComponentInParent<Animation>().Play(walkAnim.name);
			agent.SetDestination(destination.position);		
			attackPlayer = false;
		}

	}

	void Update()
	{
		
		if (GameObject.FindWithTag ("Player") != null && getHit == false) {


			// Inside 25 units the animal charges at speed 1.5. The coroutine is started again on
			// every frame the player stays in range.
			if (Vector3.Distance (transform.position, Snake_dest.position) <= 25f) {
				IsRun = true;
				attackPlayer = true;
				run_anim = true;
				agent.speed = walkSpeed = 1.5f;
				StartCoroutine (PlayAttackAnimation ());
			} 
		
			// IsRun means this branch fires once per charge. For example, at 20 units IsRun is
			// set, and once the gap widens to 32 the animal slows to 0.5 and turns back to "lookat
			// object".
			if (Vector3.Distance (transform.position, Snake_dest.position) >= 30 && Vector3.Distance (transform.position, Snake_dest.position) <= 35 && IsRun == true) {
				

				IsRun = false;
				print ("playyyy animation");

				run_anim = false;

				AnimationClip mycliptoplay = attackAnims [0];




				agent.speed = walkSpeed = 0.5f;
				destination = GameObject.Find ("lookat object").transform;
				agent.destination = destination.position;
				agent.SetDestination (destination.position);
				transform.GetComponentInParent<Animation> ().CrossFade (mycliptoplay.name);
				attackPlayer = false;
		
			}

			else {
				agent.Move (transform.forward * Time.deltaTime * walkSpeed);			
				
			}


		}
	}

	void OnTriggerEnter(Collider col)
	{
		// The three checks below are independent, and each uses a scene-wide Find by name. A
		// single fire hit can therefore run more than one block.
		if (col.gameObject.CompareTag ("Fire")) {
			if (GameObject.Find ("Elephent") != null) {
				print ("Elephent Killed by Fire");
			}		 

			Elephent.Play("death");
			FireParticles.SetActive (true);
			gameObject.GetComponent<NavMeshAgent>().enabled = false;
			gameObject.GetComponent<BoxCollider>().enabled = false;
			// The 4-second delay lets the death animation and fire particles play before the
			// object is removed.
			Destroy (gameObject, 4);
			gameObject.GetComponent<AnimalCounterAttack>().enabled = false;

		}
		if (col.gameObject.CompareTag ("Fire") && GameObject.Find ("Enemy") != null) {
			print ("Enemy Killed By Fire");//enemy killed sound

			FireParticles.SetActive (true);
			gameObject.GetComponent<NavMeshAgent> ().enabled = false;
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			Destroy (gameObject, 4);
			gameObject.GetComponent<AnimalCounterAttack> ().enabled = false;
		
		}
		if (col.gameObject.CompareTag ("Fire") && GameObject.Find ("Leapord") != null) {
			print ("Leapord Killed By Fire");


			leapord.Play ("Death");


			FireParticles.SetActive (true);
			gameObject.GetComponent<NavMeshAgent> ().enabled = false;
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			Destroy (gameObject, 4);
			gameObject.GetComponent<AnimalCounterAttack> ().enabled = false;

		}

	}

	/// <summary>
	/// While run_anim is set, this points the agent at the player's current position and
	/// cross-fades to attackAnims[1].
	/// </summary>
	IEnumerator PlayAttackAnimation()
	{
			if (run_anim == true) {
				AnimationClip mycliptoplay = attackAnims [1];
				destination = GameObject.FindWithTag ("Player").transform;
				agent.destination = destination.position;
				agent.SetDestination (destination.position);
							transform.GetComponentInParent<Animation> ().CrossFade (mycliptoplay.name);

				yield return new WaitForSeconds (mycliptoplay.length + 0.1f);
			}
	}
}
