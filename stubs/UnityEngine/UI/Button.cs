// Stand-in for the Unity engine: UnityEngine.UI.Button (the scripts only hold it; the host presses buttons by name).
namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
	}
}
