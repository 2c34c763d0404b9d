// Stand-in for the Unity engine: animation, physics, camera, audio, sprites and inspector attributes, kept plain.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keeps what the scripts set; a trigger counts how often it was set.
    /// </summary>
    public class Animator : Component
    {
        public Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetFloat(string name, float value)
        {
            parameters[name] = value;
        }

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        public void SetTrigger(string name)
        {
            object count;
            parameters.TryGetValue(name, out count);
            parameters[name] = (count is int n ? n : 0) + 1;
        }
    }

    public enum RigidbodyType2D
    {
        Dynamic,
        Kinematic,
        Static
    }

    /// <summary>
    /// A body that is not Static moves its transform by velocity each frame.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public RigidbodyType2D bodyType;
    }

    public class Collider2D : Component
    {
    }

    /// <summary>
    /// Orthographic, size 5, on a 1920x1080 screen centred on the camera.
    /// </summary>
    public class Camera : Component
    {
        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go != null ? go.GetComponent<Camera>() : null;
            }
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 cam = transform.position;
            return new Vector3(960 + (position.x - cam.x) * 108, 540 + (position.y - cam.y) * 108, position.z - cam.z);
        }
    }

    public class AudioSource : Component
    {
        public int plays;

        public void Play()
        {
            plays++;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    /// <summary>
    /// A named placeholder: the art is not part of the scripts.
    /// </summary>
    public class Sprite : Object
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute
    {
    }
}
