// Part of the Unity engine stand-in (not Unity): the built-in components that src/ uses. None
// renders, plays sound or runs physics; each keeps the state that the scripts set.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>
        /// Perspective projection from this camera's transform, looking along its z axis: 60°
        /// vertical field of view on a 16:9 screen. z is the distance in front of the camera.
        /// </summary>
        public Vector3 WorldToViewportPoint(Vector3 point)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (point - transform.position);
            float halfHeight = v.z * (float)Math.Tan(Math.PI / 6);
            float halfWidth = halfHeight * 16f / 9f;
            return new Vector3(0.5f + v.x / (2 * halfWidth), 0.5f + v.y / (2 * halfHeight), v.z);
        }
    }

    public class Collider : Component
    {
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }

    public class Animator : Behaviour
    {
        internal string state;
        internal Dictionary<string, float> floats = new Dictionary<string, float>();

        public void Play(string stateName)
        {
            state = stateName;
        }

        /// <summary>
        /// Writes a new table, so a copy made by Instantiate never shares the original's values.
        /// </summary>
        public void SetFloat(string name, float value)
        {
            floats = new Dictionary<string, float>(floats) { [name] = value };
        }
    }

    public class AudioSource : Behaviour
    {
        internal AudioClip lastClip;

        public void PlayOneShot(AudioClip clip)
        {
            lastClip = clip;
        }
    }

    public class AudioClip : Object
    {
    }
}
