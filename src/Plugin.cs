/*
 * Loads Harmony patches when the plugin wakes and removes them when it is destroyed. The patch
 * runs after BaseFireSnipe.ModifyBullet and clears the world layer from the bullet's hit and
 * stopper masks, so shots pass through terrain. This applies to heavy and light snipes, or when
 * any state machine on the same object is in a BaseActive state.
 */
using System.Reflection;
using BepInEx;
using EntityStates.Railgunner.Scope;
using EntityStates.Railgunner.Weapon;
using HarmonyLib;
using RoR2;
using UnityEngine;

namespace RailgunnerWallshot {
    [BepInPlugin("obdeza.railgunnerwallshot", "Railgunner Wallhacks", "1.0.0")]
    public sealed class Plugin : BaseUnityPlugin {
        Harmony harmony;

        void Awake() {
            harmony = new Harmony("obdeza.railgunnerwallshot");
            // Applies every HarmonyPatch class in this assembly, including
            // ScopedTerrainPenetration.
            harmony.PatchAll(typeof(Plugin).Assembly);
            Logger.LogInfo("Railgunner Wallhacks ready: rifle shots and scoped specials ignore terrain.");
        }

        void OnDestroy() {
            if (harmony != null)
                harmony.UnpatchSelf();
        }
    }

    [HarmonyPatch(typeof(BaseFireSnipe), nameof(BaseFireSnipe.ModifyBullet))]
    static class ScopedTerrainPenetration {
        /// <summary>
        /// Runs after other postfixes, so world bits they set are still cleared.
        /// </summary>
        [HarmonyPriority(Priority.Last)]
        static void Postfix(BaseFireSnipe __instance, BulletAttack bulletAttack) {
            if (bulletAttack == null || !Eligible(__instance))
                return;
            // AND with the complement clears only the world bits and keeps every other layer.
            bulletAttack.hitMask = bulletAttack.hitMask & ~LayerIndex.world.mask;
            bulletAttack.stopperMask = bulletAttack.stopperMask & ~LayerIndex.world.mask;
        }

        internal static bool Eligible(BaseFireSnipe state) {
            if (state == null)
                return false;
            if (state is FireSnipeHeavy || state is FireSnipeLight)
                return true;
            // Unity's bool conversion also treats a destroyed outer object as missing.
            if (!state.outer)
                return false;
            foreach (var machine in state.outer.GetComponents<EntityStateMachine>()) {
                if (machine.state is BaseActive)
                    return true;
            }
            return false;
        }
    }
}
