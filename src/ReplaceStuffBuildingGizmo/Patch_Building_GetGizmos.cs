/*
 * A Harmony postfix passes through a building's own gizmos and, if the building's def has a
 * replace frame, adds one command labelled with its current material. Clicking it runs ShowMenu,
 * which reads the whole current selection at that moment, not just the clicked building, and keeps
 * player buildings that are not already being replaced. It offers stuff from the map's counted
 * resources that fits at least one of those buildings. Picking an option queues replacement on
 * each kept building that stuff fits.
 */
using System.Collections.Generic;
using System.Linq;
using HarmonyLib;
using RimWorld;
using Verse;
using Replace_Stuff;

namespace ReplaceStuffBuildingGizmo;

/// <summary>
/// Appends a "Replace Stuff" gizmo to buildings that have a replace frame,
/// so swapping material can be triggered straight from the selection panel.
/// </summary>
[HarmonyPatch(typeof(Building), nameof(Building.GetGizmos))]
internal static class Patch_Building_GetGizmos
{
    // Choose stuff, then queue replacement on every selected building that
    // this stuff actually fits.
    private static void ShowMenu(Thing representative)
    {
        Map map = representative.Map;
        List<Building> selected = [.. Find.Selector.SelectedObjects.OfType<Building>()];
        // Player-only, not already part of an ongoing replacement.
        List<Building> targets = [.. selected
            .Where(b => b.def.HasReplaceFrame()
                && b.Faction == Faction.OfPlayer
                && b.BeingReplacedByNewThing() == null)];

        // Candidates are the resource counter's keys; god mode skips the on-map presence check,
        // and a stuff is listed if any one target accepts it.
        List<ThingDef> stuffList = [.. map.resourceCounter.AllCountedAmounts.Keys
            .Where(s => s.IsStuff
                && (DebugSettings.godMode || map.listerThings.ThingsOfDef(s).Count > 0)
                && targets.Any(t => Designator_ReplaceStuff.CanReplaceStuffFor(s, t)))
            .OrderBy(s => s.LabelCap.ToString())];

        if (stuffList.Count == 0)
        {
            Messages.Message("NoStuffsToBuildWith".Translate(), MessageTypeDefOf.RejectInput);
            return;
        }

        List<FloatMenuOption> options = [.. stuffList.Select(stuff =>
            new FloatMenuOption(stuff.LabelCap, delegate
            {
                foreach (Building target in targets)
                {
                    // Checked again for each target, because a menu entry only guarantees that the
                    // stuff fits at least one target.
                    if (Designator_ReplaceStuff.CanReplaceStuffFor(stuff, target))
                        Designator_ReplaceStuff.DoReplace(target, stuff);
                }
            }, stuff))];
        Find.WindowStack.Add(new FloatMenu(options));
    }

    static IEnumerable<Gizmo> Postfix(IEnumerable<Gizmo> __result, Building __instance)
    {
        foreach (Gizmo g in __result) yield return g;

        if (!__instance.def.HasReplaceFrame()) yield break;

        // Buildings not made from stuff fall back to their own def label.
        string stuffLabel = __instance.def.MadeFromStuff ? __instance.Stuff.LabelCap : __instance.def.LabelCap;

        yield return new Command_Action
        {
            defaultLabel = "GBSG_ReplaceStuffGizmoLabel".Translate(stuffLabel),
            defaultDesc = "GBSG_ReplaceStuffGizmoDesc".Translate(stuffLabel, __instance.def.LabelCap.RawText),
            icon = Widgets.GetIconFor(__instance.def),
            action = () => ShowMenu(__instance)
        };
    }
}
