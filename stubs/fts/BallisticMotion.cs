// Stand-in for the ballistic trajectory solver's sample motion component: moves its object along a ballistic path.
using UnityEngine;

/// <summary>
/// Each fixed step moves the object by its last step plus the pending impulse, under gravity along
/// -y, then clears the impulse.
/// </summary>
public class BallisticMotion : MonoBehaviour
{
	Vector3 lastPos;
	Vector3 impulse;
	float gravity;

	public void Initialize (Vector3 pos, float gravity)
	{
		transform.position = pos;
		lastPos = pos;
		impulse = Vector3.zero;
		this.gravity = gravity;
	}

	public void AddImpulse (Vector3 impulse)
	{
		this.impulse += impulse;
	}

	void FixedUpdate ()
	{
		float dt = Time.fixedDeltaTime;
		Vector3 pos = transform.position;
		Vector3 next = pos + (pos - lastPos) + impulse * dt + Vector3.down * gravity * dt * dt;
		lastPos = pos;
		transform.position = next;
		impulse = Vector3.zero;
	}
}
