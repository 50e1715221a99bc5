/*
 * The jobs of ../shared/jobs.md, the mod loaded from the repo root.
 */
using Replace_Stuff;
using RimWorld;
using Verse;
using Xunit;

namespace Tests;

public class ModTests
{
    static readonly ThingDef Wall = new() { label = "wall", stuffCategories = ["Stony"] };
    readonly Map map = new();

    static ModTests()
    {
        Environment.CurrentDirectory = AppContext.BaseDirectory + "/../../../..";
        ModLoader.Load(".");
        ReplaceFrames.framedDefs.Add(Wall);
    }

    ThingDef Stuff(string label)
    {
        ThingDef stuff = new() { label = label, stuffProps = ["Stony"] };
        map.resourceCounter.AllCountedAmounts[stuff] = 1;
        map.listerThings.Add(new() { def = stuff });
        return stuff;
    }

    Building Build(ThingDef stuff, Faction faction = null)
    {
        Building wall = new() { def = Wall, Stuff = stuff, Map = map, Faction = faction ?? Faction.OfPlayer };
        map.listerThings.Add(wall);
        return wall;
    }

    static List<string> Click(params Building[] selected)
    {
        Find.Selector.SelectedObjects = [.. selected];
        Find.WindowStack.Clear();
        ((Command_Action)selected[0].GetGizmos().Last()).action();
        return Find.WindowStack.SingleOrDefault()?.Select(o => o.Label).ToList();
    }

    [Fact]
    public void StartupAppliesThePatchOnce()
    {
        ModLoader.Load(".");
        Assert.Single(Build(Stuff("granite")).GetGizmos());
    }

    [Fact]
    public void GizmoGoesToFramedBuildingsOnly()
    {
        Building granite = Build(Stuff("granite"));
        Command_Action command = (Command_Action)granite.GetGizmos().Last();
        Assert.Equal(["Replace Granite", "Replace the Granite of this Wall with another stuff."], [command.defaultLabel, command.defaultDesc]);
        Assert.Empty(new Building { def = new() }.GetGizmos());
    }

    [Fact]
    public void MenuOffersFittingStuffOnTheMapForTargetsOnlyByLabel()
    {
        ThingDef marble = Stuff("marble"), granite = Stuff("granite");
        Building graniteWall = Build(granite), replaced = Build(marble);
        Designator_ReplaceStuff.DoReplace(replaced, granite);
        Assert.Equal(["Marble"], Click(graniteWall, replaced, Build(marble, new())));
        Assert.Null(Click(replaced));
        Assert.Equal(("NoStuffsToBuildWith", MessageTypeDefOf.RejectInput), Messages.received.Last());
    }

    [Fact]
    public void PickingQueuesReplacementOnlyWhereTheStuffFits()
    {
        ThingDef marble = Stuff("marble");
        Building granite = Build(Stuff("granite"));
        Click(granite, Build(marble));
        Find.WindowStack[0][1].action();
        ReplaceFrame frame = Assert.Single(map.listerThings.OfType<ReplaceFrame>());
        Assert.Equal((granite, marble), (frame.oldThing, frame.Stuff));
    }
}
