// Stand-in for the Unity engine: its value types and the assets and components the scripts use.
// Nothing is drawn or heard.
using System;

namespace UnityEngine {

	public struct Vector2 {
		public float x;
		public float y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero {
			get { return new Vector2(0, 0); }
		}

		public float sqrMagnitude {
			get { return x * x + y * y; }
		}

		public float magnitude {
			get { return MathF.Sqrt(sqrMagnitude); }
		}

		public static Vector2 operator -(Vector2 a, Vector2 b) {
			return new Vector2(a.x - b.x, a.y - b.y);
		}

		public static implicit operator Vector2(Vector3 v) {
			return new Vector2(v.x, v.y);
		}

		public static implicit operator Vector3(Vector2 v) {
			return new Vector3(v.x, v.y, 0);
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect {
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		/// <summary>
		/// Only Play and Stop change it here; in Unity it also turns false when the clip ends.
		/// </summary>
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
		}

		public void Stop() {
			isPlaying = false;
		}

		// Turning the source off stops it.
		void OnDisable() {
			Stop();
		}
	}

	public class LineRenderer : Component {
		readonly Vector3[] positions = new Vector3[2];

		public void SetPosition(int index, Vector3 position) {
			positions[index] = position;
		}

		public Vector3 GetPosition(int index) {
			return positions[index];
		}
	}

	public class Texture : Object {
		public int width;
		public int height;
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
		}
	}

	public class Sprite : Object {
		public Texture2D texture;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) {
			// The rect and pivot are ignored here; Unity cuts the sprite from that rect and places
			// it by that pivot.
			return new Sprite { texture = texture };
		}
	}
}
