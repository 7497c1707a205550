using UnityEngine;

// A line of text on screen at its transform's position, in pixels from the top-left corner.
public class GUITextControl : MonoBehaviour
{
  public string text;
  private bool visible;

  public void Initialize()
  {
    this.text = TextLibrary.GetString(TextLibrary.TEXT_LOADING);
  }

  public void SetText(string newText)
  {
    this.text = newText;
  }

  public void Visible()
  {
    this.visible = true;
  }

  public void Invisible()
  {
    this.visible = false;
  }

  public void OnGUI()
  {
    // Hidden until Visible is called, since the flag starts false.
    if (!this.visible)
      return;
    // The box is the full screen width and a tenth of its height.
    GUI.Label(new Rect(this.transform.position.x, this.transform.position.y, Screen.width, Screen.height / 10), this.text);
  }
}
