/*
 * Moves its object along its local forward axis at speed units per second.
 */
using UnityEngine;

public class MoveForwards : MonoBehaviour
{
	public float speed;
	
	void Update ()
	{
		transform.Translate(Vector3.forward * speed * Time.deltaTime);
	}
}
