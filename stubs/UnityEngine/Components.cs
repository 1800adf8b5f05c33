// Stand-in for the Unity engine's built-in components that the scripts get: Animator, audio, physics bodies and contacts, Camera, renderers.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        /// <summary>(host) The state played last.</summary>
        public string state;

        public void Play(string stateName)
        {
            if (state != stateName) Debug.Show(gameObject.name + " plays " + stateName);
            state = stateName;
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) { }
        public void Stop() { }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool isKinematic;
        public bool useGravity = true;

        /// <summary>Adds the force to the velocity, for a body of mass 1.</summary>
        public void AddForce(Vector3 force) { velocity += force; }
        public void AddTorque(Vector3 torque) { angularVelocity += torque; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class Collision
    {
        public GameObject gameObject { get; }

        /// <summary>(host) A contact with the other object.</summary>
        public Collision(GameObject other) { gameObject = other; }
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class Material : Object { }

    public class Renderer : Component
    {
        public Material material;
    }

    public class SkinnedMeshRenderer : Renderer { }
}
