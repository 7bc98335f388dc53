using UnityEngine;

/// <summary>
/// Runs the current page of the main menu; when it asks for another, closes it, opens the target
/// and plays currentClip.
/// </summary>
public class MainScript : MonoBehaviour
{
	public PageInterface currentPage;
	
	public AudioClip currentClip;
	public AudioClip backSound;
	public AudioClip validSound;
	
	void Start()
	{
		currentPage.PageOpen();
	}
	void OnGUI()
	{
		if(currentPage.PageUpdateIdle() == PageInterface.PageResult.OpenNew)
		{
			currentPage.PageClose();
			currentPage = currentPage.m_PageTarget;
			currentPage.PageOpen();
			GetComponent<AudioSource>().PlayOneShot(currentClip);
		}
	}
}
