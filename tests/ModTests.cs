/*
 * The jobs of ../shared/jobs.md, checked on what the example's run from the repo root leaves.
 */
using System.Reflection;
using Replace_Stuff;
using RimWorld;
using Verse;
using Xunit;

namespace Tests;

public class ModTests
{
    static readonly Building GraniteWall;

    static ModTests()
    {
        Environment.CurrentDirectory = AppContext.BaseDirectory + "/../../../..";
        // Climbs four folders from the test binaries to the repo root, the folder that the
        // example's relative paths expect.
        Assembly.Load("example").EntryPoint.Invoke(null, [null]);
        // The example runs once for the whole class, so every test checks the state left by that
        // single run rather than a fresh one.
        GraniteWall = (Building)Find.Selector.SelectedObjects[0];
    }

    [Fact]
    public void StartupAppliesThePatchOnce()
    {
        // Static constructors run at most once per type even when requested again, so a second
        // load should not add a second gizmo.
        ModLoader.Load(".");
        Assert.Single(GraniteWall.GetGizmos());
    }

    [Fact]
    public void GizmoIsLabelledWithTheMaterial() =>
        Assert.Equal("Replace Granite", ((Command_Action)GraniteWall.GetGizmos().Single()).defaultLabel);

    [Fact]
    public void MenuOffersFittingStuffOnTheMapForTargetsOnly()
    {
        Assert.Equal(["Marble"], Find.WindowStack.Single().Select(option => option.Label));
        // Only the example's second click posts a message, since its first click opened the menu.
        Assert.Equal(("NoStuffsToBuildWith", MessageTypeDefOf.RejectInput), Messages.received.Single());
    }

    [Fact]
    public void PickingQueuesReplacementWithThatStuff() =>
        Assert.Equal("marble", GraniteWall.BeingReplacedByNewThing().Stuff.label);
}
