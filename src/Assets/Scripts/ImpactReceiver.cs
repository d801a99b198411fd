/*
 * Knocks back a CharacterController. AddImpact adds a velocity equal to force divided by mass, and
 * Update moves the controller by it while it fades each frame.
 */
using System;

[Serializable]
public class ImpactReceiver : UnityEngine.MonoBehaviour
{
	public float mass;

	public UnityEngine.Vector3 impact;

	private UnityEngine.CharacterController character;

	public ImpactReceiver()
	{
		mass = 3f;
		impact = UnityEngine.Vector3.zero;
	}

	public virtual void Start()
	{
		character = GetComponent<UnityEngine.CharacterController>();
	}

	public virtual void AddImpact(UnityEngine.Vector3 dir, float force)
	{
		dir.Normalize();
		// Downward pushes are turned upward. For example, dir (0,-1,0) with force 30 and mass 3
		// adds (0,10,0).
		if (dir.y < 0f)
		{
			dir.y = -dir.y;
		}
		impact += dir.normalized * force / mass;
	}

	public virtual void Update()
	{
		// An impact below 0.2 no longer moves the controller, but it still keeps fading.
		if (impact.magnitude > 0.2f)
		{
			character.Move(impact * UnityEngine.Time.deltaTime);
		}
		impact = UnityEngine.Vector3.Lerp(impact, UnityEngine.Vector3.zero, 5f * UnityEngine.Time.deltaTime);
	}
}
