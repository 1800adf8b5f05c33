// Stand-in for the Unity engine's Vector3, Quaternion (kept as Euler angles) and Transform (position, yaw and pitch, children moving with their parent).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Quaternion here keeps the Euler angles exactly as given. Unity instead stores a unit
    /// quaternion and reads eulerAngles back wrapped into 0 to 360.
    /// </summary>
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 left => new Vector3(-1, 0, 0);

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 gap = target - current;
            float distance = gap.magnitude;
            return distance <= maxDistanceDelta || distance == 0 ? target : current + gap / distance * maxDistanceDelta;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object other) => other is Vector3 v && this == v;
        public override int GetHashCode() => (x, y, z).GetHashCode();
        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;

        Vector3 localPosition, localEulerAngles;

        /// <summary>Where it is in the world: its offset along its parent's axes, from its parent.</summary>
        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.Along(localPosition);
            set
            {
                Vector3 offset = parentTransform == null ? value : value - parentTransform.position;
                localPosition = parentTransform == null ? value : new Vector3(Vector3.Dot(offset, parentTransform.right), Vector3.Dot(offset, parentTransform.up), Vector3.Dot(offset, parentTransform.forward));
            }
        }

        /// <summary>Pitch (x) and yaw (y) in degrees turn the axes, added to the parent's; roll (z) is kept but turns nothing.</summary>
        public Vector3 eulerAngles
        {
            // A child's angles add to its parent's one axis at a time, and roll turns no axis.
            // Unity composes whole rotations, so with a parent that both pitches and yaws, a
            // child's axes and world angles here differ from Unity's.
            get => parentTransform == null ? localEulerAngles : parentTransform.eulerAngles + localEulerAngles;
            set => localEulerAngles = parentTransform == null ? value : value - parentTransform.eulerAngles;
        }

        public Quaternion rotation { get => Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z); set => eulerAngles = value.eulerAngles; }

        float Pitch => eulerAngles.x * (float)Math.PI / 180;
        float Yaw => eulerAngles.y * (float)Math.PI / 180;
        public Vector3 forward => new Vector3((float)(Math.Sin(Yaw) * Math.Cos(Pitch)), (float)-Math.Sin(Pitch), (float)(Math.Cos(Yaw) * Math.Cos(Pitch)));
        public Vector3 right => new Vector3((float)Math.Cos(Yaw), 0, (float)-Math.Sin(Yaw));
        public Vector3 up => new Vector3((float)(Math.Sin(Yaw) * Math.Sin(Pitch)), (float)Math.Cos(Pitch), (float)(Math.Cos(Yaw) * Math.Sin(Pitch)));

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 worldPosition = position, worldAngles = eulerAngles;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = worldPosition;
                eulerAngles = worldAngles;
            }
        }

        public Transform root => parentTransform == null ? this : parentTransform.root;
        public Transform GetChild(int index) => children[index];

        public void LookAt(Transform target) { LookAt(target.position); }

        public void LookAt(Vector3 point)
        {
            Vector3 d = point - position;
            if (d.magnitude < 1e-5f) return;
            float yaw = (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI);
            float pitch = (float)(Math.Atan2(-d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI);
            eulerAngles = new Vector3((pitch + 360) % 360, (yaw + 360) % 360, 0);
        }

        Vector3 Along(Vector3 v) => right * v.x + up * v.y + forward * v.z;

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 translation)
        {
            position += Along(translation);
        }
    }
}
