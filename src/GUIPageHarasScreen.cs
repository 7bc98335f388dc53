/*
 * Draws the stud-farm page of the main menu each GUI frame: a challenge button, a grooming button
 * and the page title. A click on either button points m_PageTarget at the matching page component
 * on the same object and sets the valid sound. It then returns OpenNew, and MainScript switches
 * pages.
 */
using UnityEngine;

public class GUIPageHarasScreen : PageInterface
{
	public Rect challengeRect;
	public float challengeTiming;
	
	public Rect nurterRect;
	public float nurterTiming;
	
	public override PageInterface.PageResult PageUpdateIdle()
	{
		// When a button is clicked the method returns at once, so that frame draws neither the
		// buttons below it nor the page title.
		if(DrawButton(challengeRect, LocalizationManager.instance.GetString("GUI_NEXTCHALLENGE"), challengeTiming))
		{
			this.m_PageTarget = this.GetComponent<GUIPageChoixSetting>();
			this.GetComponent<MainScript>().currentClip = this.GetComponent<MainScript>().validSound;
			return PageInterface.PageResult.OpenNew;
		}
		if(DrawButton(nurterRect, LocalizationManager.instance.GetString("GUI_SCREEN_NURTURING"), nurterTiming))
		{
			this.m_PageTarget = this.GetComponent<GUIPageChoixNurter>();
			this.GetComponent<MainScript>().currentClip = this.GetComponent<MainScript>().validSound;
			return PageInterface.PageResult.OpenNew;
		}
		
		DrawPagename("GUI_SCREEN_HARAS");
		
		return PageInterface.PageResult.Idle;
	}
}
