/*
 * A power-up that picks one of five types at random and shows the matching texture. It floats
 * upward until it meets the object named surface, then rests just above it and hands its motion to
 * a VerticalSlide component.
 */
using UnityEngine;

public class PowManager : MonoBehaviour
{
  [HideInInspector]
  public static int TYPE_SPEED = 0;
  [HideInInspector]
  public static int TYPE_COUNTER = 1;
  [HideInInspector]
  public static int TYPE_LIFE = 2;
  [HideInInspector]
  public static int TYPE_CHARGE = 3;
  [HideInInspector]
  public static int TYPE_NUCLEAR = 4;
  public Texture powSpeed;
  public Texture powCounter;
  public Texture powLife;
  public Texture powCharge;
  public Texture powNuclear;
  public int powType;
  private bool goingUp;
  private float speedUp;
  private VerticalSlide verticalSlide;

  public void Start()
  {
    this.goingUp = true;
    this.speedUp = 1f;
    // Integer Random.Range excludes the maximum, so the result is 0 to 4, matching the five TYPE
    // constants.
    this.powType = Random.Range(0, 5);
    this.verticalSlide = (VerticalSlide) this.GetComponent("VerticalSlide");
    // VerticalSlide stays off while the power-up rises, so the two movements do not mix.
    this.verticalSlide.enabled = false;
    if (this.powType == PowManager.TYPE_SPEED)
      this.GetComponent<Renderer>().material.mainTexture = this.powSpeed;
    else if (this.powType == PowManager.TYPE_LIFE)
      this.GetComponent<Renderer>().material.mainTexture = this.powLife;
    else if (this.powType == PowManager.TYPE_COUNTER)
      this.GetComponent<Renderer>().material.mainTexture = this.powCounter;
    else if (this.powType == PowManager.TYPE_CHARGE)
      this.GetComponent<Renderer>().material.mainTexture = this.powCharge;
    else if (this.powType == PowManager.TYPE_NUCLEAR)
      this.GetComponent<Renderer>().material.mainTexture = this.powNuclear;
  }

  public void Update()
  {
    if (!this.goingUp)
      return;
    this.transform.Translate(0.0f, this.speedUp * Time.deltaTime, 0.0f);
  }

  public void OnTriggerEnter(Collider collision)
  {
    // This checks the collider's name, not its tag, and reacts only once because goingUp is then
    // cleared.
    if (!this.goingUp || collision.gameObject.name != "surface")
      return;
    Vector3 position = this.transform.position;
    // Snaps the power-up to 0.45 units above the surface's origin.
    position.y = collision.transform.position.y + 0.45f;
    this.transform.position = position;
    this.goingUp = false;
    this.verticalSlide.enabled = true;
  }
}
