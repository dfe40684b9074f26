// Stand-in for the runtime library of the UnityScript language (UnityScript.Lang): its Array, a
// list whose length can be set shorter to cut it.
using System.Collections;

namespace UnityScript.Lang
{
	public class Array : ArrayList
	{
		public int length
		{
			get { return Count; }
			set { RemoveRange(value, Count - value); }
		}
	}
}
