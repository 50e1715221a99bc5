/*
 * A stand-in for the game, not the game: what the mod calls.
 */
using Verse;

namespace RimWorld;

public class Faction
{
    public static Faction OfPlayer = new();
}

public class MessageTypeDef : Def;

public static class MessageTypeDefOf
{
    public static MessageTypeDef RejectInput = new();
}

public static class Messages
{
    public static List<(string, MessageTypeDef)> received = [];

    public static void Message(string text, MessageTypeDef type) => received.Add((text, type));
}
