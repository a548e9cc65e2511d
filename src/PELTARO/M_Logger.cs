using System;
using UnityEngine;

namespace PELTARO
{
    public static class M_Logger
    {
        public static void Log(object info)
        {
            Debug.Log(info);
        }
    }

    /// <summary>
    /// Names the compile symbol that a class's conditional code depends on.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class MacroDependencyAttribute : Attribute
    {
        public string Macro;

        public MacroDependencyAttribute(string macro)
        {
            Macro = macro;
        }
    }
}
