/*
 * Applies every Harmony patch class in this assembly once at game startup, under a fixed ID.
 */
using HarmonyLib;
using Verse;

namespace ReplaceStuffBuildingGizmo;

[StaticConstructorOnStartup]
public static class Bootstrap
{
    static Bootstrap()
    {
        var harmony = new Harmony("local.replacestuffgizmo");
        harmony.PatchAll();
    }
}
