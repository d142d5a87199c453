// Stand-in for the Unity engine's UI and navigation (UnityEngine.UI, UnityEngine.AI): an Image keeps its
// sprite and a Text its text; a navmesh path is the straight line (two corners), and an agent keeps its
// destination and whether it was stopped, moving nothing.
using UnityEngine;

namespace UnityEngine.UI
{
	public class Image : Component { public Sprite sprite; }
	public class Text : Component { public string text; }
}

namespace UnityEngine.AI
{
	public class NavMesh
	{
		public const int AllAreas = -1;
		public static bool CalculatePath (Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
		{
			path.corners = new[] { sourcePosition, targetPosition };
			return true;
		}
	}

	public class NavMeshPath { public Vector3[] corners = new Vector3[0]; }

	public class NavMeshAgent : Component
	{
		public Vector3 destination;
		public bool isStopped;
		public bool SetDestination (Vector3 target) { destination = target; return true; }
		public void Stop () => isStopped = true;
	}
}
