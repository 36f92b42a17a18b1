// Stand-in for Unity's UI text (UnityEngine.UI.Text): it keeps the text it was given.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}
}
