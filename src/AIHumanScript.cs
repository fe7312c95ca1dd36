/*
 * Walks this object through the child transforms of path, one at a time. It stops while a
 * Player-tagged collider is within 10 units and destroys itself when none is within 150. Each
 * frame it runs both proximity checks, then moves at a fixed speed toward the current child, turns
 * to face it, and on arrival picks the next child forward or backward.
 */
using UnityEngine;

public class AIHumanScript : MonoBehaviour
{
	public Transform path;
	public Transform currentDest;
	public int currentDestNumber;
	private bool isThreatened = false;
	private bool isDead = false;
	public bool isMovingForward = true;
	private float ManSpeed = 5f;
	public bool isMoving = true;
	
	// Use this for initialization
	void Start ()
	{
		// currentDestNumber must already be a valid child index here, since it picks the first
		// destination.
		currentDest = path.GetChild (currentDestNumber);
	}
	
	// Update is called once per frame
	void Update ()
	{
		Collider[] objectsAround = Physics.OverlapSphere (transform.position, 150);
		bool noPlayerFound = true;
		for (int i = 0; i < objectsAround.Length; i++) {
			if (objectsAround [i].gameObject.tag == "Player") {
				noPlayerFound = false;
				break;
			}
		}
		
		if(noPlayerFound == true){
			// Destroy takes effect at the end of the frame, so the rest of this Update still runs.
			Destroy (gameObject);
		}
		
		Collider[] threats = Physics.OverlapSphere (transform.position, 10);
		// Reset every frame so that movement resumes once the player leaves the 10-unit radius.
		isThreatened = false;
		for (int i = 0; i < threats.Length; i++) {
			if (threats [i].gameObject.tag == "Player")
			{
				isMoving = false;
				isThreatened = true;
				break;
			}
		}
		
		
		if(isThreatened == false)
		{
			isMoving = true;
		}
		
		if (isMoving == true) {
		
			// The target keeps this object's own height, so the walk stays horizontal.
			Vector3 currentDestVector = new Vector3 (currentDest.position.x, transform.position.y, currentDest.position.z);
			
			float singleStep = ManSpeed * Time.deltaTime;
			transform.position = Vector3.MoveTowards (transform.position, currentDestVector, singleStep);
			
			
			Vector3 targetDir = currentDestVector - transform.position;
			Vector3 targetDirNorm = targetDir.normalized;
			
			Quaternion lookRot = Quaternion.LookRotation (targetDirNorm);
			// At 60 fps the blend factor is (1/60)·(5/60)·60 ≈ 0.083 of the remaining turn per
			// frame.
			transform.rotation = Quaternion.Slerp (transform.rotation, lookRot, Time.deltaTime * singleStep * 60);
			
			if (Mathf.Abs (transform.position.x - currentDest.position.x) < 2 && Mathf.Abs (transform.position.z - currentDest.position.z) < 2) {
			
				if (isMovingForward == true) {
					if (currentDestNumber == path.childCount) {
						currentDestNumber = 36;
					}
				
					// Post-increment: with currentDestNumber 5, child 5 becomes the target and the
					// counter moves to 6.
					currentDest = path.GetChild (currentDestNumber++);
				
				} else {
					if (currentDestNumber == 0) {
						currentDestNumber = 58;
					}
				
					// Backward from 0: the counter is set to 58, child 58 becomes the target and
					// the counter drops to 57.
					currentDest = path.GetChild (currentDestNumber--);
				
				}
			}
			
			
		} else
		{
		
		}
	}	
}
