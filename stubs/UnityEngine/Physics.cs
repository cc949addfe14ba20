// Stand-in for the Unity engine's physics, with no simulation: Rigidbody keeps its velocity and the forces
// added to it, colliders keep their settings, the host delivers OnTriggerEnter/OnCollisionEnter with
// SendMessage, and Physics.Raycast tests a ray against the boxes of the enabled BoxColliders.
namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity, centerOfMass;
        public float mass = 1f;
        public bool isKinematic;
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

        /// <summary>Changes the velocity as one physics step of Time.fixedDeltaTime would.</summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            // Unity adds the force during the next physics step, but here the velocity changes at
            // once and nothing else moves the body.
            if (isKinematic) return;
            switch (mode)
            {
                case ForceMode.Force: velocity += force * Time.fixedDeltaTime / mass; break;
                case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
                case ForceMode.Impulse: velocity += force / mass; break;
                default: velocity += force; break;
            }
        }
    }

    public class Collider : Component
    {
        bool isEnabled = true;
        public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
        public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
    }

    public class WheelCollider : Collider
    {
        public float steerAngle, motorTorque, brakeTorque, radius = 0.5f, rpm;
        /// <summary>The wheel's pose is its transform's: no suspension is simulated.</summary>
        public void GetWorldPose(out Vector3 pos, out Quaternion quat)
        {
            pos = transform.position;
            quat = transform.rotation;
        }
    }

    public class Collision
    {
        public GameObject gameObject;
        public Collision(GameObject other) { gameObject = other; }
        public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
        public Transform transform { get { return gameObject.transform; } }
        public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 GetPoint(float distance) { return origin + direction * distance; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, Mathf.Infinity); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit { distance = Mathf.Infinity };
            foreach (GameObject go in Host.AllObjects())
            {
                if (!go.activeInHierarchy) continue;
                // Only enabled BoxColliders are tested, so a ray never hits sphere, capsule or
                // mesh colliders, which Unity's Physics.Raycast does test.
                foreach (BoxCollider box in go.GetComponents<BoxCollider>())
                {
                    if (!box.enabled) continue;
                    float d = HitBox(ray, box);
                    if (d >= 0 && d <= maxDistance && d < hitInfo.distance)
                        hitInfo = new RaycastHit { distance = d, point = ray.GetPoint(d), collider = box };
                }
            }
            return hitInfo.collider != null;
        }

        /// <summary>The distance along the ray to the box (in the box's own space, slab test), or -1.</summary>
        static float HitBox(Ray ray, BoxCollider box)
        {
            Matrix4x4 toLocal = box.transform.worldToLocalMatrix;
            Vector3 o = toLocal.MultiplyPoint3x4(ray.origin) - box.center, d = toLocal.MultiplyVector(ray.direction);
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float half = box.size[i] / 2;
                if (Mathf.Abs(d[i]) < 1e-9f) { if (o[i] < -half || o[i] > half) return -1; continue; }
                float t1 = (-half - o[i]) / d[i], t2 = (half - o[i]) / d[i];
                near = Mathf.Max(near, Mathf.Min(t1, t2));
                far = Mathf.Min(far, Mathf.Max(t1, t2));
            }
            if (near > far || far < 0) return -1;
            float t = near >= 0 ? near : 0;
            return (box.transform.localToWorldMatrix.MultiplyVector(d * t)).magnitude;
        }
    }
}
