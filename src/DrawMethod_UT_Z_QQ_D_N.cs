/*
 * Builds one solid, registered under the name "UT_Z_QQ_D_N", from named string and number
 * parameters. The callback works out section heights and lengths from the slope and skew inputs.
 * It then lofts between two closed four-point polylines, at x = -QQW and x = -QQW1, and deletes
 * the polylines. Next it applies the "北偏角" value, moves the solid to (x, y, z), copies every
 * parameter onto it as extended data, and colours it.
 */
using Mrx.Plugin;
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
namespace DrawMethod_UT_Z_QQ_D_N {
    public class DrawMethod_UT_Z_QQ_D_N : MainFormWithIterface.IDrawMethod {

        public (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod() {
            return (new string[] { "UT_Z_QQ_D_N" }, (s, d, tempIds) => {
                double H = d["H"];
                double TMH1 = d["TMH1"];
                double BQL1 = d["BQL1"];
                double BQH2 = d["BQH2"];
                double QQL1 = d["QQL1"];
                double QQW1 = d["QQW1"];
                double QQW2 = d["QQW2"];

                // P and a come in degrees. The factor 1/cos(|π/2 − a|) stretches lengths for the
                // skew and equals 1 when a is 90 degrees.
                double P = d["P"] * Math.PI / 180;
                double W = d["W"];
                double a = d["a"] * Math.PI / 180;
                double BP = d["BP"];

                double QQW = QQW1 + QQW2;
                double depth = H + TMH1;

                // The slope tan(P) raises H over the run W − QQW1 to give H2, and H1 drops from H2
                // over QQW2. Example: a = 90°, P = 45°, H = 2, W = 5, QQW1 = 1, QQW2 = 1 gives H2
                // = 6 and H1 = 5.
                double H2 = H + (W - QQW1) / Math.Cos(Math.Abs(Math.PI / 2 - a)) * Math.Tan(P);
                double H1 = H2 - (QQW - QQW1) / Math.Cos(Math.Abs(Math.PI / 2 - a)) * Math.Tan(P);

                // BP divides here and in bottomL2 and bottomL1, so BP = 0 gives infinite lengths; BQH2 /
                // BP is the run added for the slope.
                double BQL2 = BQL1 / Math.Cos(Math.Abs(Math.PI / 2 - a)) + BQH2 / (BP * Math.Cos(Math.Abs(Math.PI / 2 - a)));
                double QQL2 = QQL1 / Math.Cos(Math.Abs(Math.PI / 2 - a));
                double bottomL2 = H2 / (BP * Math.Cos(Math.Abs(Math.PI / 2 - a))) + BQL2;
                // The shift is width times tan(|π/2 − a|), which offsets each section along y for
                // the skew. It is 0 at 90 degrees.
                double shift1 = QQW * Math.Tan(Math.Abs(Math.PI / 2 - a));
                double bottomL1 = H1 / (BP * Math.Cos(Math.Abs(Math.PI / 2 - a))) + BQL2;
                double shift2 = QQW1 * Math.Tan(Math.Abs(Math.PI / 2 - a));

                double x = d["x"];
                double y = d["y"];
                double z = d["z"];
                double yaw = d["北偏角"];

                // Both corner lists go top-back, top-front, bottom-front, bottom-back, with the
                // top at -depth plus the section height.
                Point[] ps1 = new Point[] {
                      new Point(-QQW, shift1 + BQL2,-depth+H1),
                      new Point(-QQW, shift1 - QQL2,-depth+H1),
                     new Point(-QQW, shift1 - QQL2,-depth),
                     new Point(-QQW, shift1 + bottomL1,-depth)
                };
                Point[] ps2 = new Point[] {
                      new Point(-QQW1, shift2 +BQL2,-depth+H2),
                      new Point(-QQW1, shift2 -QQL2,-depth+H2),
                     new Point(-QQW1, shift2 - QQL2,-depth),
                     new Point(-QQW1, shift2 + bottomL2,-depth)
                };
                var pline1 = CCreateObject.CreatePline(ref ps1[0], ps1.Length, true);
                var pline2 = CCreateObject.CreatePline(ref ps2[0], ps2.Length, true);
                var ids = new ulong[] { pline1, pline2 };
                // Only the solid is kept, so the polylines are deleted after lofting.
                var solid = CCreateObject.LoftSolid(ref ids[0], ids.Length);
                CCreateObject.ObjectDelete(pline1);
                CCreateObject.ObjectDelete(pline2);
                // The transform runs before the move, while the solid is still placed relative to
                // the origin.
                CCreateObject.ObjectTransform_Z(solid, yaw);
                CCreateObject.ObjectMove(solid, new Point(), new Point(x, y, z));

                foreach (var item in s) {
                    Tools.AddXData(solid, item.Key, item.Value);
                }
                foreach (var item in d) {
                    Tools.AddXData(solid, item.Key, item.Value.ToString());
                }
                // s must contain a "color" entry that WebColorConverter can parse.
                var co = (System.Drawing.Color)new WebColorConverter().ConvertFromString(s["color"]);
                Tools.SetObjectColor(solid, co.R, co.G, co.B);
            });
        }
    }
}
