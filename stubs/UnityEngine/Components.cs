// Stand-in for the Unity engine: the built-in components that the scripts use. Nothing is drawn or heard.
namespace UnityEngine
{
    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
        public Color color = new Color(.5f, .5f, .5f, .5f);

        /// <summary>True when the screen point lies in pixelInset placed at the transform's viewport position.</summary>
        public bool HitTest(Vector3 screenPosition)
        {
            float left = transform.position.x * Screen.width + pixelInset.x;
            float bottom = transform.position.y * Screen.height + pixelInset.y;
            return screenPosition.x >= left && screenPosition.x <= left + pixelInset.width
                && screenPosition.y >= bottom && screenPosition.y <= bottom + pixelInset.height;
        }
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public Material material = new Material();
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool playOnAwake = true;
        public float volume = 1;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// In this stub, isPlaying then stays true until Stop, even without a clip; in Unity it
        /// turns false once a clip that doesn't loop ends.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Rigidbody : Component
    {
    }

    public class Collider : Component
    {
    }
}
