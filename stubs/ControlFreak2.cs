// Stand-in for the Control Freak 2 touch-input plug-in: no touch screen; a key counts as held
// while the host keeps it in heldKeys.
using System.Collections.Generic;
using UnityEngine;

namespace ControlFreak2
{
	public static class CF2Input
	{
		public static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode> ();

		public static bool GetKey (KeyCode key)
		{
			return heldKeys.Contains (key);
		}
	}
}
