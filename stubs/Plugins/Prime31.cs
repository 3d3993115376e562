// Stand-in for the Prime31 plug-ins' common part: Prime31.Utils.logObject, and the namespaces P31 and
// P31.Serialization that ModuleClass.cs names (it uses nothing from them).
using System.Collections;
using UnityEngine;

namespace Prime31
{
	public static class Utils
	{
		/// <summary>Logs an object, a list's items one by one.</summary>
		public static void logObject(object obj)
		{
			IEnumerable list = obj as IEnumerable;
			if (list != null && !(obj is string))
			{
				System.Text.StringBuilder text = new System.Text.StringBuilder("[");
				foreach (object o in list) text.Append(text.Length > 1 ? ", " : "").Append(o);
				Debug.Log(text.Append("]").ToString());
			}
			else Debug.Log(obj);
		}
	}
}

namespace P31 { internal static class Marker { } }
namespace P31.Serialization { internal static class Marker { } }
