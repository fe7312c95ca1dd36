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
		float nearestDistance = float.MaxValue;
		for(int i = 0; i < objectsAround.Length; i++)
		{
			float distance = Vector3.Distance (transform.position, objectsAround[i].transform.position);
			if(objectsAround[i].gameObject.tag == "path" && distance < nearestDistance)
			{
				// The last found point is kept while none is in range.
				nearestPathPoint = objectsAround[i].gameObject;
				nearestDistance = distance;
			}
		}
	
	}
}
