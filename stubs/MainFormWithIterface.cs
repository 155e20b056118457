// Stand-in for the host program: its plug-in interface, by which it finds a draw method.
using System;
using System.Collections.Generic;
namespace MainFormWithIterface {
    public interface IDrawMethod {
        (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod();
    }
}
