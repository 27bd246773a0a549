// Stand-in for the plugin's AndroidPlugin.GameServices.Achievements namespace. src/AndroidEventHandler.cs
// imports it, and a namespace only exists in C# if some type lives in it, so this file holds one small type.
namespace AndroidPlugin.GameServices.Achievements
{
	/// <summary>State of an achievement on the game service (not used by the game; keeps the namespace alive).</summary>
	public enum AchievementState { Hidden, Revealed, Unlocked }
}
