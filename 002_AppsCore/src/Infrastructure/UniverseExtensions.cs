/*
 * Returns the lower-case name of a Universes value, using the current culture's casing rules.
 */
using System;

namespace Apps.Core.Infrastructure
{
    public static class UniverseExtensions
    {
        public static string GetUniverseStringNameFromEnum(this Universes universe)
        {
            string s = Enum.GetName(typeof(Universes), universe);
            return s.ToLower();
        }
    }

}
