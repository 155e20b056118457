/*
 * Checks the plug-in's draw action against the stub drawing: the one name it registers, the two
 * loops of the single solid it leaves, that solid's XData and colour, and the throw when no colour
 * is given. Every test gets a new instance, whose constructor empties the static entity table. The
 * Draw helper runs the action with the field parameters and fails unless exactly one entity
 * remains afterwards.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Mrx.Plugin;
using Xunit;

public class DrawMethodTests {
    readonly MainFormWithIterface.IDrawMethod plugin = new DrawMethod_UT_Z_QQ_D_N.DrawMethod_UT_Z_QQ_D_N();
    readonly Dictionary<string, string> s = new Dictionary<string, string> { ["color"] = "Red", ["name"] = "pier" };
    readonly Dictionary<string, double> d = new Dictionary<string, double> {
        ["H"] = 3, ["TMH1"] = 1, ["BQL1"] = 1, ["BQH2"] = 2, ["QQL1"] = 1, ["QQW1"] = 2, ["QQW2"] = 1, ["P"] = 45,
        ["W"] = 4, ["a"] = 45, ["BP"] = 1, ["x"] = 10, ["y"] = 20, ["z"] = 30, ["北偏角"] = 90 };

    /// <summary>
    /// Only the table is cleared; the stub's id counter keeps counting across tests.
    /// </summary>
    public DrawMethodTests() => CCreateObject.Entities.Clear();

    Entity Draw() {
        plugin.DrawMethod().Item2(s, d, new List<ulong>());
        return CCreateObject.Entities.Values.Single();
    }

    [Fact]
    public void HostFindsTheMethodByName() => Assert.Equal(new[] { "UT_Z_QQ_D_N" }, plugin.DrawMethod().Item1);

    [Fact]
    public void DrawLeavesOnlyTheSolidLoftedBetweenBothSections() {
        // Before the turn: X = -3 and X = -2; with √2 = r, Y = 3+3r, 3-r, 3-r, 5+6r and 2+3r, 2-r, 2-r, 6+6r,
        // Z = -1+r twice, -4 twice and -1+2r twice, -4 twice; then (x, y) -> (-y, x) and + (10, 20, 30).
        var loops = Draw().Loops.Select(l => string.Join(" ",
            l.Select(p => string.Format(CultureInfo.InvariantCulture, "{0:F3},{1:F3},{2:F3}", p.X, p.Y, p.Z))));
        // The first point starts at (-3, 3+3r, -1+r), turns to (-3-3r, -3, -1+r) and moves to
        // (7-3r, 17, 29+r), about (2.757, 17.000, 30.414).
        Assert.Equal(new[] {
            "2.757,17.000,30.414 8.414,17.000,30.414 8.414,17.000,26.000 -3.485,17.000,26.000",
            "3.757,18.000,31.828 9.414,18.000,31.828 9.414,18.000,26.000 -4.485,18.000,26.000" }, loops);
    }

    [Fact]
    public void DrawTagsTheSolidWithEveryParameterAndItsColour() {
        var solid = Draw();
        // The sequence is compared in order: the string pairs first, then each double as its
        // ToString() text, so 3 becomes "3".
        Assert.Equal(s.Concat(d.Select(x => new KeyValuePair<string, string>(x.Key, x.Value.ToString()))), solid.XData);
        Assert.Equal(((byte)255, (byte)0, (byte)0), solid.Color);
        s["color"] = "#102030";
        CCreateObject.Entities.Clear();
        // The hex pairs 10, 20 and 30 give 16, 32 and 48.
        Assert.Equal(((byte)16, (byte)32, (byte)48), Draw().Color);
    }

    [Fact]
    public void DrawWithoutColourThrows() {
        s.Remove("color");
        Assert.Throws<KeyNotFoundException>(() => Draw());
    }
}
