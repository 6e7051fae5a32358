// Stand-in for the Unity engine's built-in components and assets (Rigidbody, Collider, Collision,
// Camera, AudioSource, AudioListener, RenderSettings, Material, Texture, Sprite, AudioClip, the
// inspector attributes, and UnityEngine.UI's Text and Button): a plain stand-in that holds their
// state. No physics simulation, rendering or audio output; PlayOneShot prints what it would play.
using System;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool isKinematic;

        public void MovePosition(Vector3 position)
        {
            transform.position = position;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class Collision
    {
        internal Collision(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }
    }

    public class Camera : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public float pitch = 1;

        public void PlayOneShot(AudioClip clip)
        {
            PlayOneShot(clip, 1);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Console.WriteLine("PlayOneShot " + clip?.name + " at " + volumeScale);
        }
    }

    public static class AudioListener
    {
        public static bool pause { get; set; }
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
    }

    public class Material : Object
    {
    }

    public class Texture : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class HideInInspector : Attribute
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
