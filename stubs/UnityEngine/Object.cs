// Stand-in for the Unity engine and TextMesh Pro (not their code): objects, components and their copies.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int contador;
        internal readonly int id = ++contador;
        /// <summary>
        /// Only the bool conversion reads this flag. == is not overloaded, so a destroyed object
        /// still compares unequal to null, unlike in Unity, whose Object overloads it.
        /// </summary>
        internal bool destroyed;
        string nome;

        public virtual string name { get => nome; set => nome = value; }

        /// <summary>False when null or destroyed, as in Unity.</summary>
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;

        /// <summary>Copies the object and its components into the scene (see Copiar).</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name + "(Clone)", true) { tag = original.tag, layer = original.layer };
            clone.activeSelf = original.activeSelf;
            var mapa = new Dictionary<object, object> { [original] = clone, [original.transform] = clone.transform };
            foreach (var c in original.components.Where(c => !(c is Transform)))
            {
                var copia = (Component)Activator.CreateInstance(c.GetType(), true);
                copia.gameObject = clone;
                clone.components.Add(copia);
                mapa[c] = copia;
            }
            foreach (var par in mapa.ToList())
                if (par.Key is Component c)
                    CopiarCampos(c, par.Value, mapa);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }

        /// <summary>Copies the fields Unity serializes: references to the original's own parts point at
        /// the clone's, and each [Serializable] plain class gets its own copy.</summary>
        static void CopiarCampos(object de, object para, Dictionary<object, object> mapa)
        {
            for (var t = de.GetType(); t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField)) || t.Assembly == typeof(Object).Assembly || !(de is Object)))
                        f.SetValue(para, Copiar(f.GetValue(de), mapa));
        }

        static object Copiar(object valor, Dictionary<object, object> mapa)
        {
            if (valor == null) return null;
            if (mapa.TryGetValue(valor, out var copia)) return copia;
            var t = valor.GetType();
            if (valor is Object || t.IsValueType || !t.IsDefined(typeof(SerializableAttribute), false) || t.Assembly == typeof(object).Assembly)
                return valor;
            copia = Activator.CreateInstance(t, true);
            CopiarCampos(valor, copia, mapa);
            return copia;
        }

        /// <summary>Removes the object at the end of the frame.</summary>
        public static void Destroy(Object obj) => Engine.Remover(obj, 0);

        /// <summary>Removes the object after t seconds of scaled time.</summary>
        public static void Destroy(Object obj, float t) => Engine.Remover(obj, t);
    }

    public class ScriptableObject : Object { }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        /// <summary>
        /// Any string is accepted as a tag here, while Unity throws on a tag not defined in the
        /// project.
        /// </summary>
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool naCena)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (naCena) Engine.Objects.Add(this);
        }

        /// <summary>Host: a prefab, kept out of the scene; its clones join it.</summary>
        public static GameObject Prefab(string name) => new GameObject(name, false);

        /// <summary>
        /// Only the flag changes, whereas Unity also sends OnEnable or OnDisable.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();

        /// <summary>Host: the object's live components of type T.</summary>
        public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();

        /// <summary>The stand-in keeps no hierarchy, so this looks at the object itself.</summary>
        public T GetComponentInChildren<T>() => GetComponent<T>();

        /// <summary>The live, active scene object with this tag, or null.</summary>
        public static GameObject FindWithTag(string tag) => Engine.Objects.FirstOrDefault(o => o.tag == tag && o.activeSelf && !o.destroyed);

        /// <summary>Host: adds a component as the scene's inspector would, with those that it requires
        /// first, and empty [Serializable] plain-class fields filled as Unity's serializer does.</summary>
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(r.type.IsInstanceOfType)) AddComponent(r.type);
            // This method calls no Awake, which Unity's AddComponent runs at once on an active
            // object.
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            for (var t = type; t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && f.GetValue(c) == null && f.FieldType.IsClass
                        && f.FieldType.IsDefined(typeof(SerializableAttribute), false) && f.FieldType.Assembly != typeof(object).Assembly
                        && !typeof(Object).IsAssignableFrom(f.FieldType))
                        f.SetValue(c, Activator.CreateInstance(f.FieldType, true));
            return c;
        }
    }

    public class Component : Object
    {
        [NonSerialized] GameObject dono;
        public GameObject gameObject { get => dono; internal set => dono = value; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool started;

        public void Invoke(string methodName, float time) => Engine.Agendar(this, methodName, time, 0);

        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.Agendar(this, methodName, time, repeatRate);

        public void CancelInvoke() => Engine.Cancelar(this);

        public bool IsInvoking(string methodName) => Engine.Agendado(this, methodName);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 right => rotation.Rotate(new Vector3(1, 0, 0));
        public Vector3 up => rotation.Rotate(new Vector3(0, 1, 0));
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public readonly string header;
        public HeaderAttribute(string header) { this.header = header; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public readonly float min, max;
        public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }
}
