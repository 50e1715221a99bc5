/*
 * Does the game's part, run from the repo root: loads the mod, sets up a map, selects two walls and
 * clicks the command as a player would, printing what comes back.
 */
using Replace_Stuff;
using RimWorld;
using Verse;

ModLoader.Load(".");
Map map = new();
ThingDef wall = new() { label = "wall", stuffCategories = ["Stony"] };
ReplaceFrames.framedDefs.Add(wall);
ThingDef[] stuffs = [.. new[] { "granite", "marble", "limestone" }.Select(label => new ThingDef { label = label, stuffProps = ["Stony"] })];
foreach (ThingDef stuff in stuffs)
    map.resourceCounter.AllCountedAmounts[stuff] = 1;
map.listerThings.AddRange([new() { def = stuffs[0] }, new() { def = stuffs[1] }]);
Building graniteWall = new() { def = wall, Stuff = stuffs[0], Map = map, Faction = Faction.OfPlayer };
Find.Selector.SelectedObjects = [graniteWall, new Building { def = wall, Stuff = stuffs[1], Map = map }];

Command_Action command = (Command_Action)graniteWall.GetGizmos().Single();
Console.WriteLine($"{command.defaultLabel}: {command.defaultDesc}");
command.action();
FloatMenu menu = Find.WindowStack.Single();
Console.WriteLine(string.Join(", ", menu.Select(option => option.Label)));
menu[0].action();
Console.WriteLine(graniteWall.BeingReplacedByNewThing().Stuff.label);
command.action();
Console.WriteLine(Messages.received.Single().Item1);
