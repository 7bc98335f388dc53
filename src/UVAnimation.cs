/*
 * Scrolls the renderer's texture offset by speed per second, once StartUVAnim is received.
 */
using UnityEngine;

public class UVAnimation : MonoBehaviour
{
	public Vector2 speed;
	
	bool running;
	
	void StartUVAnim()
	{
		running = true;
	}
	void Update()
	{
		if(running)
			GetComponent<Renderer>().material.mainTextureOffset += speed * Time.deltaTime;
	}
}
