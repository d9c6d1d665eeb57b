// A plain stand-in for the Unity engine, which can't be had here: a small 2D physics step with
// boxes only. Gravity and velocity move each body that isn't kinematic; a moving body is stopped,
// one axis at a time, by colliders that aren't moving bodies; pairs that touch, one of them a
// moving body, get collision messages. No rotation, friction, bounce or pushing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;

        /// <summary>
        /// A force over one physics step, on a body of mass 1.
        /// </summary>
        public void AddForce(Vector2 force)
        {
            velocity.x += force.x * Time.fixedDeltaTime;
            velocity.y += force.y * Time.fixedDeltaTime;
        }
    }

    public class Collider2D : Component
    {
    }

    /// <summary>
    /// Its box is the object's position ± |localScale| / 2.
    /// </summary>
    public class BoxCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
        /// <summary>
        /// The other object of the pair.
        /// </summary>
        public GameObject gameObject;
    }

    public static class Physics2D
    {
        const float gravity = -9.81f;
        /// <summary>
        /// Boxes this close count as touching; boxes must reach this far into each other to block.
        /// </summary>
        const float touch = 0.001f;

        internal static readonly List<(GameObject, GameObject)> contacts = new List<(GameObject, GameObject)>();

        /// <summary>
        /// The colliders on a layer in layerMask whose box meets the circle.
        /// </summary>
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
        {
            var found = new List<Collider2D>();
            foreach (BoxCollider2D box in World.InScene<BoxCollider2D>())
            {
                Transform t = box.transform;
                float dx = System.Math.Max(System.Math.Abs(point.x - t.position.x) - System.Math.Abs(t.localScale.x) / 2, 0);
                float dy = System.Math.Max(System.Math.Abs(point.y - t.position.y) - System.Math.Abs(t.localScale.y) / 2, 0);
                if ((layerMask & (1 << box.gameObject.layer)) != 0 && dx * dx + dy * dy <= radius * radius)
                    found.Add(box);
            }
            return found.ToArray();
        }

        internal static void Step()
        {
            List<BoxCollider2D> boxes = World.InScene<BoxCollider2D>();
            foreach (Rigidbody2D body in World.InScene<Rigidbody2D>())
            {
                if (body.isKinematic)
                    continue;
                body.velocity.y += gravity * Time.fixedDeltaTime;
                Move(body, boxes, true);
                Move(body, boxes, false);
            }

            var now = new List<(GameObject, GameObject)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    if ((Moving(boxes[i]) || Moving(boxes[j])) && Depth(boxes[i].transform, boxes[j].transform, true) >= -touch && Depth(boxes[i].transform, boxes[j].transform, false) >= -touch)
                        now.Add((boxes[i].gameObject, boxes[j].gameObject));
                }
            }
            foreach ((GameObject a, GameObject b) in contacts)
            {
                if (!now.Contains((a, b)))
                    Send(a, b, "OnCollisionExit2D");
            }
            foreach ((GameObject a, GameObject b) in now)
                Send(a, b, contacts.Contains((a, b)) ? "OnCollisionStay2D" : "OnCollisionEnter2D");
            contacts.Clear();
            contacts.AddRange(now);
        }

        /// <summary>
        /// Moves the body along one axis by its velocity. A collider it runs into, or further into,
        /// stops it at that collider's side and zeroes its velocity on that axis.
        /// </summary>
        static void Move(Rigidbody2D body, List<BoxCollider2D> boxes, bool xAxis)
        {
            Transform t = body.transform;
            bool solid = body.GetComponent<BoxCollider2D>() != null;
            List<BoxCollider2D> blockers = boxes.FindAll(b => solid && !Moving(b) && b.gameObject != body.gameObject);
            List<float> before = blockers.ConvertAll(b => Overlaps(t, b.transform) ? Depth(t, b.transform, xAxis) : float.MinValue);
            float step = (xAxis ? body.velocity.x : body.velocity.y) * Time.fixedDeltaTime;
            t.position += xAxis ? new Vector3(step, 0, 0) : new Vector3(0, step, 0);
            for (int i = 0; i < blockers.Count; i++)
            {
                BoxCollider2D box = blockers[i];
                if (!Overlaps(t, box.transform) || Depth(t, box.transform, xAxis) <= before[i])
                    continue;
                Vector3 p = t.position;
                float reach = System.Math.Sign(step) * (Half(t, xAxis) + Half(box.transform, xAxis));
                if (xAxis)
                {
                    p.x = box.transform.position.x - reach;
                    body.velocity.x = 0;
                }
                else
                {
                    p.y = box.transform.position.y - reach;
                    body.velocity.y = 0;
                }
                t.position = p;
            }
        }

        static bool Moving(BoxCollider2D box)
        {
            Rigidbody2D body = box.GetComponent<Rigidbody2D>();
            return body != null && !body.isKinematic;
        }

        static bool Overlaps(Transform a, Transform b)
        {
            return Depth(a, b, true) > touch && Depth(a, b, false) > touch;
        }

        /// <summary>
        /// How far two boxes reach into each other on one axis; negative is the gap between them.
        /// </summary>
        static float Depth(Transform a, Transform b, bool xAxis)
        {
            float apart = xAxis ? a.position.x - b.position.x : a.position.y - b.position.y;
            return Half(a, xAxis) + Half(b, xAxis) - System.Math.Abs(apart);
        }

        static float Half(Transform t, bool xAxis)
        {
            return System.Math.Abs(xAxis ? t.localScale.x : t.localScale.y) / 2;
        }

        static void Send(GameObject a, GameObject b, string message)
        {
            World.Send(a, message, new Collision2D { gameObject = b });
            World.Send(b, message, new Collision2D { gameObject = a });
        }
    }
}
