// Stand-in for the Unity engine's UI, not Unity's code: a Text holds its string, an Image its fill.
using System;

namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}

	public class Image : Component {

		float fill = 1;

		// Clamped to 0..1, as in Unity.
		public float fillAmount {
			get { return fill; }
			set { fill = Math.Clamp (value, 0, 1); }
		}
	}
}
