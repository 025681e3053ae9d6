using UnityEngine;

/// <summary>
/// Sits on a chassis's shipCentre (the model). ShipAI gives it the ship's speed every frame; the
/// model lags back a little while the ship speeds up, leans forward while it slows, and bobs
/// gently. Looks only: the offset is added as a change each frame, so whatever else moves this
/// object keeps its movement.
/// </summary>
public class Spaceshipshifter : MonoBehaviour
{
	public float currentSpeed;

	private float shownSpeed;
	private Vector3 offset;

	void Update()
	{
		shownSpeed = Mathf.Lerp(shownSpeed, currentSpeed, Mathf.Min(1f, Time.deltaTime * 2f));
		float bob = Mathf.Sin(Time.time * 1.5f) * 0.05f;
		Vector3 next = new Vector3(0, bob, (shownSpeed - currentSpeed) * 0.1f);
		transform.localPosition += next - offset;
		offset = next;
	}
}
