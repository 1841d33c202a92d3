// Stand-in for Unity's Animator (the Unity engine can't be had here): playing a state does nothing;
// its controller's clips come from nothing, so a blank animator has none.
namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length { get; set; }
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController { get; set; } = new RuntimeAnimatorController();

        public void Play(string stateName)
        {
        }
    }
}
