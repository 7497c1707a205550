/*
 * Bobs an object up and down by a fixed step each frame and reverses direction on a repeating
 * timer started in Start.
 */
using UnityEngine;

[System.Serializable]
public class VerticalSlide : MonoBehaviour
{
	public int currentDirection = GameManager.DIRECTION_UP;
	public float timeToChangeDirection = 4;
	public float currentSpeed = .01f;

	public virtual void Start ()
	{
		// The zero delay makes the first flip happen at once, so the object actually starts moving
		// down. The interval is read only here, so changing timeToChangeDirection later has no
		// effect.
		InvokeRepeating("ChangeDirection", 0, timeToChangeDirection);
	}

	public virtual void Update ()
	{
		Vector3 position;
		if(currentDirection == GameManager.DIRECTION_UP)
		{
			position = transform.position;
			// The step is per frame, not per second: 0.01 per frame at 60 frames a second is 0.6
			// units a second.
			position.y = transform.position.y + currentSpeed;
			transform.position = position;
		}
		else if(currentDirection == GameManager.DIRECTION_DOWN)
		{
			position = transform.position;
			position.y = transform.position.y - currentSpeed;
			transform.position = position;
		}
	}

	public virtual void ChangeDirection()
	{
		if(currentDirection == GameManager.DIRECTION_UP)
		{
			currentDirection = GameManager.DIRECTION_DOWN;
		}
		else if(currentDirection == GameManager.DIRECTION_DOWN)
		{
			currentDirection = GameManager.DIRECTION_UP;
		}
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
	}
}
