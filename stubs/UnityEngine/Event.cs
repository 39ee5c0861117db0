// Stand-in for the Unity engine: the GUI event being handled. The player loop calls each OnGUI once a
// frame, and that one call is the frame's repaint.
namespace UnityEngine
{
	public enum EventType { Layout, Repaint }

	public class Event
	{
		/// <summary>
		/// Never null and always Repaint here; Unity's Event.current is null outside OnGUI.
		/// </summary>
		public static Event current { get; } = new Event();
		public EventType type = EventType.Repaint;
	}
}
