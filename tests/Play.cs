using System.Linq;
using UnityEngine;

// What a player does, through the example's scenes: boot the game, tap a 3D menu button, read the HUD.
public static class Play
{
	public static void Boot ()
	{
		Host.Reset ();
		Scenes.Register ();
		Host.LoadScene ("MAIN_MENU");
		// Ten seconds covers both splashes and the interstitial, so the main menu is up.
		Host.Run (10f);
	}

	public static void TapButton (string tag)
	{
		// Taps the middle of the button's rect as the UI camera sees it. First throws if no seen
		// button has the tag.
		Rect rect = Host.Seen (UIButtonManager.SharedInstance.UICamera).First (seen => seen.Key.tag == tag).Value;
		Host.Tap (rect.x + rect.width / 2, rect.y + rect.height / 2);
	}

	// Boot, then a level button, until the level is playing.
	public static void Level (string tag)
	{
		Boot ();
		TapButton (tag);
		// Twelve seconds covers the cutscene, loading and the countdown.
		Host.Run (12f);
	}

	public static Host.Draw Drawn (string text)
	{
		return Host.Draws.LastOrDefault (draw => draw.Text == text);
	}
}
