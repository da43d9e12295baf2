// Stands in for the Unity engine's UI: Button, whose name CanvasHandler logs.
namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
	}
}
