// Stands in for the Unity engine: rays, box colliders, raycasts, cameras and rigidbodies. A
// Collider is a box around its object's position, its size the object's scale.
using System;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider.transform; } }
		public Vector3 point { get; internal set; }
	}

	public class Collider : Component
	{
		// Distance along the ray to where it enters the box, or -1 when it misses.
		internal float Enter(Ray ray)
		{
			float near = 0, far = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
			float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
			Vector3 p = transform.position, s = transform.localScale;
			float[] min = { p.x - s.x / 2, p.y - s.y / 2, p.z - s.z / 2 };
			float[] max = { p.x + s.x / 2, p.y + s.y / 2, p.z + s.z / 2 };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-7f)
				{
					if (o[i] < min[i] || o[i] > max[i]) return -1;
					continue;
				}
				float a = (min[i] - o[i]) / d[i], b = (max[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			return near <= far ? near : -1;
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float best = float.MaxValue;
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				float t = c.Enter(ray);
				if (t < 0 || t >= best) continue;
				best = t;
				hit.collider = c;
				hit.point = ray.origin + ray.direction * t;
			}
			return hit.collider != null;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
		{
			return Raycast(new Ray(origin, direction), out hit);
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return Array.Find(Object.FindObjectsOfType<Camera>(), c => c.enabled && c.tag == "MainCamera"); }
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			// The screen x and y become world x and y at the camera's depth with no projection,
			// unlike Unity, which casts the ray through the camera's view.
			return new Ray(new Vector3(position.x, position.y, transform.position.z), transform.forward);
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic { get; set; }
	}
}
