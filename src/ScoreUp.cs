/*
 * Animates a score popup that grows, rises and fades out, then removes it.
 */
using UnityEngine;

public class ScoreUp : MonoBehaviour
{
  public void Update()
  {
    this.transform.localScale += new Vector3(0.2f, 0.2f, 0.0f) * Time.deltaTime;
    Vector3 position = this.transform.position;
    position.y = position.y + 0.9f * Time.deltaTime;
    this.transform.position = position;
    // Alpha drops 0.7 per second, so starting from full opacity the object is destroyed after
    // about 1.4 seconds.
    float alpha = this.transform.GetComponent<Renderer>().material.color.a - 0.7f * Time.deltaTime;
    Color color = this.transform.GetComponent<Renderer>().material.color;
    color.a = alpha;
    this.transform.GetComponent<Renderer>().material.color = color;
    if (this.transform.GetComponent<Renderer>().material.color.a > 0)
      return;
    Object.Destroy(this.gameObject);
  }
}
