// Stand-in for Unity's AudioSource: there is no speaker, so a sound played is a line of output.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log("Sound: " + clip.name);
        }
    }
}
