/*
 * Gives the attached Rigidbody an instant, mass-independent velocity change along the normalized
 * direction whenever the key goes down through ControlFreak2 input.
 */
using UnityEngine;
 
namespace EVP
{
    [RequireComponent(typeof(Rigidbody))]
    public class RigidbodyImpulse : MonoBehaviour
    {
        private Rigidbody m_rigidbody;
        public float velocity = 6f;
        public Vector3 direction = Vector3.up;
        public KeyCode key = KeyCode.E;
 
        void OnEnable()
        {
            // Cached on each enable; RequireComponent makes sure the Rigidbody exists.
            m_rigidbody = GetComponent<Rigidbody>();
        }
 
        void Update()        
        {
            if (ControlFreak2.CF2Input.GetKeyDown(key))
            {
                m_rigidbody.AddForce(direction.normalized * velocity, ForceMode.VelocityChange);
            }
        }                   
    }
}
