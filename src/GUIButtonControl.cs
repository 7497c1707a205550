using UnityEngine;

// An on-screen control that can be turned on or off.
public class GUIButtonControl : MonoBehaviour
{
  public void setEnabled(bool value)
  {
    this.enabled = value;
  }
}
