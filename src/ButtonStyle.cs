/*
 * Names three button styles: normal, slide and switch.
 */
using UnityEngine;

public enum ButtonStyle
{
  Normal,
  Slide,
  Switch,
}
