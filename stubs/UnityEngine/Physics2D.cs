// Stand-in for the Unity engine and TextMesh Pro (not their code): 2D bodies, box colliders and trigger messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public RigidbodyType2D bodyType;
        [NonSerialized] internal Vector2? destino;

        public Vector2 position { get => transform.position; set => transform.position = value; }

        /// <summary>The body moves there in the next physics step.</summary>
        public void MovePosition(Vector2 position) => destino = position;
    }

    public struct Bounds
    {
        public Vector3 min, max;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        /// <summary>Host: the box's size around the object's position.</summary>
        public Vector2 size = new Vector2(1, 1);

        /// <summary>
        /// This box ignores the collider's offset and the transform's scale, unlike Unity, whose
        /// Collider2D.bounds follows both.
        /// </summary>
        public Bounds bounds
        {
            get
            {
                var meio = new Vector3(size.x / 2, size.y / 2, 0);
                var p = transform.position;
                return new Bounds { min = p - meio, max = p + meio };
            }
        }
    }

    public class BoxCollider2D : Collider2D { }

    public class CapsuleCollider2D : Collider2D { }

    public static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> pares = new HashSet<(Collider2D, Collider2D)>();

        static IEnumerable<T> Vivos<T>() => Engine.Objects.Where(o => o.activeSelf && !o.destroyed).SelectMany(o => o.components.OfType<T>());

        /// <summary>A collider on a layer in the mask whose box comes within radius of point, else null.</summary>
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
            Vivos<Collider2D>().FirstOrDefault(c =>
            {
                if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) return false;
                var b = c.bounds;
                float dx = Math.Max(Math.Max(b.min.x - point.x, point.x - b.max.x), 0);
                float dy = Math.Max(Math.Max(b.min.y - point.y, point.y - b.max.y), 0);
                return dx * dx + dy * dy <= radius * radius;
            });

        internal static void Limpar() => pares.Clear();

        /// <summary>One physics step: bodies move, then triggers are told who entered, stays and left.</summary>
        internal static void Passo(float dt)
        {
            foreach (var rb in Vivos<Rigidbody2D>().ToList())
            {
                // Every body moves here by MovePosition or velocity whatever its bodyType, unlike
                // Unity, where a Static body does not move.
                rb.position = rb.destino ?? rb.position + rb.velocity * dt;
                rb.destino = null;
            }
            var cs = Vivos<Collider2D>().Where(c => c.enabled).OrderBy(c => c.id).ToList();
            var agora = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < cs.Count; i++)
                for (int j = i + 1; j < cs.Count; j++)
                {
                    Collider2D a = cs[i], b = cs[j];
                    Bounds caixaA = a.bounds, caixaB = b.bounds;
                    // Trigger messages here need no Rigidbody2D on either object, unlike Unity,
                    // which sends them only when at least one of the pair has one.
                    if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger)
                        && caixaA.min.x < caixaB.max.x && caixaB.min.x < caixaA.max.x && caixaA.min.y < caixaB.max.y && caixaB.min.y < caixaA.max.y)
                        agora.Add((a, b));
                }
            var antes = pares;
            pares = agora;
            foreach (var (a, b) in agora)
                Enviar(a, b, antes.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            foreach (var (a, b) in antes.Where(p => !agora.Contains(p)))
                Enviar(a, b, "OnTriggerExit2D");
        }

        static void Enviar(Collider2D a, Collider2D b, string mensagem)
        {
            foreach (var m in a.gameObject.components.OfType<MonoBehaviour>().ToList())
                if (!a.gameObject.destroyed) Engine.Chamar(m, mensagem, b);
            foreach (var m in b.gameObject.components.OfType<MonoBehaviour>().ToList())
                if (!b.gameObject.destroyed) Engine.Chamar(m, mensagem, a);
        }
    }
}
