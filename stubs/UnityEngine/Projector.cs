// Stand-in for the Unity engine: Projector, a projected shadow that is only switched on and off.
namespace UnityEngine
{
	public class Projector : Behaviour
	{
	}
}
