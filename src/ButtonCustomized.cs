/*
 * A texture button that eases each frame toward one of two screen spots and reports a held left
 * click inside it. Initialize sizes it to its texture, SetLocation places it, and ButtonEnter or
 * ButtonExit picks the spot that Update moves it toward.
 */
using UnityEngine;

// A texture button that slides between two places on screen (GUI pixels, top-left origin).
public class ButtonCustomized : MonoBehaviour
{
  public float slideSpeed = 0.1f;
  private Texture texture;
  private Vector2 initLocation;
  private Vector2 finalLocation;
  private Vector2 target;
  private Rect rect;

  public void Initialize(Texture buttonTexture)
  {
    this.texture = buttonTexture;
    this.rect = new Rect(0, 0, buttonTexture.width, buttonTexture.height);
  }

  /// <summary>
  /// Call after Initialize: the rect jumps to init, and the target resets to init as well.
  /// </summary>
  public void SetLocation(Vector2 init, Vector2 final)
  {
    this.initLocation = init;
    this.finalLocation = final;
    this.target = init;
    this.rect.x = init.x;
    this.rect.y = init.y;
  }

  public void SetDimension(float width, float height)
  {
    this.rect.width = width;
    this.rect.height = height;
  }

  public void ButtonEnter()
  {
    this.target = this.finalLocation;
  }

  public void ButtonExit()
  {
    this.target = this.initLocation;
  }

  public float GetWidth()
  {
    return this.rect.width;
  }

  public float GetHeight()
  {
    return this.rect.height;
  }

  public bool CheckHitTexture()
  {
    Vector3 mouse = Input.mousePosition;
    // Mouse y counts up from the bottom and GUI y down from the top, so on a 480-pixel screen
    // mouse y 400 becomes rect y 80.
    return Input.GetMouseButton(0) && this.rect.Contains(new Vector2(mouse.x, Screen.height - mouse.y));
  }

  public void Update()
  {
    Vector2 location = Math.Vector2Lerp(new Vector2(this.rect.x, this.rect.y), this.target, this.slideSpeed);
    this.rect.x = location.x;
    this.rect.y = location.y;
  }

  public void OnGUI()
  {
    GUI.DrawTexture(this.rect, this.texture);
  }
}
