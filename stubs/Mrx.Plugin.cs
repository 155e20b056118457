// Stand-in for the host's CAD drawing API: a small in-memory drawing of point loops, XData and colours.
using System;
using System.Collections.Generic;
using System.Linq;
namespace Mrx.Plugin {
    public struct Point {
        public double X, Y, Z;
        public Point(double x, double y, double z) { X = x; Y = y; Z = z; }
    }
    public class Entity {
        public List<Point[]> Loops = new List<Point[]>();
        public List<KeyValuePair<string, string>> XData = new List<KeyValuePair<string, string>>();
        public (byte R, byte G, byte B) Color;
    }
    public static class CCreateObject {
        public static Dictionary<ulong, Entity> Entities = new Dictionary<ulong, Entity>();
        static ulong next = 1;
        static ulong Add(IEnumerable<Point[]> loops) {
            var entity = new Entity();
            entity.Loops.AddRange(loops);
            Entities[next] = entity;
            return next++;
        }
        public static unsafe ulong CreatePline(ref Point first, int count, bool closed) {
            var loop = new Point[count];
            fixed (Point* p = &first) for (int i = 0; i < count; i++) loop[i] = p[i];
            return Add(new[] { loop });
        }
        public static unsafe ulong LoftSolid(ref ulong first, int count) {
            var ids = new ulong[count];
            fixed (ulong* p = &first) for (int i = 0; i < count; i++) ids[i] = p[i];
            return Add(ids.SelectMany(id => Entities[id].Loops).Select(l => (Point[])l.Clone()));
        }
        public static void ObjectDelete(ulong id) => Entities.Remove(id);
        static void Map(ulong id, Func<Point, Point> f) {
            foreach (var loop in Entities[id].Loops)
                for (int i = 0; i < loop.Length; i++) loop[i] = f(loop[i]);
        }
        public static void ObjectTransform_Z(ulong id, double angle) {
            double c = Math.Cos(angle * Math.PI / 180), s = Math.Sin(angle * Math.PI / 180);
            Map(id, p => new Point(p.X * c - p.Y * s, p.X * s + p.Y * c, p.Z));
        }
        public static void ObjectMove(ulong id, Point from, Point to) =>
            Map(id, p => new Point(p.X + to.X - from.X, p.Y + to.Y - from.Y, p.Z + to.Z - from.Z));
    }
    public static class Tools {
        public static void AddXData(ulong id, string key, string value) =>
            CCreateObject.Entities[id].XData.Add(new KeyValuePair<string, string>(key, value));
        public static void SetObjectColor(ulong id, byte r, byte g, byte b) => CCreateObject.Entities[id].Color = (r, g, b);
    }
}
