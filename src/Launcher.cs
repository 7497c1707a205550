/*
 * Spawns a projectile prefab from a launcher point on a submarine, first after init seconds and
 * then every rate seconds, subject to a random roll.
 */
using UnityEngine;

public class Launcher : MonoBehaviour
{
  public GameObject @object;
  public float rate;
  public float init;
  private Submarine submarine;

  public void Start()
  {
    this.InvokeRepeating("Launch", this.init, this.rate);
    this.submarine = (Submarine) this.transform.parent.GetComponent("Submarine");
  }

  public void Launch()
  {
    // Fires only when the roll, from 0 to 99, beats 50 plus level/10 in integer division. At level
    // 10 the bar is 51, so rolls 52 to 99 fire, which is 48 in 100.
    if (!this.submarine.IsAlive() || !Simulator.SHIP_ALIVE || (Simulator.state != Simulator.STATE_PLAYING || Random.Range(0, 100) <= 50 + GameManager.currentLevel / 10))
      return;
    GameObject gameObject = Object.Instantiate(this.@object, this.transform.position, Quaternion.identity);
    gameObject.transform.Rotate(new Vector3(0.0f, 180f, 0.0f));
    if (this.@object.transform.tag != "missile_nuclear")
      return;
    EffectManager.PlaySound(SoundsLibrary.GEN_NUCLEAR_MISSILE);
  }
}
