// Stand-in for Unity's Vector2 (UnityEngine): 2D vector (scroll positions, GUI).
namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2(0f, 0f); } }
	}
}
