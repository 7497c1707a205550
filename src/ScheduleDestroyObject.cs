/*
 * Destroys its object timeLife seconds after Start; that is 1 second unless the Inspector sets
 * another value.
 */
using UnityEngine;

public class ScheduleDestroyObject : MonoBehaviour
{
  public float timeLife;

  public ScheduleDestroyObject()
  {
    this.timeLife = 1f;
  }

  public void Start()
  {
    this.Invoke("DestroyObject", this.timeLife);
  }

  public void DestroyObject()
  {
    Object.Destroy(this.gameObject);
  }
}
