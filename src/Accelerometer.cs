using UnityEngine;

public class Accelerometer : MonoBehaviour
{
  // The ship faces the player, so a tilt to the right is a push along its own left.
  public static float GetAccForceX()
  {
    return -Input.acceleration.x * 0.05f;
  }
}
