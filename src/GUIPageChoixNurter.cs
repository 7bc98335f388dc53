/*
 * Menu page offering grooming or washing the horse, both leading to the nurturing scene. The
 * chosen mode goes in a static field so it outlives the scene change. Grooming flags the load at
 * once. Washing first shows a tutorial, and the load is flagged only when EndTutorial reports that
 * tutorial finished. Update defers the switch until no level is loading.
 */
using UnityEngine;

public class GUIPageChoixNurter : PageInterface
{
	/// <summary>
	/// Static so the nurturing scene can still read it after the scene change.
	/// </summary>
	public static Nurtering.Mode mode;
	
	public GameObject DisplayObject;
	
	public Rect backRect;
    public float backTiming;

	public Rect CleanRect;
    public float CleanTiming;

	public Rect FoamRect;
    public float FoamTiming;
	
	/// <summary>
	/// When set, a new icon is drawn on the matching button; newFoam is recomputed on each opening.
	/// </summary>
	public bool newClean;
	public bool newFoam;
	
	bool loadLevel;
	
	public void EndTutorial(string tutoName)
	{
		// Only the washing tutorial starts the load; other tutorial names do nothing.
		if(tutoName == "TUTO_MECANIQUE_LAVER_ETAPE1")
		{
			loadLevel = true;
		}
	}
	
    public override PageInterface.PageResult PageUpdateIdle()
    {
		
		if(DrawRightButton(backRect, LocalizationManager.instance.GetString("GUI_BACK"), backTiming))
        {
			
            this.m_PageTarget = this.GetComponent<GUIPageHarasScreen>();
			this.GetComponent<MainScript>().currentClip = this.GetComponent<MainScript>().backSound;
            return PageInterface.PageResult.OpenNew;
        }

		if(DrawButton(CleanRect,LocalizationManager.instance.GetString("Panser"),CleanTiming))
		{
			mode = Nurtering.Mode.Clean;
			loadLevel = true;
		}
		if(DrawRightButton(FoamRect,LocalizationManager.instance.GetString("Laver"),FoamTiming))
		{
			mode = Nurtering.Mode.Foam;
			// No load here; it waits for EndTutorial with this tutorial name.
			SendMessage("ShowTuto","TUTO_MECANIQUE_LAVER_ETAPE1");
		}
		
		if(newClean)
			DrawNewIconBR(CleanRect,CleanTiming);
		if(newFoam)
			DrawNewIconBR(FoamRect,FoamTiming);
		
		DrawPagename("GUI_SCREEN_NURTURING");

        return PageInterface.PageResult.Idle;
    }	
	public override void PageOpen ()
	{
		base.PageOpen ();
		DisplayObject.transform.position = new Vector3 (512, 384, 0);
		DisplayObject.animation.Stop();
		DisplayObject.animation.Play();
		SendMessage("StartUVAnim");

		newFoam = !ProfilesManager.instance.GetCurrentProfile().HasPassedTuto("TUTO_MECANIQUE_LAVER_ETAPE1");
	}
	public override void PageClose ()
	{
		base.PageClose ();
		DisplayObject.transform.position = new Vector3 (0,2000,0);
		DisplayObject.animation.Stop();
	}

	/// <summary>
	/// Polled each frame so the switch happens only when no other level load is in progress.
	/// </summary>
	public void Update()
	{
		if(loadLevel)
		{
			if(!Application.isLoadingLevel)
			{
				loadLevel = false;
				Loading.nextScene = "Scene_Nurtering";
				
				Application.LoadLevel("Scene_Loading");
			}
		}
	}
}
