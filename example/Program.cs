// Does the host program's part: registers the plug-in's draw methods, calls one with the command line's
// parameters (method name, then name=value pairs) and prints the stand-in's drawing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Mrx.Plugin;

class Program {
    static void Main(string[] args) {
        MainFormWithIterface.IDrawMethod plugin = new DrawMethod_UT_Z_QQ_D_N.DrawMethod_UT_Z_QQ_D_N();
        var methods = new Dictionary<string, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>>();
        var (names, action) = plugin.DrawMethod();
        // Every registered name maps to the same action, so the chosen name does not change what
        // is drawn.
        foreach (var name in names) methods[name] = action;

        var s = new Dictionary<string, string>();
        var d = new Dictionary<string, double>();
        foreach (var arg in args.Skip(1)) {
            // args[0] is the method name; each later argument is split only at its first '=' and
            // must contain one, or pair[1] throws IndexOutOfRangeException.
            var pair = arg.Split(new[] { '=' }, 2);
            // Values that parse as numbers in the invariant culture go to d and all others to s,
            // so H=3 gives d["H"] = 3 and color=Red gives s["color"] = "Red"; a repeated key keeps
            // its last value.
            if (double.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var number)) d[pair[0]] = number;
            else s[pair[0]] = pair[1];
        }
        // An unknown method name throws KeyNotFoundException, and the action gets an empty ulong
        // list.
        methods[args[0]](s, d, new List<ulong>());

        foreach (var entity in CCreateObject.Entities) {
            Console.WriteLine($"entity {entity.Key}, colour {entity.Value.Color}");
            foreach (var loop in entity.Value.Loops)
                Console.WriteLine("  loop " + string.Join(" ", loop.Select(p => $"({p.X:F3}, {p.Y:F3}, {p.Z:F3})")));
            foreach (var x in entity.Value.XData) Console.WriteLine($"  {x.Key} = {x.Value}");
        }
    }
}
