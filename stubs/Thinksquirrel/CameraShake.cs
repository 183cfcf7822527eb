// Stand-in for the camera-shake asset, written from its callers in src/: a shake moves this
// object's transform by an offset within the given magnitudes, fading to nothing over its
// duration: each frame it moves the transform by the change of offset and at the end takes the
// last offset off, so what other scripts set on the transform stands. GUI drawn between
// BeginShakeGUILayout and EndShakeGUILayout is shifted by the current offset. The inertial type's
// shots, attack and decay are taken, not modelled.
using UnityEngine;

namespace Thinksquirrel.Utilities
{
    public class CameraShake : MonoBehaviour
    {
        public enum ShakeType { Simple, Inertial }

        public ShakeType shakeType;
        static readonly System.Random random = new System.Random(1);
        Vector3 magnitude, offset;
        float start, duration;
        bool shaking;

        public void Shake(ShakeType type, int shots, Vector3 magnitude, Vector3 radius, float duration,
                          float shotSize, float attack, float decay, bool shakeable)
        {
            if (!shaking) Player.Print(name + " starts shaking");
            shaking = true;
            this.magnitude = Vector3.Scale(magnitude, radius);
            this.duration = duration;
            start = Time.time;
        }

        void Update()
        {
            if (!shaking) return;
            Vector3 last = offset;
            float fade = 1 - (Time.time - start) / duration;
            if (fade <= 0)
            {
                shaking = false;
                offset = new Vector3(0, 0, 0);
                transform.localPosition -= last;
                Player.Print(name + " stops shaking");
                return;
            }
            offset = new Vector3(Swing() * magnitude.x, Swing() * magnitude.y, Swing() * magnitude.z) * fade;
            transform.localPosition += offset - last;
        }

        static float Swing() { return (float)(random.NextDouble() * 2 - 1); }

        public void BeginShakeGUILayout()
        {
            GUILayout.BeginArea(new Rect(offset.x, -offset.y, Screen.width, Screen.height));
        }

        public void EndShakeGUILayout() { GUILayout.EndArea(); }
    }
}
