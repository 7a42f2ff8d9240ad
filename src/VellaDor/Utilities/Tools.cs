/*
 * Reads a public instance property by name through reflection and returns its value boxed as
 * object.
 */
using System.Security.Cryptography;
using UnityEngine;
using P31.Preferences;
using P31;
using VellaDor.ResourceManagement;
using VellaDor.Zombie;
using Stores;

namespace VellaDor.Utilities {
    public static class Tools {


        /// <summary>
        /// If no property has that name, GetProperty returns null and the GetValue call throws.
        /// </summary>
        public static object GetPropValue(object src, string propName)
        {
            return src.GetType().GetProperty(propName).GetValue(src, null);
        }
    }
}
