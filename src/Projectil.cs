/*
 * Moves an object straight up or down at currentSpeed units per second, raising the speed by
 * acceleration every frame.
 */
using UnityEngine;

public class Projectil : MonoBehaviour
{
  public int currentDirection = GameManager.DIRECTION_DOWN;
  public float currentSpeed;
  public float acceleration;

  public void Start()
  {
  }

  public void Update()
  {
    if (this.currentDirection == GameManager.DIRECTION_UP)
    {
      Vector3 position = this.transform.position;
      position.y = position.y + this.currentSpeed * Time.deltaTime;
      this.transform.position = position;
    }
    else if (this.currentDirection == GameManager.DIRECTION_DOWN)
    {
      Vector3 position = this.transform.position;
      position.y = position.y - this.currentSpeed * Time.deltaTime;
      this.transform.position = position;
    }
    // The speed grows once per frame, not per second. It also grows when the direction is neither
    // up nor down, in which case the object does not move.
    this.currentSpeed += this.acceleration;
  }

  public void OnCollisionEnter(Collision collision)
  {
  }
}
