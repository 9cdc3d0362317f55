/// <summary>
/// Enumerates six navigation screens, including main, social, analytics and utility.
/// </summary>
public enum eNavScreen
{
  Main,
  OpenFeint,
  OpenFeintX,
  Social,
  Analytics,
  Utility,
}
