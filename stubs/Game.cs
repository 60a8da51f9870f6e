// Stand-in for the game, its engine (Unity) and its mod loader (BepInEx): only what the plugin calls.
using System.Collections.Generic;
using System.Linq;
using RoR2;

namespace UnityEngine {
    public class Object {
        /// <summary>
        /// This stub only checks for null; Unity's conversion also gives false for a destroyed
        /// object.
        /// </summary>
        public static implicit operator bool(Object o) => o != null;
    }

    public sealed class GameObject {
        internal readonly List<MonoBehaviour> components = new List<MonoBehaviour>();

        public T AddComponent<T>() where T : MonoBehaviour, new() {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class MonoBehaviour : Object {
        public GameObject gameObject;

        public T[] GetComponents<T>() => gameObject.components.OfType<T>().ToArray();
    }
}

namespace HarmonyLib {
    public static class HarmonyExtensions {
        public static void UnpatchSelf(this Harmony harmony) => harmony.UnpatchAll(harmony.Id);
    }
}

namespace BepInEx {
    public sealed class BepInPlugin : System.Attribute {
        /// <summary>
        /// The arguments are discarded here; BepInEx's attribute keeps them as GUID, Name and
        /// Version.
        /// </summary>
        public BepInPlugin(string guid, string name, string version) { }
    }

    public class BaseUnityPlugin : UnityEngine.MonoBehaviour {
        protected readonly ConsoleLog Logger = new ConsoleLog();
    }

    public sealed class ConsoleLog {
        public void LogInfo(object data) => System.Console.WriteLine(data);
    }
}

namespace RoR2 {
    public sealed class BulletAttack {
        public int hitMask, stopperMask;
    }

    public struct LayerIndex {
        public static readonly LayerIndex world = new LayerIndex { mask = 1 };
        public int mask;
    }

    public class EntityStateMachine : UnityEngine.MonoBehaviour {
        public object state;
    }
}

namespace EntityStates.Railgunner.Weapon {
    public class BaseFireSnipe {
        public EntityStateMachine outer;

        public virtual void ModifyBullet(BulletAttack bulletAttack) { }
    }

    public class FireSnipeHeavy : BaseFireSnipe { }

    public class FireSnipeLight : BaseFireSnipe { }
}

namespace EntityStates.Railgunner.Scope {
    public class BaseActive { }
}
