// Stands in for the Unity engine: Animation with its named states, NavMeshAgent, TextMesh,
// SpriteRenderer and Sprite.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationState
	{
		public float speed = 1, time;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}

		public bool isPlaying { get { return playing != null; } }

		public void Play(string animation) { playing = animation; }

		public void Stop() { playing = null; }
	}

	public class NavMeshAgent : Behaviour
	{
		Vector3? target;
		bool stopped;
		public float speed = 3.5f;

		public Vector3 destination
		{
			get { return target ?? transform.position; }
			set { target = value; }
		}

		public void Stop() { stopped = true; }

		void Update()
		{
			if (target != null && !stopped)
				transform.position = Vector3.MoveTowards(transform.position, target.Value, speed * Time.deltaTime);
		}
	}

	public class TextMesh : Component
	{
		public string text { get; set; }
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite { get; set; }
	}

	public class Sprite : Object
	{
	}
}
