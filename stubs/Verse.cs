/*
 * A stand-in for the game, not the game: what the mod calls, and ModLoader, the game's start.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using RimWorld;

namespace Verse;

public class StaticConstructorOnStartupAttribute : Attribute;

public struct TaggedString(string rawText)
{
    public string RawText => rawText;
    public override string ToString() => rawText;
    public static implicit operator string(TaggedString s) => s.RawText;
}

public class Def
{
    public string label;
    public TaggedString LabelCap => new(char.ToUpper(label[0]) + label.Substring(1));
}

public class ThingDef : Def
{
    public List<string> stuffCategories = [], stuffProps;
    public bool IsStuff => stuffProps != null;
    public bool MadeFromStuff => stuffCategories.Count > 0;
}

public class Thing
{
    public ThingDef def, Stuff;
    public Map Map;
    public Faction Faction;
}

public class Building : Thing
{
    public virtual IEnumerable<Gizmo> GetGizmos() => [];
}

public class Map
{
    public ResourceCounter resourceCounter = new();
    public ListerThings listerThings = [];
}

public class ResourceCounter
{
    public Dictionary<ThingDef, int> AllCountedAmounts = [];
}

public class ListerThings : List<Thing>
{
    public List<Thing> ThingsOfDef(ThingDef def) => FindAll(t => t.def == def);
}

public class Selector
{
    public List<object> SelectedObjects = [];
}

public class WindowStack : List<FloatMenu>;

public static class Find
{
    public static Selector Selector = new();
    public static WindowStack WindowStack = [];
}

public class FloatMenu(List<FloatMenuOption> options) : List<FloatMenuOption>(options);

/// <summary>
/// shownItemForIcon is ignored here, while the game's option draws that def's icon beside the
/// label.
/// </summary>
public class FloatMenuOption(string label, Action action, ThingDef shownItemForIcon)
{
    public string Label = label;
    public Action action = action;
}

public class Gizmo;

public class Command_Action : Gizmo
{
    public string defaultLabel, defaultDesc, icon;
    public Action action;
}

public static class Widgets
{
    /// <summary>
    /// Gives the def's label as the icon, where the game's Widgets.GetIconFor returns a texture.
    /// </summary>
    public static string GetIconFor(ThingDef def) => def.label;
}

public static class DebugSettings
{
    public static bool godMode;
}

public static class ModLoader
{
    static Dictionary<string, string> keyed = [];

    /// <summary>
    /// Returns a plain string here, while the game's Translate returns a TaggedString.
    /// </summary>
    public static string Translate(this string key, params object[] args) =>
        keyed.TryGetValue(key, out string text) ? string.Format(text, args) : key;

    public static void Load(string folder)
    {
        foreach (string file in Directory.GetFiles(folder + "/Languages/English/Keyed", "*.xml"))
            foreach (XElement entry in XDocument.Load(file).Root.Elements())
                keyed[entry.Name.LocalName] = entry.Value;
        foreach (Type type in Directory.GetFiles(folder + "/Assemblies", "*.dll").Select(Assembly.LoadFrom).SelectMany(a => a.GetTypes()))
            if (type.IsDefined(typeof(StaticConstructorOnStartupAttribute)))
                RuntimeHelpers.RunClassConstructor(type.TypeHandle);
    }
}
