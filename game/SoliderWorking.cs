/*
 * Walks a NavMesh agent toward a target each frame until a forward ray from the event point hits a
 * collider tagged "Civilian". The agent then stops, and 0.7 seconds later the second animation
 * name plays. Entering any trigger plays that clip too.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class SoliderWorking : MonoBehaviour
{
    public  Animation animations;
    public Transform target;
    NavMeshAgent agent;
    public string[] animation_names;
    Vector3 direction;
    public Transform event_point;
    /// <summary>
    /// Set true on a Civilian hit and never cleared, so the agent is no longer sent to the target.
    /// </summary>
    bool check;
   /// <summary>
   /// Serves as both the ray length and the debug ray's display time in seconds.
   /// </summary>
   public float distance;

    // Start is called before the first frame update
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!check)
        {
            agent.SetDestination(target.position);
        }

        direction = event_point.TransformDirection(Vector3.forward);
        Debug.DrawRay(event_point.position, direction, Color.red, distance);
        RaycastHit hit;
        if (Physics.Raycast(event_point.position, direction, out hit, distance))
        {
            if (hit.collider.tag == "Civilian")
            {
                check = true;
                agent.Stop();
                StartCoroutine(wait());
                Debug.Log("Civilian");
            }
        }

    }
    private void OnTriggerEnter(Collider other)
    {
        
        // Index 1 requires at least two entries in animation_names.
        animations.Play(animation_names[1]);
        Debug.Log(other.name);
        
            
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(.7f);
        animations.Play(animation_names[1]);
    }
}
