// Stand-in for the Boo.Lang runtime that the game's scripts were compiled against:
// RuntimeServices.Coerce, the one member that they call.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			return toType == typeof(string) ? value.ToString() : Convert.ChangeType(value, toType);
		}
	}
}
