/*
 * Moves the player's character under gravity and runs two button-triggered attacks. Each attack
 * disables movement and touch input, plays a clip, enables a hit collider, and then restores
 * everything after a fixed delay through Invoke. Each restore method must undo every step of its
 * matching button method.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Attack : MonoBehaviour
{

	public Animation Cut;
	public float gravity = 20F;
	public GameObject fireparticle;
	public GameObject fireBtn;
	private Vector3 moveDirection = Vector3.zero;
	public GameObject gamestate;

	public TouchController touchController;
	// Use this for initialization
	void Start ()
	{
		Cut = GetComponent<Animation> ();
		touchController = GameObject.Find ("CONTROL-FREAK").GetComponent<TouchController> ();
	}

	// Update is called once per frame
	void Update ()
	{
		CharacterController controller = GetComponent<CharacterController> ();
		// Apply gravity, starting again from rest while on the ground
		if (controller.isGrounded) {
			// Vertical speed restarts at zero on the ground. For example, with gravity 20 and a
			// 0.02 s frame, it then falls by 0.4 per frame.
			moveDirection.y = 0;
		}
		moveDirection.y -= gravity * Time.deltaTime;
		controller.Move (moveDirection * Time.deltaTime);
	}

	public void FireButton ()
	{
		gamestate.SetActive (false);

		GetComponent<DemoRpgCharaCS>().enabled = false;

		Cut.Play ("attack 1");
		// The BoxCollider acts as the melee hit area only while "attack 1" plays.
		GetComponent<BoxCollider> ().enabled = true;
		touchController.DisableController ();
		// After 1.3 s, MoveAnim reverses the steps above.
		Invoke ("MoveAnim", 1.3f);

	}

	void MoveAnim ()
	{
		gamestate.SetActive (true);
		Cut.Stop ("attack 1");
		GetComponent<BoxCollider> ().enabled = false;

		GetComponent<DemoRpgCharaCS> ().enabled = true;
		touchController.EnableController ();

	}

	public void FireButton3 ()
	{
		GetComponent<DemoRpgCharaCS>().enabled = false;
		touchController.DisableController ();
		StartCoroutine (FireErupts ());


	}

	IEnumerator FireErupts ()
	{
		gamestate.SetActive (false);
		// The fire button stays non-interactable until MoveAnim1 runs, which blocks repeat
		// triggers.
		fireBtn.GetComponent<Button> ().interactable = false;
		Cut.Play ("attack 2");
		yield return new WaitForSeconds (0.5f);
		// The capsule on the "Fire"-tagged object is the trigger that AnimalCounterAttack reacts
		// to. It is enabled 0.5 s into the clip.
		GameObject.FindWithTag ("Fire").GetComponent<CapsuleCollider> ().enabled = true;
		fireparticle.SetActive (true);
		Invoke ("MoveAnim1", 1.5f);

	}

	void MoveAnim1 ()
	{
		
		Cut.Stop ("attack 2");

		fireBtn.GetComponent<Button> ().interactable = true;
		gamestate.SetActive (true);
		fireparticle.SetActive (false);
		// Disabling the collider again ends the fire's kill window.
		GameObject.FindWithTag ("Fire").GetComponent<CapsuleCollider> ().enabled = false;
		touchController.EnableController ();
		GetComponent<DemoRpgCharaCS>().enabled = true;
	}
}
