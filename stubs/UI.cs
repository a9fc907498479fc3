// Stand-in for the Unity engine's UI module, which is not rebuilt here: the components keep plain state.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text { get; set; } = "";

		public Color color { get; set; } = Color.white;
	}

	public class Button : MonoBehaviour
	{
	}

	public class Image : MonoBehaviour
	{
		public Color color { get; set; } = Color.white;
	}

	public class InputField : MonoBehaviour
	{
	}
}
