using UnityEngine;

// The full-screen fade: black when its alpha is 1, clear at 0, a step a call.
public class GUITextureControl : MonoBehaviour
{
  public float alpha = 1f;
  public float step = 0.02f;

  public void SetColorOn()
  {
    this.alpha = 1f;
  }

  public void FadeOff()
  {
    this.alpha = Mathf.Lerp(0f, 1f, this.alpha - this.step);
  }

  public void FadeOn()
  {
    this.alpha = Mathf.Lerp(0f, 1f, this.alpha + this.step);
  }

  public bool IsFadeOffCompleted()
  {
    return (double) this.alpha <= 0.0;
  }

  public bool IsFadeOnCompleted()
  {
    return (double) this.alpha >= 1.0;
  }
}
