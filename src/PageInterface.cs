using UnityEngine;

/// <summary>
/// A page of the main menu, run by MainScript. Each control appears once its timing, in seconds
/// since the page opened, has passed; tooltips carry the rect of their control.
/// </summary>
public abstract class PageInterface : MonoBehaviour
{
	public enum PageResult
	{
		Idle,
		OpenNew,
	};
	public PageInterface m_PageTarget;
	
	public Texture newIcon;
	public Vector2 newIconSize = new Vector2(32, 32);
	public Rect pagenameRect = new Rect(312, 20, 400, 40);
	public Vector2 tooltipSize = new Vector2(240, 90);
	
	static GUIStyle rightStyle = new GUIStyle { alignment = TextAnchor.MiddleRight };
	
	float openTime;
	
	public virtual void PageOpen ()
	{
		openTime = Time.time;
	}
	public virtual void PageClose ()
	{
	}
	public abstract PageResult PageUpdateIdle();
	
	bool Shown(float timing)
	{
		return Time.time - openTime >= timing;
	}
	GUIContent WithRect(GUIContent content, Rect r)
	{
		if(content.tooltip != "")
			content.tooltip = TooltipHelper.embed(content.tooltip, r);
		return content;
	}
	
	public bool DrawButton(Rect r, string text, float timing)
	{
		return DrawButton(r, new GUIContent(text), timing);
	}
	public bool DrawButton(Rect r, GUIContent content, float timing)
	{
		return Shown(timing) && GUI.Button(r, WithRect(content, r));
	}
	public bool DrawRightButton(Rect r, string text, float timing)
	{
		return DrawRightButton(r, new GUIContent(text), timing);
	}
	public bool DrawRightButton(Rect r, GUIContent content, float timing)
	{
		return Shown(timing) && GUI.Button(r, WithRect(content, r), rightStyle);
	}
	public void DrawTexture(Rect r, Texture image, float timing)
	{
		if(Shown(timing))
			GUI.DrawTexture(r, image);
	}
	public void DrawTexture(Rect r, Texture image, string tooltip, float timing)
	{
		if(Shown(timing))
			GUI.Label(r, WithRect(new GUIContent(image, tooltip), r));
	}
	
	// fx, fy: where the icon sits across the rect, 0 left/top to 1 right/bottom.
	void DrawNewIcon(Rect r, float fx, float fy, float timing)
	{
		DrawTexture(new Rect(r.x + (r.width - newIconSize.x) * fx, r.y + (r.height - newIconSize.y) * fy, newIconSize.x, newIconSize.y), newIcon, timing);
	}
	public void DrawNewIconCenter(Rect r, float timing)
	{
		DrawNewIcon(r, 0.5f, 0.5f, timing);
	}
	public void DrawNewIconBR(Rect r, float timing)
	{
		DrawNewIcon(r, 1, 1, timing);
	}
	public void DrawNewIconBL(Rect r, float timing)
	{
		DrawNewIcon(r, 0, 1, timing);
	}
	
	public void DrawPagename(string key)
	{
		GUI.Label(pagenameRect, LocalizationManager.instance.GetString(key));
	}
	
	public Rect DrawTooltip(string tooltip)
	{
		return DrawTooltip(tooltip, TextAnchor.UpperLeft);
	}
	/// <summary>
	/// Draws the tooltip's box under the control whose rect it carries, starting at its left edge
	/// or centred on it.
	/// </summary>
	public Rect DrawTooltip(string tooltip, TextAnchor anchor)
	{
		Rect r = new Rect();
		TooltipHelper.extract(ref tooltip, ref r);
		float x = anchor == TextAnchor.UpperCenter ? r.x + (r.width - tooltipSize.x) / 2 : r.x;
		Rect box = new Rect(x, r.y + r.height, tooltipSize.x, tooltipSize.y);
		GUI.Box(box, tooltip);
		return box;
	}
}
