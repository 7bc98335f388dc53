/*
 * Loads the scene named by the static nextScene when it starts.
 */
using UnityEngine;

public class Loading : MonoBehaviour
{
	public static string nextScene;
	
	void Start()
	{
		Application.LoadLevel(nextScene);
	}
}
