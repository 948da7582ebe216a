// Stand-in for the screen and input of the Unity player: typed commands (show, click, type, toggle) against the live scene.
namespace UnityEngine.StandIn
{
	public static class Commands
	{
		/// <summary>Runs one typed command (show, click PATH, type PATH TEXT, toggle PATH); false when it is not one of them.</summary>
		public static bool Execute(string line, System.IO.TextWriter output)
		{
			return false;
		}
	}
}
