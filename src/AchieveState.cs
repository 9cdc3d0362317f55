/*
 * Enumerates six movement states: none, moving down, moving up, moving, reached bottom, reached
 * top.
 */
using UnityEngine;

public enum AchieveState
{
  None,
  MoveDown,
  MoveUp,
  Moving,
  ReachedBot,
  ReachedTop,
}
