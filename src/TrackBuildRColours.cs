/*
 * Shared static colours with channels from 0 to 1, as Color expects; they are not readonly, so an
 * assignment changes them everywhere.
 */
using UnityEngine;

public class TrackBuildRColours {
	
	//Changes #FFFFFF to (255 / 255 = 1, 255 / 255 = 1, 255 / 255 = 1)
	public static Color RED = new Color(0.6f, 0.0f, 0.0f);
	public static Color GREEN = new Color(0.0f, 0.5f, 0.0f);
	public static Color BLUE = new Color(0.0f, 0.0f, 0.6f);
	public static Color CYAN = new Color(0.0f, 0.3f, 0.8f);
	public static Color PURPLE = new Color(0.8f, 0.0f, 0.8f);
	public static Color LIGHT_GREY = new Color(0.9f, 0.9f, 0.9f);
	/// <summary>
	/// 0.5 of 255 is 127.5, which rounds to 128, or 0x80.
	/// </summary>
	public static Color GREY = new Color(0.5f, 0.5f, 0.5f); //#808080
	public static Color DARK_GREY = new Color(0.2f, 0.2f, 0.2f);
}
