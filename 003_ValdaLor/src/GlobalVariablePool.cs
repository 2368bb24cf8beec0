using System;
using System.Collections.Generic;

namespace ValdaLor
{
    /// <summary>
    /// Named values shared between the games' screens.
    /// </summary>
    public static class GlobalVariablePool
    {
        private static Dictionary<string, object> variables = new Dictionary<string, object>();

        public static void Add<T>(string key, T value)
        {
            variables[key] = value;
        }

        public static void SetValue(string key, object value)
        {
            variables[key] = value;
        }

        /// <summary>
        /// Returns null for a key never added.
        /// </summary>
        public static object GetValue(string key)
        {
            object value;
            variables.TryGetValue(key, out value);
            return value;
        }
    }
}
