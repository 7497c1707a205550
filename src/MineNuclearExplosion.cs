/*
 * Whenever a submarine enters this explosion's trigger, it takes three impacts at its own x
 * position; other colliders are ignored.
 */
using UnityEngine;

public class MineNuclearExplosion : MonoBehaviour
{
  public void Update()
  {
  }

  public void OnTriggerEnter(Collider collision)
  {
    if (!(collision.gameObject.tag == "submarine"))
      return;
    Submarine submarine = (Submarine) collision.gameObject.GetComponent("Submarine");
    submarine.ReceivingImpact(collision.gameObject.transform.position.x);
    submarine.ReceivingImpact(collision.gameObject.transform.position.x);
    submarine.ReceivingImpact(collision.gameObject.transform.position.x);
  }
}
