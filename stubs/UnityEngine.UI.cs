// A plain stand-in for the UnityEngine.UI members that the game's screens call: an image and a text
// that hold their values and draw nothing.
using System;

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Sprite sprite;
		public Color color = new Color (1, 1, 1, 1);
		public bool raycastTarget = true;
		float fill = 1;

		// Clamped to 0..1, as Unity's is.
		public float fillAmount {
			get { return fill; }
			set { fill = Math.Min (1, Math.Max (0, value)); }
		}
	}

	public class Text : Component
	{
		public string text = "";
	}
}
