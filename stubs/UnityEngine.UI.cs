// Stand-in for Unity's scene manager and UI, not Unity.
namespace UnityEngine.SceneManagement
{
	public struct Scene { public string name; }
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => Engine.pending = sceneName; // at the end of the frame
		public static Scene GetActiveScene() => new Scene { name = Engine.active };
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text; }
	public class Image : Behaviour { }
	/// <summary>
	/// Has no onClick, unlike Unity's Button.
	/// </summary>
	public class Button : Behaviour { }
}
