// Stand-in for the Unity engine: the audio mixer and its snapshots (UnityEngine.Audio). Nothing is heard.
using System.Collections.Generic;

namespace UnityEngine.Audio
{
	public class AudioMixer : Object
	{
		/// <summary>The exposed parameters as last set, and the snapshot last moved to.</summary>
		public readonly Dictionary<string, float> values = new Dictionary<string, float>();
		public AudioMixerSnapshot snapshot;

		public AudioMixer(string name) { this.name = name; }

		public bool SetFloat(string name, float value)
		{
			values[name] = value;
			return true;
		}
	}

	public class AudioMixerSnapshot : Object
	{
		public readonly AudioMixer audioMixer;

		public AudioMixerSnapshot(AudioMixer audioMixer, string name) { this.audioMixer = audioMixer; this.name = name; }

		public void TransitionTo(float timeToReach) { audioMixer.snapshot = this; }
	}
}
