// Stand-in for the Unity engine: UnityEngine.EventSystems, the pointer handlers a uGUI element implements
// (nothing here sends pointer events; the data carries nothing the scripts read).
namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}
}
