/*
 * Distinguishes a horizontal slide from a vertical slide.
 */
using UnityEngine;

public enum SlideType
{
  HorizontalSlide,
  VerticalSlide,
}
