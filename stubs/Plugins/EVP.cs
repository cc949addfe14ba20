// Stand-in for the vehicle-physics package (namespace EVP) as the scripts use it. Its physics is not
// rebuilt, this is a plain stand-in: VehicleController only holds its inputs, RigidbodyPause holds a
// Rigidbody still, and the camera modes that VehicleCameraController drives move the camera for real.
using System;
using UnityEngine;

namespace EVP
{
    /// <summary>The car's controller: its steering input, clamped to -1..1, and maximum steer angle.</summary>
    public class VehicleController : MonoBehaviour
    {
        public float maxSteerAngle = 35f;
        float m_steerInput;
        public float steerInput { get { return m_steerInput; } set { m_steerInput = Mathf.Clamp(value, -1f, 1f); } }
    }

    /// <summary>While pause is set, the Rigidbody on this object is held still and kinematic; clearing it
    /// lets the body go, kinematic again only if it was before.</summary>
    public class RigidbodyPause : MonoBehaviour
    {
        public static RigidbodyPause Instance;
        Rigidbody m_rigidbody;
        bool m_pause, m_wasKinematic;

        public bool pause
        {
            get { return m_pause; }
            set
            {
                if (value == m_pause) return;
                m_pause = value;
                if (m_rigidbody == null) m_rigidbody = GetComponent<Rigidbody>();
                if (m_rigidbody == null) return;
                if (value) { m_wasKinematic = m_rigidbody.isKinematic; Hold(); }
                else m_rigidbody.isKinematic = m_wasKinematic;
            }
        }

        void Awake() { Instance = this; m_rigidbody = GetComponent<Rigidbody>(); }
        void FixedUpdate() { if (m_pause) Hold(); }
        void Update() { if (m_pause) Hold(); }
        void Hold()
        {
            if (m_rigidbody == null) return;
            m_rigidbody.velocity = Vector3.zero;
            m_rigidbody.angularVelocity = Vector3.zero;
            m_rigidbody.isKinematic = true;
        }
    }

    /// <summary>Per-car camera settings: the point the camera looks at instead of the car's origin.</summary>
    public class VehicleViewConfig : MonoBehaviour
    {
        public Transform lookAtPoint;
    }

    /// <summary>One camera mode of VehicleCameraController. Each call gets the camera's transform, the
    /// target and the target's offset (its centre of mass in world axes); a null target is left alone.</summary>
    [Serializable]
    public abstract class CameraMode
    {
        [NonSerialized] public MonoBehaviour controller;
        public virtual void Initialize(Transform self) { }
        public virtual void SetViewConfig(VehicleViewConfig viewConfig) { }
        public virtual void OnEnable(Transform self, Transform target, Vector3 targetOffset) { }
        public virtual void OnDisable(Transform self, Transform target, Vector3 targetOffset) { }
        public virtual void Reset(Transform self, Transform target, Vector3 targetOffset) { Update(self, target, targetOffset); }
        public virtual void Update(Transform self, Transform target, Vector3 targetOffset) { }
    }

    /// <summary>The camera sits at the target's position with its rotation.</summary>
    [Serializable]
    public class CameraAttachTo : CameraMode
    {
        public override void Update(Transform self, Transform target, Vector3 targetOffset)
        {
            if (target == null) return;
            self.position = target.position;
            self.rotation = target.rotation;
        }
    }

    /// <summary>The camera stays distance behind and height above the target, easing after its heading
    /// and height (the damping is per second), and looks at it.</summary>
    [Serializable]
    public class CameraSmoothFollow : CameraMode
    {
        public float distance = 10f, height = 5f;
        public float heightDamping = 2f, rotationDamping = 3f;

        public override void Reset(Transform self, Transform target, Vector3 targetOffset)
        {
            if (target == null) return;
            Vector3 point = target.position + targetOffset;
            Place(self, point, target.eulerAngles.y, point.y + height);
        }
        public override void Update(Transform self, Transform target, Vector3 targetOffset)
        {
            if (target == null) return;
            Vector3 point = target.position + targetOffset;
            float yaw = Mathf.LerpAngle(self.eulerAngles.y, target.eulerAngles.y, rotationDamping * Time.deltaTime);
            float y = Mathf.Lerp(self.position.y, point.y + height, heightDamping * Time.deltaTime);
            Place(self, point, yaw, y);
        }
        void Place(Transform self, Vector3 point, float yaw, float y)
        {
            Vector3 p = point - Quaternion.Euler(0, yaw, 0) * Vector3.forward * distance;
            p.y = y;
            self.position = p;
            self.LookAt(point);
        }
    }

    /// <summary>The camera orbits the target at distance: dragging with the left mouse button turns it by
    /// the mouse's move since the last frame (degrees per pixel), the pitch kept within its limits.</summary>
    [Serializable]
    public class CameraMouseOrbit : CameraMode
    {
        public float distance = 10f;
        public float sensitivity = 0.25f;
        public float startPitch = 20f, minPitch = -20f, maxPitch = 80f;
        float m_yaw, m_pitch;
        bool m_dragging;
        Vector3 m_lastMouse;

        public override void Reset(Transform self, Transform target, Vector3 targetOffset)
        {
            if (target == null) return;
            m_yaw = target.eulerAngles.y;
            m_pitch = startPitch;
            m_dragging = false;
            Place(self, target.position + targetOffset);
        }
        public override void OnDisable(Transform self, Transform target, Vector3 targetOffset) { m_dragging = false; }
        public override void Update(Transform self, Transform target, Vector3 targetOffset)
        {
            if (target == null) return;
            if (Input.GetMouseButton(0))
            {
                if (m_dragging)
                {
                    Vector3 delta = Input.mousePosition - m_lastMouse;
                    m_yaw += delta.x * sensitivity;
                    m_pitch = Mathf.Clamp(m_pitch - delta.y * sensitivity, minPitch, maxPitch);
                }
                m_dragging = true;
                m_lastMouse = Input.mousePosition;
            }
            else m_dragging = false;
            Place(self, target.position + targetOffset);
        }
        void Place(Transform self, Vector3 point)
        {
            Quaternion r = Quaternion.Euler(m_pitch, m_yaw, 0);
            self.rotation = r;
            self.position = point - r * Vector3.forward * distance;
        }
    }

    /// <summary>The camera keeps its position and turns to look at the target.</summary>
    [Serializable]
    public class CameraLookAt : CameraMode
    {
        public override void Update(Transform self, Transform target, Vector3 targetOffset)
        {
            if (target != null) self.LookAt(target.position + targetOffset);
        }
    }
}
