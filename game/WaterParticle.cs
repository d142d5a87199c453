using UnityEngine;

public class WaterParticle : MonoBehaviour {

	public Objective task;

	/// <summary>
	/// Water that reaches a fire puts it out, which completes the objective.
	/// </summary>
	void OnParticleCollision(GameObject other)
	{
		if (other.tag == "Fire") 
		{
			other.SetActive (false);
			task.ObjectiveComplete ();
		}
	}
}
