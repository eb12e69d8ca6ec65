/*
 * Declares an empty internal class in the Shell.NET.GrepW namespace.
 */
using System.Windows.Forms;

namespace Shell.NET.GrepW {
    class NamespaceDoc {}
}
