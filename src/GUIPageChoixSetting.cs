/*
 * Menu page choosing between the EUR and USA settings. Either choice sets the mission-choice
 * page's setting filter, targets that page and plays the confirm sound. Back returns to the stable
 * screen with the back sound.
 */
using UnityEngine;

public class GUIPageChoixSetting : PageInterface
{
	public GameObject DisplayObject;
	
	/// <summary>
	/// Shared mission-choice page; this page only sets its filterSetting before switching to it.
	/// </summary>
	public GUIPageChoixEpreuve pageEpreuve;
	
	public Rect backRect;
    public float backTiming;
	
	public Rect EURRect;
    public float EURTiming;

	public Rect USARect;
    public float USATiming;
	
	public bool newEUR;
	
	public bool newUSA;
	
    public override PageInterface.PageResult PageUpdateIdle()
    {
		
		if(DrawRightButton(backRect, LocalizationManager.instance.GetString("GUI_BACK"), backTiming))
        {
			
            this.m_PageTarget = this.GetComponent<GUIPageHarasScreen>();
			this.GetComponent<MainScript>().currentClip = this.GetComponent<MainScript>().backSound;
            return PageInterface.PageResult.OpenNew;
        }
		
		if(DrawButton(EURRect,LocalizationManager.instance.GetString("GUI_NEXTCHALLENGE_SETTING_EUR"),EURTiming))
		{
			// Set before returning OpenNew, because the target page reads filterSetting when it
			// builds its mission list on opening.
			pageEpreuve.filterSetting = MissionSetting.EUR;
			this.m_PageTarget = pageEpreuve;
			this.GetComponent<MainScript>().currentClip = this.GetComponent<MainScript>().validSound;
			return PageInterface.PageResult.OpenNew;		
		}
		
		if(DrawRightButton(USARect,LocalizationManager.instance.GetString("GUI_NEXTCHALLENGE_SETTING_USA"),USATiming))
		{
			pageEpreuve.filterSetting = MissionSetting.USA;
			this.m_PageTarget = pageEpreuve;
			this.GetComponent<MainScript>().currentClip = this.GetComponent<MainScript>().validSound;
			return PageInterface.PageResult.OpenNew;
		}

		// The EUR button sits on the left, so its new icon goes bottom-left; USA uses
		// bottom-right.
		if(newEUR)
			DrawNewIconBL(EURRect,EURTiming);
		if(newUSA)
			DrawNewIconBR(USARect,USATiming);
		
		DrawPagename("GUI_NEXTCHALLENGE_SETTING");
		
        return PageInterface.PageResult.Idle;

    }	
	public override void PageOpen ()
	{
		base.PageOpen ();
		DisplayObject.transform.position = new Vector3 (512, 384, 0);
		DisplayObject.animation.Stop();
		DisplayObject.animation.Play();
		SendMessage("StartUVAnim");
	}
	public override void PageClose ()
	{
		base.PageClose ();
		// Moving the object far off screen hides it without deactivating it; PageOpen moves it
		// back.
		DisplayObject.transform.position = new Vector3 (0,2000,0);
		DisplayObject.animation.Stop();
	}
}
