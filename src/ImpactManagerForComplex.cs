/*
 * Handles what happens when a weapon or charge enters a trigger. Based on the tags of both
 * objects, it plays a sound, spawns an explosion prefab, updates the static score counters on
 * Simulator and passes damage to Ship or Submarine components. The ReceivingImpact methods spawn
 * an effect, and all of them except the water variant destroy this object. OnTriggerEnter picks
 * which one to call. Branches matched by the collider's tag run first, then a shared tail handles
 * nuclear mines and missiles while the simulator is in the playing state.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

public class ImpactManagerForComplex : MonoBehaviour
{
  public GameObject effectExplosion;
  public GameObject effectExplosionWater;
  public GameObject shockWave;
  public bool isEnemyWeapon;
  public bool isNuclearMissile;
  public GameObject effectExplosionBig;
  private float height;

  public void Start()
  {
    // This is the vertical extent of the renderer's world bounds. For bounds from y -0.5 to 1.5
    // the height is 2, so ReceivingImpactWater spawns its splash 2 units above this object's
    // position.
    this.height = this.transform.GetComponent<Renderer>().bounds.max.y - this.transform.GetComponent<Renderer>().bounds.min.y;
  }

  public void ReceivingImpact()
  {
    UnityEngine.Object.Instantiate(this.effectExplosion, this.transform.position, Quaternion.identity);
    UnityEngine.Object.Destroy(this.gameObject);
  }

  public void ReceivingImpactBig()
  {
    UnityEngine.Object.Instantiate(this.effectExplosionBig, this.transform.position, Quaternion.identity);
    UnityEngine.Object.Destroy(this.gameObject);
  }

  public void ReceivingShipImpact()
  {
    // The explosion is offset one unit up and one unit toward negative z from the hit point, and
    // keeps this object's rotation.
    UnityEngine.Object.Instantiate(this.effectExplosion, new Vector3(this.transform.position.x, this.transform.position.y + 1f, this.transform.position.z - 1f), this.transform.rotation);
    UnityEngine.Object.Destroy(this.gameObject);
  }

  public void ReceivingImpactWater()
  {
    // Unlike the other variants this does not destroy the object, so the caller decides. That lets
    // a nuclear missile survive reaching the surface.
    UnityEngine.Object.Instantiate(this.effectExplosionWater, new Vector3(this.transform.position.x, this.transform.position.y + this.height, this.transform.position.z), this.transform.rotation);
  }

  public void OnCollisionEnter(Collision collision)
  {
  }

  public void OnTriggerEnter(Collider collision)
  {
    if (this.isEnemyWeapon)
    {
      if (collision.gameObject.tag == "surface")
      {
        EffectManager.PlaySound(SoundsLibrary.EXPLOSION_WATER_SURFACE);
        this.ReceivingImpactWater();
        if (!this.isNuclearMissile)
          UnityEngine.Object.Destroy(this.gameObject);
      }
      else if (collision.gameObject.tag == "ship")
      {
        if (Simulator.state == Simulator.STATE_PLAYING)
        {
          this.ReceivingShipImpact();
          ((Ship) collision.gameObject.GetComponent("Ship")).ReceivingImpact(this.transform.position);
        }
      }
      else if (!this.isNuclearMissile && collision.gameObject.tag == "counter")
      {
        ++Simulator.COUNTER_EFFECTIVE;
        EffectManager.PlaySound(SoundsLibrary.EXPLOSION_UNDERWATER);
        this.ReceivingImpact();
        UnityEngine.Object.Destroy(collision.gameObject);
      }
      else if (collision.gameObject.tag == "exp_mine_nuclear" || collision.gameObject.tag == "exp_missile_nuclear")
      {
        EffectManager.PlaySound(SoundsLibrary.EXPLOSION_UNDERWATER);
        this.ReceivingImpact();
      }
    }
    else if (collision.gameObject.tag == "seabed")
    {
      // Hitting the seabed cancels the accumulated bonus and clears the perfect flag.
      Simulator.SCORE_BONUS = 0;
      Simulator.IS_PERFECT = false;
      this.ReceivingImpact();
      if (this.tag == "mine_nuclear")
        EffectManager.PlaySound(SoundsLibrary.EXPLOSION_NUCLEAR);
      else
        EffectManager.PlaySound(SoundsLibrary.EXPLOSION_UNDERWATER);
    }
    else if (collision.gameObject.tag == "submarine")
    {
      ++Simulator.SCORE_BONUS;
      this.ReceivingImpact();
      Submarine submarine = (Submarine) collision.gameObject.GetComponent("Submarine");
      if (this.tag == "mine_nuclear")
      {
        EffectManager.PlaySound(SoundsLibrary.EXPLOSION_NUCLEAR);
        // A nuclear mine strikes at three x positions one unit apart, so the submarine receives
        // three impacts instead of one.
        submarine.ReceivingImpact(this.transform.position.x + 1f);
        submarine.ReceivingImpact(this.transform.position.x);
        submarine.ReceivingImpact(this.transform.position.x - 1f);
      }
      else
      {
        EffectManager.PlaySound(SoundsLibrary.EXPLOSION_UNDERWATER);
        submarine.ReceivingImpact(this.transform.position.x);
      }
    }
    else if (this.tag != "charge" || (collision.gameObject.tag != "mine_nuclear" && collision.gameObject.tag != "missile_nuclear"))
      return;
    // Every branch above falls through to here. The tail acts only when the collider is tagged
    // mine_nuclear or missile_nuclear. On the non-enemy side that happens only for an object
    // tagged charge; other paths return at one of the checks below.
    if (Simulator.state != Simulator.STATE_PLAYING)
      return;
    if (collision.gameObject.tag == "mine_nuclear")
    {
      ++Simulator.SCORE_BONUS;
      // The counter is incremented first, so the bonus display appears once it goes from 1 to 2.
      if (Simulator.SCORE_BONUS > 1)
        GraphicsInterface.showBonus = true;
      EffectManager.PlaySound(SoundsLibrary.EXPLOSION_NUCLEAR);
      // ReceivingImpact destroys this object, but Unity defers destruction to the end of the
      // frame, so the code below can still read this transform's position.
      this.ReceivingImpact();
      ((ImpactManagerForComplex) collision.gameObject.GetComponent("ImpactManagerForComplex")).ReceivingImpactBig();
      Debug.Log("Colisiono contra mina nuclear");
      // Each Submarine in the scene gets three impacts around this charge's x position and its own
      // nuclear sound.
      UnityEngine.Object[] sceneObjectsOfType = UnityEngine.Object.FindSceneObjectsOfType(typeof (Submarine));
      for (int index = 0; index < sceneObjectsOfType.Length; ++index)
      {
        Debug.Log("HAGO EXPLOTAR SUBMARINO");
        object obj = sceneObjectsOfType[index];
        // Coerce runs only when the element is not already a Submarine.
        if (!(obj is Submarine))
          obj = RuntimeServices.Coerce(obj, typeof (Submarine));
        Submarine submarine = (Submarine) obj;
        EffectManager.PlaySound(SoundsLibrary.EXPLOSION_NUCLEAR);
        submarine.ReceivingImpact(this.transform.position.x + 1f);
        submarine.ReceivingImpact(this.transform.position.x);
        submarine.ReceivingImpact(this.transform.position.x - 1f);
      }
    }
    else
    {
      if (collision.gameObject.tag != "missile_nuclear")
        return;
      ++Simulator.NUCLEAR_DESTROYED;
      ++Simulator.SCORE_BONUS;
      if (Simulator.SCORE_BONUS > 1)
        GraphicsInterface.showBonus = true;
      EffectManager.PlaySound(SoundsLibrary.EXPLOSION_NUCLEAR);
      // The missile is destroyed through its own ReceivingImpact, which also spawns its explosion.
      this.ReceivingImpact();
      ((ImpactManagerForComplex) collision.gameObject.GetComponent("ImpactManagerForComplex")).ReceivingImpact();
    }
  }
}
