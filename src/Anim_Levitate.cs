using UnityEngine;

public class Anim_Levitate : MonoBehaviour {

	public Vector2 time = new Vector2 (1, 1);
	public Vector2 direction = new Vector2 (0, 0.5f);
	public bool isLocal;
	public iTween.EaseType easetype = iTween.EaseType.easeInOutSine;

	void Start () {
		// With isLocal the target is based on the local position, as iTween then reads it.
		Vector3 pos = isLocal ? transform.localPosition : transform.position;
		pos.y += direction.y;
		// Only direction.y and time.y are used; ping-pong bobs the object between its start and
		// the offset height forever.
		iTween.MoveTo(gameObject, iTween.Hash ("y", pos.y, "time", time.y, "looptype", iTween.LoopType.pingPong, "easetype", easetype, "islocal", isLocal));
	}
	
	void Update () {
		
	}
}
