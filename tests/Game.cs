using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A new game, started as the program starts it and played with the program's typed commands. The
/// program's assemblies are loaded afresh for it, so nothing carries over from another game.
/// </summary>
public sealed class Game : IDisposable
{
    sealed class Fresh : AssemblyLoadContext
    {
        public Fresh() : base(isCollectible: true) { }
        protected override Assembly Load(AssemblyName name) =>
            name.Name is "Stubs" or "Game" or "Example" ? LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll")) : null;
    }

    readonly Fresh context = new Fresh();
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;
    int read;

    public Game()
    {
        context.LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, "Example.dll"));
        Console.SetOut(output);
        Type("Host").GetMethod("Start").Invoke(null, null);
    }

    // What the commands print, from the end of the last play.
    public string Play(params string[] commands)
    {
        foreach (string command in commands) Type("Host").GetMethod("Execute").Invoke(null, new object[] { command });
        string played = output.ToString().Substring(read);
        read += played.Length;
        Assert.DoesNotContain("Exception", played);
        Assert.DoesNotContain("Error", played);
        return played;
    }

    // Buys a gun in the level's shop, equips it and fires it once.
    public string FireNew(string gun) =>
        Play("send HUD SwtichGunButtonPressed", "send PurchasePanel " + gun, "send PurchasePanel " + gun, "press 0 0 FireGun", "release");

    public string KillAll() => Play("hit Spikes Enemy1", "hit Spikes Enemy2", "hit Spikes Enemy3");

    // The store answers that the product was paid for.
    public void Pay(string product) => Type("GoogleIABManager").GetMethod("payForTest").Invoke(null, new object[] { product });

    // Sets a static field of the game's, as a setting that no player can reach.
    public void Set(string type, string field, int value)
    {
        FieldInfo f = Type(type).GetField(field);
        f.SetValue(null, f.FieldType.IsEnum ? Enum.ToObject(f.FieldType, value) : value);
    }

    public dynamic Find(string name) => Type("UnityEngine.GameObject").GetMethod("Find").Invoke(null, new object[] { name });

    Type Type(string name) => context.Assemblies.Select(a => a.GetType(name)).First(t => t != null);

    public void Dispose()
    {
        Console.SetOut(console);
        context.Unload();
    }
}

public static class Output
{
    // The first line that starts with the given text.
    public static string Line(this string output, string start) =>
        Regex.Match(output, "^" + Regex.Escape(start) + ".*$", RegexOptions.Multiline).Value;

    public static int Lines(this string output, string start) => Regex.Matches(output, "^" + Regex.Escape(start), RegexOptions.Multiline).Count;
}
