// A stand-in for UnityScript's growable list (UnityScript.Lang.Array), which no registry serves.
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array : List<object>
    {
    }
}
