using UnityEngine;

public class CarController : MonoBehaviour {
	public GameObject nearestPathPoint;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		//Find nearest path point
		Collider[] objectsAround = Physics.OverlapSphere(transform.position, 10);
		for(int i = 0; i < objectsAround.Length; i++)
		{
			// The first collider tagged "path" wins, not the closest one.
			if(objectsAround[i].gameObject.tag == "path")
			{
				// The last found point is kept while none is in range.
				nearestPathPoint = objectsAround[i].gameObject;
				break;
			}
		}
	
	}
}
