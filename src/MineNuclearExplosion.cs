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
    Submarine username = (Submarine) collision.gameObject.GetComponent("Submarine");
    username.ReceivingImpact(collision.gameObject.transform.position.x);
    username.ReceivingImpact(collision.gameObject.transform.position.x);
    username.ReceivingImpact(collision.gameObject.transform.position.x);
  }
}
