// Stand-in for the Unity engine (the host, not rebuilt here): rigidbody and colliders as plain values.
// No physics is simulated: the host moves a body by its velocity each frame and sends OnTriggerEnter.
namespace UnityEngine
{
	public enum RigidbodyConstraints
	{
		None
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float drag;
		public float angularDrag;
		public bool isKinematic;
		public bool useGravity = true;
		public bool freezeRotation;
		public RigidbodyConstraints constraints;

		/// <summary>Mass 1: the force is added to the velocity.</summary>
		public void AddForce(Vector3 force)
		{
			velocity += force;
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
	}

	public class CapsuleCollider : Collider
	{
	}
}
