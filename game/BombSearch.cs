/*
 * Counts player contacts across all instances through the static count and destroys each touched
 * object. The objective completes once the count reaches 2.
 */
using UnityEngine;

public class BombSearch : MonoBehaviour {

	public Objective task;
	public static int count;

	void Start()
	{
		count = 0;
	}

	void OnCollisionEnter(Collision collision)
	{
		Debug.Log (collision.gameObject.tag + "    " + this.name + "   " + count);
		if (collision.gameObject.tag == "Player") 
		{
			count++;
			Destroy (this.gameObject);
		}
		if (count == 2) 
		{
			Debug.Log ("Level complete");
			task.ObjectiveComplete ();
		}
	}
}
