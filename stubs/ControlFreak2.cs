// Stand-in for the ControlFreak2 input plug-in: its touch buttons read the same keys as the
// engine stand-in's Input.
using UnityEngine;

namespace ControlFreak2
{
	public static class CF2Input
	{
		public static bool GetKeyDown(KeyCode key) => Input.GetKeyDown(key.ToString());
		public static bool GetKey(KeyCode key) => Input.GetKey(key.ToString());
	}
}
