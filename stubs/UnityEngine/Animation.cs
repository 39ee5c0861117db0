// Stand-in for the Unity engine: Animation, which plays named clips one after another on the game clock (no pose is moved).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		readonly List<AnimationState> queue = new List<AnimationState>();
		AnimationState current;
		float clock;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				if (!states.TryGetValue(name, out state)) states[name] = state = new AnimationState { name = name };
				return state;
			}
		}

		public bool isPlaying { get { Advance(); return current != null; } }
		public bool IsPlaying(string name) { Advance(); return current != null && current.name == name; }

		public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
		public bool Play(string animation, PlayMode mode)
		{
			Advance();
			queue.Clear();
			if (current != this[animation]) Begin(this[animation]);
			return true;
		}
		public AnimationState PlayQueued(string animation)
		{
			Advance();
			if (current == null) Begin(this[animation]); else queue.Add(this[animation]);
			return this[animation];
		}
		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation, mode); }
		public void Stop() { Advance(); queue.Clear(); current = null; }

		void Begin(AnimationState state) { current = state; state.time = 0f; }

		// A clip set to play once ends when its time reaches its length; the next queued clip starts then.
		void Advance()
		{
			float dt = Time.time - clock;
			clock = Time.time;
			if (current == null || dt <= 0f) return;
			current.time += dt * current.speed;
			if (current.wrapMode != WrapMode.Once || Mathf.Abs(current.time) < current.length) return;
			current = null;
			if (queue.Count == 0) return;
			Begin(queue[0]);
			queue.RemoveAt(0);
		}
	}
}
