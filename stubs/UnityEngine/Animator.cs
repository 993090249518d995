// Stand-in for Unity's Animator: remembers the state it was told to play; nothing animates here.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        string state;

        public void Play(string stateName)
        {
            state = stateName;
        }

        internal override string Describe()
        {
            return state == null ? null : "animation=" + state;
        }
    }
}
