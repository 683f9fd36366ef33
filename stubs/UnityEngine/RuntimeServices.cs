// A stand-in for Boo's runtime helpers (Boo.Lang.Runtime), which no registry serves: only the
// member that the scripts in src/ call.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        // The + of the engine's script languages on untyped operands: both are joined as text.
        public static string op_Addition(object lhs, object rhs)
        {
            return string.Concat(lhs, rhs);
        }
    }
}
