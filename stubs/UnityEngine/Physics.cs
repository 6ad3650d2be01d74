// Stand-in for the Unity engine (not Unity itself): physics, camera, sprite and audio components
// that hold plain values. No physics engine, renderer or sound device: contacts come from the host,
// a body moves only by its velocity, and a sound that plays is printed.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public float mass = 1;
        public Vector2 velocity;
        public float angularVelocity;
        public PhysicsMaterial2D sharedMaterial;

        public void AddTorque(float torque)
        {
            angularVelocity += torque / mass;
        }
    }

    public class PhysicsMaterial2D : Object
    {
        public float friction;
        public float bounciness;
    }

    public struct JointMotor2D
    {
        public float motorSpeed;
        public float maxMotorTorque;
    }

    public struct JointSuspension2D
    {
        public float dampingRatio;
        public float frequency;
        public float angle;
    }

    public class WheelJoint2D : Behaviour
    {
        public bool useMotor;
        public JointMotor2D motor;
        public JointSuspension2D suspension;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class Collision2D
    {
        public Transform transform;
    }

    public struct RaycastHit2D
    {
        public Transform transform;
        public Vector2 point;
    }

    public static class Physics2D
    {
        /// <summary>
        /// Casts down: each non-trigger collider stands for the flat line at its height, and the
        /// nearest one below the origin is hit.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            Collider2D hit = Player.objects
                .Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<Collider2D>())
                .Where(c => c.enabled && !c.isTrigger && c.transform.position.y <= origin.y)
                .OrderByDescending(c => c.transform.position.y)
                .FirstOrDefault();
            return hit == null ? new RaycastHit2D() : new RaycastHit2D { transform = hit.transform, point = new Vector2(origin.x, hit.transform.position.y) };
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
    }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public float pitch = 1;
        public bool isPlaying;

        public void Play()
        {
            if (!mute)
            {
                Console.WriteLine("(sound) " + gameObject.name);
            }
            isPlaying = true;
            Player.playing.Add(this);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
