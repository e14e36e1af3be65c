/*
 * Hands the runtime type manager empty package and converter arrays, so no packages are
 * registered; Lookup maps a Java type name to a managed Type, or null when no mapping exists.
 */
using System;
using Android.Runtime;

namespace Java.Interop {
	class __TypeRegistrations {

		public static void RegisterPackages ()
		{
			global::Java.Interop.TypeManager.RegisterPackages (
					new string [] {
					},
					new Converter<string, Type> [] {
					}
			);
		}
		static Type Lookup (string [] mappings, string javaType)
		{
			string type = global::Java.Interop.TypeManager.LookupTypeMapping (mappings, javaType);
			if (type == null)
				return null;
			return Type.GetType (type);
		}
	}
}
