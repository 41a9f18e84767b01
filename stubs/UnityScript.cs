// Stand-in for the Unity script runtime: UnityScript's Array, written from what the game's scripts
// call.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		List<object> items = new List<object>();

		public void Add (object value) { items.Add(value); }
		public void Clear () { items.Clear(); }
		public object this[int index] { get { return items[index]; } set { items[index] = value; } }
	}
}
