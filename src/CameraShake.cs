/*
 * Jitters the transform's local position by a random offset of up to the given amplitude each
 * frame, until an Invoke-scheduled StopShaking restores initialPosition.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {

	public static CameraShake instance;

	public Vector3 initialPosition;

	private bool isShaking = false;
	private float _amplitude = 0.1f;
	private float _duration = 0.5f;

	// Use this for initialization
	void Start () {

		instance = this;
		initialPosition = transform.localPosition;
	}

	public void Shake(float amplitude, float duration)
	{
		isShaking = true;
		_amplitude = amplitude;

		// Cancels a pending stop so a new shake restarts the duration.
		CancelInvoke();
		Invoke("StopShaking", duration);
	}

	public void StopShaking()
	{
		isShaking = false;
		transform.localPosition = initialPosition;
	}

	void Update()
	{
		if (isShaking)
		{
			transform.localPosition = initialPosition + Random.insideUnitSphere * _amplitude;
		}
	}
}
