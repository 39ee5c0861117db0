// Stand-in for the Unity engine: ParticleEmitter, the legacy particle emitter (the scripts only hold it).
namespace UnityEngine
{
	public class ParticleEmitter : Component
	{
	}
}
