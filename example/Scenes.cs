using UnityEngine;

// The scenes of the build, as the Unity player would load them by name.
public static class Scenes
{
	public static void Register ()
	{
		Host.Scenes ["MAIN_MENU"] = MenuScene.Build;
		Host.Scenes ["BIKE1"] = RaceScene.Build;
		Host.Scenes ["BIKE2"] = RaceScene.Build;
		Host.Scenes ["BIKE3"] = RaceScene.Build;
		Host.Scenes ["Level2"] = RobberyScene.Build;
		Host.Scenes ["Level3"] = RobberyScene.Build;
		Host.Scenes ["Auto"] = () => {};
		Host.Scenes ["Admofi"] = BuildAdmofi;
	}

	// The ad SDK's demo screen.
	static void BuildAdmofi ()
	{
		new GameObject ("Admofi").AddComponent<AdmofiUIManager> ();
		new GameObject ().AddComponent<AdmofiAndroidManager> ();
	}
}
