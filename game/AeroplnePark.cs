/*
 * When a collider tagged Lifter enters this trigger, freezes game time and reports the objective
 * complete.
 */
using UnityEngine;

public class AeroplnePark : MonoBehaviour {

	public Objective task;

	void OnTriggerEnter(Collider other)
	{
		Debug.Log ("parking "+other.tag);
		if (other.tag == "Lifter") 
		{
			Debug.Log ("Lifter");
			Debug.Log ("Level Complete");
			Time.timeScale = 0;
			task.ObjectiveComplete ();
		}

	}
}
