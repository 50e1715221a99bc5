/*
 * A small working replacement for the Replace_Stuff members the mod calls, not that mod.
 */
using Verse;

namespace Replace_Stuff;

public class ReplaceFrame : Thing
{
    public Thing oldThing;
}

public static class ReplaceFrames
{
    public static HashSet<ThingDef> framedDefs = [];

    public static bool HasReplaceFrame(this ThingDef def) => framedDefs.Contains(def);

    public static ReplaceFrame BeingReplacedByNewThing(this Thing thing) =>
        thing.Map.listerThings.OfType<ReplaceFrame>().FirstOrDefault(f => f.oldThing == thing);
}

public static class Designator_ReplaceStuff
{
    public static bool CanReplaceStuffFor(ThingDef stuff, Thing thing) =>
        stuff != thing.Stuff && stuff.stuffProps.Intersect(thing.def.stuffCategories).Any();

    public static void DoReplace(Thing thing, ThingDef stuff) => thing.Map.listerThings.Add(
        new ReplaceFrame { Stuff = stuff, oldThing = thing });
}
