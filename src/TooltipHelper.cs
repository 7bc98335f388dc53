using UnityEngine;

/// <summary>
/// A tooltip handed to GUI carries its control's rect in front: "x|y|width|height|text";
/// extract takes it out, and leaves a tooltip without one as it is.
/// </summary>
public static class TooltipHelper
{
	public static string embed(string tooltip, Rect r)
	{
		return r.x + "|" + r.y + "|" + r.width + "|" + r.height + "|" + tooltip;
	}
	public static void extract(ref string tooltip, ref Rect r)
	{
		string[] parts = tooltip.Split(new char[] {'|'}, 5);
		if(parts.Length < 5)
			return;
		r = new Rect(float.Parse(parts[0]), float.Parse(parts[1]), float.Parse(parts[2]), float.Parse(parts[3]));
		tooltip = parts[4];
	}
}
