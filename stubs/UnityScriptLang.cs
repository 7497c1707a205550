// Stand-in for UnityScript.Lang.Array, the UnityScript runtime's dynamic array:
// built from an object[], indexed, cleared.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array : List<object>
	{
		public Array(object[] items) : base(items) { }
	}
}
