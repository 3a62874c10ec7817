// Stand-in for Unity's UI, navigation and scene-management modules, with no rendering: a
// navigation agent walks in a straight line to its destination.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        float fill = 1;
        public Sprite sprite;

        public float fillAmount
        {
            get => fill;
            set => fill = Math.Clamp(value, 0, 1);
        }
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public Vector3 destination;

        public void SetDestination(Vector3 target) => destination = target;

        public void Move(Vector3 offset) => transform.position = transform.position + offset;

        /// <summary>
        /// Walks straight to the destination through anything, unlike Unity's agent, which follows
        /// a path on the baked NavMesh.
        /// </summary>
        void Update()
        {
            var way = destination - transform.position;
            if (way.magnitude > 0)
            {
                transform.forward = way.normalized;
                transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
}
