/*
 * Invokes the plugin's private lifecycle methods by reflection, then passes snipe states through
 * ModifyBullet and prints each bullet's masks, both before and after unloading.
 */
#:project src
#:property PublishAot=false
using System.Reflection;
using EntityStates.Railgunner.Scope;
using EntityStates.Railgunner.Weapon;
using RoR2;
using UnityEngine;

// Does the host's part: the engine wakes the plugin, the game fires snipes, then the plugin unloads.
var plugin = new RailgunnerWallshot.Plugin();
Call("Awake");
var machine = new GameObject().AddComponent<EntityStateMachine>();
var snipe = new BaseFireSnipe { outer = machine };
Fire(new FireSnipeHeavy());
Fire(snipe);
machine.state = new BaseActive();
Fire(snipe);
Call("OnDestroy");
Fire(new FireSnipeHeavy());

// Only non-public instance methods are found; a misspelled name gives null, so Invoke throws.
void Call(string name) => typeof(RailgunnerWallshot.Plugin).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(plugin, null);

void Fire(BaseFireSnipe shot) {
    // Both masks start at -1, all bits set, so any bit ModifyBullet clears shows in the printout.
    var bullet = new BulletAttack { hitMask = -1, stopperMask = -1 };
    shot.ModifyBullet(bullet);
    Console.WriteLine($"{shot.GetType().Name}: hitMask {bullet.hitMask}, stopperMask {bullet.stopperMask}");
}
