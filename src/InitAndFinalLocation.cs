/*
 * Moves an object from a start point to an end point, both converted through CustomTools at Start.
 * Each frame it eases toward the end with a growing interpolation factor.
 */
using System;
using UnityEngine;

public class InitAndFinalLocation : MonoBehaviour
{
  public Vector2 initLocation;
  public Vector2 finalLocation;
  private float offset;
  private float speedInOut;

  public InitAndFinalLocation()
  {
    this.speedInOut = 0.5f;
  }

  public void Start()
  {
    this.initLocation.x = CustomTools.GetScreenWidthPos(this.initLocation.x);
    this.initLocation.y = CustomTools.GetScreenHeightPos(this.initLocation.y);
    this.finalLocation.x = CustomTools.GetScreenWidthPos(this.finalLocation.x);
    this.finalLocation.y = CustomTools.GetScreenHeightPos(this.finalLocation.y);
    this.transform.position = this.initLocation;
  }

  public void Update()
  {
    if (this.initLocation != this.finalLocation)
    {
      // offset goes 0, 0.5, 1.0. The first frame does not move, the second covers half the gap,
      // and the third lands on finalLocation because Mathf.Lerp clamps the factor at 1.
      this.initLocation = Math.Vector2Lerp(this.initLocation, this.finalLocation, this.offset);
      this.transform.position = this.initLocation;
      this.offset = this.offset + this.speedInOut;
    }
    else
      this.offset = 0.0f;
  }
}
