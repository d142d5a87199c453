/*
 * Starts loading the gameplay scene asynchronously as soon as this scene starts.
 */
using UnityEngine;
using System.Collections;

public class LoadingScene : MonoBehaviour {

	IEnumerator Start () {
		AsyncOperation async = Application.LoadLevelAsync ("GamePlay");
		yield return async;
	}

}
