// Part of the engine stand-in: Unity's audio, animation, animator and particle components (they keep state; nothing sounds or moves; an animator sends the animation events the scene gives it).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Clamp = 1,
		Loop = 2,
		PingPong = 4,
		ClampForever = 8
	}

	public enum PlayMode
	{
		StopSameLayer = 0,
		StopAll = 4
	}

	public sealed class AudioClip : Object
	{
		int m_Samples;
		int m_Frequency = 44100;

		public float length { get { return m_Frequency > 0 ? (float)m_Samples / m_Frequency : 0f; } }

		/// <summary>
		/// The channels and stream arguments are ignored in this stub, so a clip keeps only its
		/// name, sample count and frequency, whereas Unity also keeps the channel count.
		/// </summary>
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			AudioClip c = new AudioClip();
			c.name = name;
			c.m_Samples = lengthSamples;
			c.m_Frequency = frequency;
			return c;
		}
	}

	public sealed class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
	}

	// Playing lasts until Stop, or until a clip of known length has played out when not looping.
	public sealed class AudioSource : Behaviour
	{
		[NonSerialized]
		bool m_Playing;
		[NonSerialized]
		bool m_Paused;
		[NonSerialized]
		float m_Started;
		[NonSerialized]
		bool m_AwakeDone;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool mute { get; set; }
		public bool loop { get; set; }
		public bool playOnAwake { get; set; } = true;

		public bool isPlaying
		{
			get
			{
				if (!m_Playing || m_Paused)
				{
					return false;
				}
				if (!loop && clip != null && clip.length > 0f && Time.realtimeSinceStartup - m_Started >= clip.length)
				{
					m_Playing = false;
				}
				return m_Playing;
			}
		}

		internal override void EngineAwake()
		{
			if (!m_AwakeDone)
			{
				m_AwakeDone = true;
				if (playOnAwake && clip != null && enabled)
				{
					Play();
				}
			}
		}

		public void Play()
		{
			m_Playing = true;
			m_Paused = false;
			m_Started = Time.realtimeSinceStartup;
		}

		public void Stop()
		{
			m_Playing = false;
			m_Paused = false;
		}

		public void Pause()
		{
			m_Paused = m_Playing;
		}

		/// <summary>
		/// This does nothing in this stub, unlike Unity, which plays the clip once through this
		/// source.
		/// </summary>
		public void PlayOneShot(AudioClip clip)
		{
		}
	}

	// Unity's clip length comes from its curves; a clip made in code here lasts one second.
	public sealed class AnimationClip : Object
	{
		public float length { get { return 1f; } }
		public WrapMode wrapMode { get; set; }
	}

	public sealed class AnimationState
	{
		internal float m_Started;
		internal float m_Speed = 1f;
		internal float m_TimeAtStart;

		public string name { get; set; }
		public AnimationClip clip { get; internal set; }
		public bool enabled { get; set; }
		public int layer { get; set; }
		public WrapMode wrapMode { get; set; }
		public float length { get { return clip != null ? clip.length : 1f; } }

		public float speed
		{
			get { return m_Speed; }
			set { m_TimeAtStart = time; m_Started = Time.time; m_Speed = value; }
		}

		public float time
		{
			get { return enabled ? m_TimeAtStart + (Time.time - m_Started) * m_Speed : m_TimeAtStart; }
			set { m_TimeAtStart = value; m_Started = Time.time; }
		}

		internal bool Playing
		{
			get
			{
				if (!enabled)
				{
					return false;
				}
				WrapMode w = wrapMode;
				if (w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever)
				{
					return true;
				}
				return time < length;
			}
		}
	}

	public sealed class Animation : Behaviour
	{
		List<AnimationClip> m_Clips = new List<AnimationClip>();
		List<string> m_ClipNames = new List<string>();
		[NonSerialized]
		Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();

		public AnimationClip clip { get; set; }
		public WrapMode wrapMode { get; set; }

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState s in States())
				{
					if (s.Playing)
					{
						return true;
					}
				}
				return false;
			}
		}

		// The states of the added clips; a name not added gets a state of its own on first use.
		public AnimationState this[string name]
		{
			// Unity returns null here for a name with no clip. This stub instead creates and keeps
			// an empty state, so the result is never null for a non-null name.
			get { return State(name); }
		}

		IEnumerable<AnimationState> States()
		{
			for (int i = 0; i < m_Clips.Count; i++)
			{
				State(m_ClipNames[i]);
			}
			return new List<AnimationState>(m_States.Values);
		}

		AnimationState State(string name)
		{
			if (name == null)
			{
				return null;
			}
			AnimationState s;
			if (!m_States.TryGetValue(name, out s))
			{
				int i = m_ClipNames.IndexOf(name);
				AnimationClip c = i >= 0 ? m_Clips[i] : clip != null && clip.name == name ? clip : null;
				s = new AnimationState { name = name, clip = c, wrapMode = c != null && c.wrapMode != WrapMode.Default ? c.wrapMode : wrapMode };
				m_States[name] = s;
			}
			return s;
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			m_Clips.Add(clip);
			m_ClipNames.Add(newName);
			m_States.Remove(newName);
		}

		public bool Play()
		{
			return clip != null && Play(clip.name);
		}

		public bool Play(string animation)
		{
			return Play(animation, PlayMode.StopSameLayer);
		}

		/// <summary>
		/// For a name with no clip, this stub still enables a state and returns true, where Unity
		/// returns false.
		/// </summary>
		public bool Play(string animation, PlayMode mode)
		{
			AnimationState target = State(animation);
			if (target == null)
			{
				return false;
			}
			foreach (AnimationState s in States())
			{
				if (s != target && (mode == PlayMode.StopAll || s.layer == target.layer))
				{
					s.enabled = false;
				}
			}
			target.enabled = true;
			target.time = 0f;
			return true;
		}

		public void CrossFade(string animation)
		{
			Play(animation);
		}

		/// <summary>
		/// The fade length is ignored and the switch is immediate, unlike Unity, which blends the
		/// weights over fadeLength seconds.
		/// </summary>
		public void CrossFade(string animation, float fadeLength)
		{
			Play(animation);
		}

		public void CrossFade(string animation, float fadeLength, PlayMode mode)
		{
			Play(animation, mode);
		}

		public void Stop()
		{
			foreach (AnimationState s in States())
			{
				s.enabled = false;
				s.time = 0f;
			}
		}

		public void Stop(string name)
		{
			AnimationState s = State(name);
			if (s != null)
			{
				s.enabled = false;
				s.time = 0f;
			}
		}

		public bool IsPlaying(string name)
		{
			AnimationState s;
			return m_States.TryGetValue(name, out s) && s.Playing;
		}
	}

	public sealed class Animator : Behaviour
	{
		[NonSerialized]
		Dictionary<string, object> m_Params = new Dictionary<string, object>();

		public float speed { get; set; } = 1f;
		internal string m_State;
		// The animation events the scene gives a state, by its bool parameter: the function sent to
		// this object and its time into the clip (EngineHost.AnimationEvent).
		internal List<(string parameter, float time, string function)> m_Events = new List<(string parameter, float time, string function)>();

		T Get<T>(string name)
		{
			object v;
			return m_Params.TryGetValue(name, out v) && v is T ? (T)v : default(T);
		}

		public void SetBool(string name, bool value)
		{
			if (value && !GetBool(name))
			{
				foreach ((string parameter, float time, string function) in m_Events)
				{
					if (parameter == name)
					{
						Engine.invokes.Add(new Engine.InvokeEntry { animator = this, method = function, time = Time.time + time });
					}
				}
			}
			m_Params[name] = value;
		}

		public bool GetBool(string name)
		{
			return Get<bool>(name);
		}

		public void SetInteger(string name, int value)
		{
			m_Params[name] = value;
		}

		public void Play(string stateName)
		{
			m_State = stateName;
		}

		/// <summary>
		/// The layer is ignored in this stub: only the state name is kept and nothing plays, unlike
		/// Unity, which starts that state on the given layer.
		/// </summary>
		public void Play(string stateName, int layer)
		{
			m_State = stateName;
		}
	}

	// Playing lasts until Stop, or until the duration is over when not looping.
	public sealed class ParticleSystem : Component
	{
		[NonSerialized]
		bool m_Playing;
		[NonSerialized]
		bool m_Paused;
		[NonSerialized]
		float m_Started;
		[NonSerialized]
		bool m_AwakeDone;
		public bool playOnAwake { get; set; } = true;
		public bool loop { get; set; } = true;
		public float duration { get; set; } = 5f;

		public bool isPlaying
		{
			get
			{
				if (m_Playing && !m_Paused && !loop && Time.time - m_Started >= duration)
				{
					m_Playing = false;
				}
				return m_Playing && !m_Paused;
			}
		}

		internal override void EngineAwake()
		{
			if (!m_AwakeDone)
			{
				m_AwakeDone = true;
				if (playOnAwake)
				{
					Play();
				}
			}
		}

		public void Play()
		{
			m_Playing = true;
			m_Paused = false;
			m_Started = Time.time;
		}

		public void Stop()
		{
			m_Playing = false;
			m_Paused = false;
		}

		public void Pause()
		{
			m_Paused = m_Playing;
		}
	}

	public class ParticleEmitter : Component
	{
		public bool enabled { get; set; } = true;
		public bool emit { get; set; } = true;
	}
}
