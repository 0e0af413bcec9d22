// Stand-in for the Unity engine's physics, plain: bodies integrate forces into velocity and
// position, rays meet collider bounds; no gravity and no collision response. The host sends
// collision and trigger messages itself.
using System;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
	public enum RigidbodyInterpolation { None, Interpolate }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1f, drag;
		public bool isKinematic;
		public RigidbodyInterpolation interpolation;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (mode == ForceMode.Force || mode == ForceMode.Impulse) force /= mass;
			if (mode == ForceMode.Force || mode == ForceMode.Acceleration) force *= Time.fixedDeltaTime;
			velocity += force;
		}

		public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) { AddForce(new Vector3(x, y, z), mode); }

		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			// Applies the full force away from the centre whatever the distance, ignoring
			// explosionRadius and upwardsModifier. Unity fades the force with distance and applies
			// none outside the radius.
			AddForce((transform.position - explosionPosition).normalized * explosionForce);
		}

		internal void Step(float dt)
		{
			if (isKinematic) return;
			velocity *= Mathf.Clamp01(1 - drag * dt);
			transform.position += velocity * dt;
			transform.rotation = Quaternion.Euler(angularVelocity * (dt * Mathf.Rad2Deg)) * transform.rotation;
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity, centerOfMass;
		public float angularVelocity, mass = 1f, drag;
		public bool isKinematic;

		public Vector2 position { get { return transform.position; } }

		public void AddForce(Vector2 force) { velocity += force / mass * Time.fixedDeltaTime; }
		/// <summary>
		/// Divides torque by mass, where Unity divides it by the body's rotational inertia.
		/// </summary>
		public void AddTorque(float torque) { angularVelocity += torque / mass * Time.fixedDeltaTime; }

		internal void Step(float dt)
		{
			if (isKinematic) return;
			velocity *= Mathf.Clamp01(1 - drag * dt);
			transform.position += (Vector3)(velocity * dt);
			transform.rotation = Quaternion.Euler(0, 0, angularVelocity * dt) * transform.rotation;
		}
	}

	public class Collider : Behaviour
	{
		internal virtual Vector3 Center { get { return Vector3.zero; } }
		internal virtual Vector3 Size { get { return Vector3.one; } }

		// Bounds in world space; rotation is not taken into account.
		internal void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.TransformPoint(Center), half = Vector3.Scale(Size, transform.lossyScale) / 2;
			half = new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z));
			min = c - half;
			max = c + half;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;

		internal override Vector3 Center { get { return center; } }
		internal override Vector3 Size { get { return size; } }
	}

	public class Collider2D : Behaviour
	{
		public Vector2 offset;

		internal virtual Vector2 Size { get { return new Vector2(1, 1); } }

		internal void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.TransformPoint(offset);
			Vector3 s = transform.lossyScale;
			Vector2 half = new Vector2(Math.Abs(Size.x * s.x), Math.Abs(Size.y * s.y)) / 2;
			min = new Vector3(c.x - half.x, c.y - half.y, float.NegativeInfinity);
			max = new Vector3(c.x + half.x, c.y + half.y, float.PositiveInfinity);
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		internal override Vector2 Size { get { return size; } }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		/// <summary>
		/// The circle counts as its bounding square, so rays through its corners hit here but miss
		/// in Unity.
		/// </summary>
		internal override Vector2 Size { get { return new Vector2(radius * 2, radius * 2); } }
	}

	public class HingeJoint : Component { }
	public class WheelJoint2D : Behaviour { }

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;

		public Transform transform { get { return collider ? collider.transform : null; } }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;

		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public class Collision
	{
		public Collision(Collider other) { collider = other; }

		public Collider collider { get; private set; }
	}

	public class Collision2D
	{
		public Collision2D(Collider2D other) { collider = other; }

		public Collider2D collider { get; private set; }
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		// Rays skip this layer, as Unity's default layer mask does.
		internal const int IgnoreRaycastLayer = 2;

		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit, Mathf.Infinity); }

		// The nearest enabled collider in the scene that the ray meets within maxDistance.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			direction.Normalize();
			float best = maxDistance;
			foreach (Collider c in Resources.FindObjectsOfTypeAll<Collider>())
			{
				if (!c.enabled || !c.gameObject.activeInHierarchy || c.gameObject.layer == IgnoreRaycastLayer) continue;
				Vector3 min, max;
				c.Bounds(out min, out max);
				float d;
				// A collider that contains the origin is hit at distance 0 here, while Unity's
				// Physics.Raycast does not detect such colliders.
				if (Meet(origin, direction, min, max, out d) && d <= best)
				{
					best = d;
					hit = new RaycastHit { collider = c, point = origin + direction * d };
				}
			}
			return hit.collider != null;
		}

		// Slab test: the distance along the ray at which it enters the box (0 when it starts inside).
		internal static bool Meet(Vector3 o, Vector3 dir, Vector3 min, Vector3 max, out float distance)
		{
			double near = 0, far = double.PositiveInfinity;
			float[] os = { o.x, o.y, o.z }, ds = { dir.x, dir.y, dir.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
			distance = 0;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-9)
				{
					if (os[i] < mins[i] || os[i] > maxs[i]) return false;
					continue;
				}
				double a = (mins[i] - os[i]) / ds[i], b = (maxs[i] - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
				if (near > far) return false;
			}
			distance = (float)near;
			return true;
		}

		internal static void Step(float dt)
		{
			foreach (Rigidbody2D b in Resources.FindObjectsOfTypeAll<Rigidbody2D>())
				if (b.gameObject.activeInHierarchy) b.Step(dt);
			foreach (Rigidbody b in Resources.FindObjectsOfTypeAll<Rigidbody>())
				if (b.gameObject.activeInHierarchy) b.Step(dt);
		}
	}

	public static class Physics2D
	{
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = Mathf.Infinity)
		{
			var hit = new RaycastHit2D();
			Vector3 dir = ((Vector3)direction).normalized;
			float best = distance;
			foreach (Collider2D c in Resources.FindObjectsOfTypeAll<Collider2D>())
			{
				if (!c.enabled || !c.gameObject.activeInHierarchy || c.gameObject.layer == Physics.IgnoreRaycastLayer) continue;
				Vector3 min, max;
				c.Bounds(out min, out max);
				float d;
				if (Physics.Meet(origin, dir, min, max, out d) && d <= best)
				{
					best = d;
					hit = new RaycastHit2D { collider = c };
				}
			}
			return hit;
		}
	}
}
