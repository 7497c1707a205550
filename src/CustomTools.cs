/*
 * Number and screen helpers: the tens digit (1234 gives 3), a seven-digit zero-padded score (500
 * gives 0000500), and a percentage of screen size (50 of 800 gives 400).
 */
using UnityEngine;

public class CustomTools : MonoBehaviour
{
  public static int GetFirstDecimalDigit(int number)
  {
    return number / 10 % 10;
  }

  public static string GetScoreDigit(int score)
  {
    return score.ToString("0000000");
  }

  public static float GetScreenWidthPos(float percentage)
  {
    return Screen.width * percentage / 100f;
  }

  public static float GetScreenHeightPos(float percentage)
  {
    return Screen.height * percentage / 100f;
  }
}
