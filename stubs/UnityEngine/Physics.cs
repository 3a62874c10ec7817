// Stand-in for the Unity engine's colliders and animation. No real physics: a collider is a box
// for the engine's trigger check, and an animation only remembers the clip that plays.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;

        internal virtual (Vector3 center, Vector3 size) box => (transform.position, new Vector3(1, 1, 1));
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal override (Vector3 center, Vector3 size) box => (transform.position + center, size);
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
        public float height = 2;

        internal override (Vector3 center, Vector3 size) box => (transform.position, new Vector3(2 * radius, height, 2 * radius));
    }

    public class CharacterController : Collider
    {
        public bool isGrounded { get; private set; }
        public float radius = 0.5f;
        public float height = 2;

        internal override (Vector3 center, Vector3 size) box => (transform.position, new Vector3(2 * radius, height, 2 * radius));

        /// <summary>
        /// Moves by the motion but not below the ground at y = 0, where it is grounded.
        /// </summary>
        public void Move(Vector3 motion)
        {
            var position = transform.position + motion;
            isGrounded = position.y <= 0;
            if (isGrounded)
            {
                position.y = 0;
            }
            transform.position = position;
        }
    }

    public class Animation : Behaviour
    {
        string playing;

        public void Play(string animation) => playing = animation;

        public void CrossFade(string animation) => playing = animation;

        public void Stop(string name)
        {
            if (playing == name)
            {
                playing = null;
            }
        }

        public bool IsPlaying(string name) => playing == name;
    }

    public class AnimationClip : Object
    {
        public float length;
    }
}
