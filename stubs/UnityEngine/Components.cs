// Stand-in for the Unity engine and TextMesh Pro (not their code): animator, sound, UI, scenes and text.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Keeps the parameters the scripts set; a trigger stays set until it is reset.</summary>
    public class Animator : Behaviour
    {
        [NonSerialized] readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        [NonSerialized] readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0;
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
        public void SetTrigger(string name) => bools[name] = true;
        public void ResetTrigger(string name) => bools[name] = false;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1;
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class MeshRenderer : Component
    {
        public Material material = new Material();
    }
}

namespace UnityEngine.UI
{
    /// <summary>value stays within 0 and maxValue.</summary>
    public class Slider : MonoBehaviour
    {
        float valor, maximo = 1;
        public float value { get => valor; set => valor = Math.Clamp(value, 0, maximo); }
        public float maxValue { get => maximo; set { maximo = value; this.value = valor; } }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads the scene at the end of the frame; an unknown name is an error and changes nothing.</summary>
        public static void LoadScene(string sceneName)
        {
            if (sceneName != null && Engine.Scenes.ContainsKey(sceneName)) Engine.proximaCena = sceneName;
            else Console.WriteLine($"Scene '{sceneName}' couldn't be loaded because it has not been added to the build settings");
        }
    }
}

namespace TMPro
{
    public class TextMeshPro : UnityEngine.MonoBehaviour
    {
        public string text = "";
    }

    public abstract class TMP_InputValidator : UnityEngine.ScriptableObject
    {
        public abstract char Validate(ref string text, ref int pos, char ch);
    }
}
