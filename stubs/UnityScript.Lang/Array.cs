// Stand-in for the UnityScript runtime's dynamic Array and builtins (namespace UnityScript.Lang):
// a growable list of objects with the members the game scripts call.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items = new List<object>();

		public Array() { }
		/// <summary>An array of size empty slots.</summary>
		public Array(int size) { for (int i = 0; i < size; i++) items.Add(null); }

		public int length { get { return items.Count; } }
		public object this[int index] { get { return items[index]; } set { items[index] = value; } }
		public void Push(object value) { items.Add(value); }
		public void RemoveAt(int index) { items.RemoveAt(index); }

		/// <summary>Holds the elements of a .NET array.</summary>
		public static implicit operator Array(System.Array source)
		{
			Array a = new Array();
			foreach (object o in source) a.items.Add(o);
			return a;
		}
	}

	public static class UnityBuiltins
	{
		public static float parseFloat(int value) { return value; }
		public static float parseFloat(float value) { return value; }
	}
}
