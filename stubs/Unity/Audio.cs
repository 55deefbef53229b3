// Stand-in for Unity's audio assets: AudioClip and the mixer's AudioMixerGroup, blank placeholders the
// sound device is handed.
namespace UnityEngine
{
    public class AudioClip : Object { }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object { }
}
