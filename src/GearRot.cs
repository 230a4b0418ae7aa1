using UnityEngine;

/// <summary>
/// Spins the object at rotSpeed degrees per second, and isReverse negates the direction. At 90
/// degrees a second and 60 fps, each frame turns 1.5 degrees.
/// </summary>
public class GearRot : MonoBehaviour
{
	public bool isReverse;

	public bool isTurn;

	public float rotSpeed;

	public bool isYRot;

	public bool isXRot;

	private void Start()
	{
	}

	private void Update()
	{
		// X rotation adds to the Z or Y rotation below, so with isXRot set both axes turn each frame.
		if (this.isXRot)
		{
			if (!this.isReverse)
			{
				base.transform.Rotate(this.rotSpeed * Time.deltaTime, 0f, 0f);
			}
			else
			{
				base.transform.Rotate(-this.rotSpeed * Time.deltaTime, 0f, 0f);
			}
		}
		if (!this.isYRot)
		{
			if (!this.isReverse)
			{
				base.transform.Rotate(0f, 0f, this.rotSpeed * Time.deltaTime);
			}
			else
			{
				base.transform.Rotate(0f, 0f, -this.rotSpeed * Time.deltaTime);
			}
		}
		else if (!this.isReverse)
		{
			base.transform.Rotate(0f, this.rotSpeed * Time.deltaTime, 0f);
		}
		else
		{
			base.transform.Rotate(0f, -this.rotSpeed * Time.deltaTime, 0f);
		}
	}
}
