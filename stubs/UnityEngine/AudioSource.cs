// Stand-in for Unity's AudioSource, not Unity: keeps whether it plays; there is no sound.
namespace UnityEngine {
	public class AudioSource : Component {
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
		}
	}
}
