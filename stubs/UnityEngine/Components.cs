// Stand-in for the Unity engine's built-in components (a host program, not rebuilt here). No
// renderer and no physics forces: each keeps what the scripts give it, for the host to read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The enabled camera tagged MainCamera on an active object.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Host.objects)
                    if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() is Camera cam && cam.enabled)
                        return cam;
                return null;
            }
        }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, object> m_Parameters = new Dictionary<string, object>();

        /// <summary>Host side: the state last played.</summary>
        public string currentState { get; private set; }

        public void Play(string stateName)
        {
            currentState = stateName;
        }

        public void SetFloat(string name, float value)
        {
            m_Parameters[name] = value;
        }

        public void SetBool(string name, bool value)
        {
            m_Parameters[name] = value;
        }

        public float GetFloat(string name)
        {
            return m_Parameters.TryGetValue(name, out object v) ? (float)v : 0f;
        }

        public bool GetBool(string name)
        {
            return m_Parameters.TryGetValue(name, out object v) && (bool)v;
        }
    }

    /// <summary>The legacy animation component.</summary>
    public class Animation : Behaviour
    {
        private string m_Playing;

        public bool Play(string animation)
        {
            m_Playing = animation;
            return true;
        }

        public void Stop(string name)
        {
            if (m_Playing == name)
                m_Playing = null;
        }

        public bool IsPlaying(string name)
        {
            return m_Playing == name;
        }
    }

    /// <summary>A named blank: no sound data.</summary>
    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    /// <summary>A named blank: no image data.</summary>
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public AudioClip clip;
        public bool loop;

        /// <summary>Host side: each PlayOneShot, its clip and its volume scale times the source's volume.</summary>
        public readonly List<KeyValuePair<AudioClip, float>> oneShots = new List<KeyValuePair<AudioClip, float>>();

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            oneShots.Add(new KeyValuePair<AudioClip, float>(clip, volumeScale * volume));
        }
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    /// <summary>An axis-aligned box of size at the object's world position.</summary>
    public class BoxCollider : Collider
    {
        static int s_Ids;
        [NonSerialized] internal readonly int id = ++s_Ids;
        public Vector3 size = new Vector3(1, 1, 1);

        internal Vector3 Min { get { return transform.position - size * 0.5f; } }
        internal Vector3 Max { get { return transform.position + size * 0.5f; } }
    }

    public class Collision
    {
        internal Collision(Collider other)
        {
            collider = other;
        }

        public Collider collider { get; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    /// <summary>Moves the transform and stands it on the ground plane y = 0.</summary>
    public class CharacterController : Component
    {
        public bool isGrounded { get; private set; }

        public void Move(Vector3 motion)
        {
            Vector3 p = transform.position + motion;
            isGrounded = p.y <= 0;
            if (isGrounded)
                p.y = 0;
            transform.position = p;
        }
    }

    /// <summary>The Android bridge: no Java here, each call is logged.</summary>
    public class AndroidJavaObject
    {
        private readonly string m_ClassName;

        public AndroidJavaObject(string className, params object[] args)
        {
            m_ClassName = className;
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Debug.Log("Android: " + m_ClassName + "." + methodName + "(" + string.Join(", ", args) + ")");
        }

        public void Dispose()
        {
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Imported by the scripts, not used: scenes are built by the host.</summary>
    public static class SceneManager
    {
    }
}

namespace UnityEngine.AI
{
    /// <summary>Imported by the scripts, not used.</summary>
    public class NavMeshAgent : Behaviour
    {
    }
}
