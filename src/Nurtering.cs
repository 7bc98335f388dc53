/*
 * Declares only the Clean and Foam modes that GUIPageChoixNurter.mode holds.
 */
using UnityEngine;

public class Nurtering : MonoBehaviour
{
	public enum Mode
	{
		Clean,
		Foam,
	};
}
