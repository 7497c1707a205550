using UnityEngine;

// The full-screen fade: black when its alpha is 1, clear at 0, a step a call; drawn while its
// object is active, as a GUITexture is.
public class GUITextureControl : MonoBehaviour
{
  public Texture texture;
  public float alpha = 1f;
  public float step = 0.02f;

  public void SetColorOn()
  {
    this.alpha = 1f;
  }

  public void FadeOff()
  {
    // Mathf.Lerp clamps to 0..1, so 0.01 - 0.02 gives exactly 0 and the completion checks are met.
    this.alpha = Mathf.Lerp(0f, 1f, this.alpha - this.step);
  }

  public void FadeOn()
  {
    this.alpha = Mathf.Lerp(0f, 1f, this.alpha + this.step);
  }

  public bool IsFadeOffCompleted()
  {
    return this.alpha <= 0;
  }

  public bool IsFadeOnCompleted()
  {
    return this.alpha >= 1;
  }

  public void OnGUI()
  {
    if (this.alpha <= 0)
      return;
    GUI.color = new Color(1f, 1f, 1f, this.alpha);
    GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this.texture);
    // Put back so later GUI draws are not tinted.
    GUI.color = Color.white;
  }
}
