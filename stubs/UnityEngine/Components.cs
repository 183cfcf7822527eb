// Stand-in for the Unity engine (Unity 4 API): sound, legacy animation, the Animator, renderers,
// colliders, particles and the camera. Nothing is rendered or heard: what a player would see or
// hear is printed, and the host sets the Animator's state and curves.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public readonly float length;
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class AnimationClip : Object
    {
        public readonly float length;
        public AnimationClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool loop;
        bool playing;
        float started;

        public void Play()
        {
            playing = true;
            started = Time.time;
            Player.Print(name + " plays " + (clip ? clip.name : "nothing") + " (volume " + volume + (loop ? ", loop)" : ")"));
        }

        public void Stop()
        {
            if (isPlaying) Player.Print(name + " stops " + clip.name);
            playing = false;
        }

        /// <summary>The play position in seconds.</summary>
        public float time { get { return isPlaying ? (Time.time - started) % clip.length : 0; } }

        /// <summary>Until Stop, or until the clip's length has passed where it does not loop.</summary>
        public bool isPlaying { get { return playing && clip && gameObject.activeInHierarchy && (loop || Time.time - started < clip.length); } }
    }

    public enum AnimationCullingType { AlwaysAnimate, BasedOnRenderers }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        public AnimationCullingType cullingType;
        public string playing;
        public readonly List<string> queued = new List<string>();

        public void Play() { Play(clip.name); }

        public void Play(string animation)
        {
            playing = animation;
            queued.Clear();
            Player.Print(name + " plays animation " + animation);
        }

        public void CrossFade(string animation, float fadeLength)
        {
            playing = animation;
            queued.Clear();
            Player.Print(name + " cross-fades to " + animation + " in " + fadeLength + " s");
        }

        public void CrossFadeQueued(string animation, float fadeLength = 0.3f)
        {
            queued.Add(animation);
            Player.Print(name + " queues " + animation);
        }

        public void Stop()
        {
            playing = null;
            queued.Clear();
        }

        /// <summary>
        /// Empty in this stub; Unity rewinds every animation on the component.
        /// </summary>
        public void Rewind() { }
    }

    public struct AnimatorStateInfo
    {
        readonly string state;
        internal AnimatorStateInfo(string state) { this.state = state; }
        public bool IsName(string name) { return state == name; }
    }

    /// <summary>Its state and curve values are the host's to set.</summary>
    public class Animator : Behaviour
    {
        static readonly List<string> hashes = new List<string>();
        public string state = "";
        readonly Dictionary<string, float> curves = new Dictionary<string, float>();

        /// <summary>
        /// Returns the name's index in a list of names seen so far, unlike Unity, which returns a
        /// hash of the name.
        /// </summary>
        public static int StringToHash(string name)
        {
            if (!hashes.Contains(name)) hashes.Add(name);
            return hashes.IndexOf(name);
        }

        /// <summary>
        /// Only prints here, while Unity sets the trigger parameter on the Animator.
        /// </summary>
        public void SetTrigger(int id) { Player.Print(name + " trigger " + hashes[id]); }
        public void SetFloat(string curve, float value) { curves[curve] = value; }

        public float GetFloat(string curve)
        {
            float value;
            return curves.TryGetValue(curve, out value) ? value : 0;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(state); }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class MeshRenderer : Renderer { }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class ParticleEmitter : Component
    {
        bool emitting = true;

        public bool emit
        {
            get { return emitting; }
            set
            {
                if (value != emitting) Player.Print(name + (value ? " emits particles" : " stops emitting"));
                emitting = value;
            }
        }

        /// <summary>
        /// Empty in this stub; Unity removes every live particle.
        /// </summary>
        public void ClearParticles() { }
    }

    public class Camera : Behaviour { }
}
