/*
 * Calls AttachAeroplane.Check when a collider tagged Lifter enters this trigger, which must also
 * be tagged Lifter.
 */
using UnityEngine;

public class LifterParking : MonoBehaviour {

	public AttachAeroplane attach;

	public static int count;

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Lifter" && this.tag=="Lifter") 
		{
			attach.Check ();
		}
	}
}
