/*
 * Defines an attribute that names a modifier class, a struct of clamped shape measurements, and an
 * abstract component whose subclasses turn an image rect into four corner radii.
 */
using System;
using UnityEngine.UI;
using UnityEngine.Serialization;

namespace UnityEngine.UI.ProceduralImage {
	[AttributeUsage(AttributeTargets.Class)]
	public class ModifierID : Attribute {
		string name;
		public ModifierID(string name) {
			this.name = name;
		}

		public string Name => name;
	}

	public struct ProceduralImageInfo {
		public float width;
		public float height;
		public float fallOffDistance;
		public Vector4 radius;
		public float borderWidth;
		public float pixelSize;

		public ProceduralImageInfo(float width, float height, float fallOffDistance, float pixelSize, Vector4 radius, float borderWidth) {
			// Sizes are made absolute; falloff, border and pixel size are clamped at zero, while
			// radius is kept as given.
			this.width = Mathf.Abs(width);
			this.height = Mathf.Abs(height);
			this.fallOffDistance = Mathf.Max(0, fallOffDistance);
			this.radius = radius;
			this.borderWidth = Mathf.Max(borderWidth, 0);
			this.pixelSize = Mathf.Max(0, pixelSize);
		}
	}
	
	[DisallowMultipleComponent]
	public abstract class ProceduralImageModifier : MonoBehaviour {
		protected Graphic graphic;

		protected Graphic _Graphic {
			get {
				// Fetched once and cached; if no Graphic is found, the lookup runs again on the
				// next access.
				if(graphic == null) {
					graphic = GetComponent<Graphic>();
				}
				return graphic;
			}
		}

		public abstract Vector4 CalculateRadius(Rect imageRect);
	}
}
