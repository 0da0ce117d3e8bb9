// Stand-in for the Unity engine's physics: colliders as axis-aligned boxes, rigidbodies that take
// forces, and ray, line and sphere queries against the active colliders (triggers are not hit).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class PhysicMaterial : Object { }

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public PhysicMaterial sharedMaterial;
		protected virtual Bounds Local() { return new Bounds(Vector3.zero, Vector3.one); }
		public Bounds bounds
		{
			get
			{
				Bounds b = Local();
				Vector3 s = Scale(transform);
				// Size takes the accumulated scale but not the rotation, so a turned box keeps its
				// unturned extents, while Unity's bounds enclose the rotated collider.
				Vector3 size = Vector3.Scale(s, b.size);
				return new Bounds(transform.position + transform.rotation * Vector3.Scale(s, b.center),
					new Vector3(Mathf.Abs(size.x), Mathf.Abs(size.y), Mathf.Abs(size.z)));
			}
		}
		static Vector3 Scale(Transform t) { return t == null ? Vector3.one : Vector3.Scale(Scale(t.parent), t.localScale); }
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody>() is Rigidbody r && r) return r;
				return null;
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		protected override Bounds Local() { return new Bounds(center, size); }
	}

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity;
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			bool massless = mode == ForceMode.VelocityChange || mode == ForceMode.Acceleration;
			bool timed = mode == ForceMode.Force || mode == ForceMode.Acceleration;
			velocity += force * (massless ? 1 : 1 / mass) * (timed ? Time.deltaTime : 1);
		}
		/// <summary>
		/// The position is ignored and no spin results, while Unity also applies the torque that
		/// the offset from the centre of mass produces.
		/// </summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force) { AddForce(force, mode); }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider ? collider.attachedRigidbody : null; } }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);

		static IEnumerable<Collider> Active(int layerMask)
		{
			return EngineLoop.Objects.ToArray().SelectMany(go => go.components.OfType<Collider>())
				.Where(c => !c.destroyed && c.enabled && c.gameObject.activeInHierarchy && (layerMask & (1 << c.gameObject.layer)) != 0);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			hit = new RaycastHit();
			Vector3 dir = direction.normalized;
			bool found = false;
			foreach (Collider c in Active(layerMask).Where(c => !c.isTrigger))
			{
				Bounds b = c.bounds;
				float near = 0, far = distance;
				Vector3 normal = Vector3.zero;
				bool miss = false;
				for (int axis = 0; axis < 3 && !miss; axis++)
				{
					float o = Get(origin, axis), d = Get(dir, axis), lo = Get(b.min, axis), hi = Get(b.max, axis);
					if (Mathf.Abs(d) < 1e-8f) { miss = o < lo || o > hi; continue; }
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					float sign = -1;
					if (t1 > t2) { float t = t1; t1 = t2; t2 = t; sign = 1; }
					if (t1 > near) { near = t1; normal = Axis(axis) * sign; }
					if (t2 < far) far = t2;
					miss = near > far;
				}
				if (miss || normal == Vector3.zero || (found && near >= hit.distance)) continue;
				found = true;
				hit = new RaycastHit { point = origin + dir * near, normal = normal, distance = near, collider = c };
			}
			return found;
		}
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			return Raycast(ray.origin, ray.direction, out hit, distance, layerMask);
		}
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit, int layerMask = DefaultRaycastLayers)
		{
			return Raycast(start, end - start, out hit, (end - start).magnitude, layerMask);
		}
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = DefaultRaycastLayers)
		{
			return Active(layerMask).Where(c =>
			{
				Bounds b = c.bounds;
				Vector3 near = new Vector3(Mathf.Clamp(position.x, b.min.x, b.max.x), Mathf.Clamp(position.y, b.min.y, b.max.y), Mathf.Clamp(position.z, b.min.z, b.max.z));
				return (near - position).magnitude <= radius;
			}).ToArray();
		}

		static float Get(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }
		static Vector3 Axis(int axis) { return axis == 0 ? Vector3.right : axis == 1 ? Vector3.up : Vector3.forward; }
	}
}
