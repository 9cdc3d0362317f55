/// <summary>
/// An action run by a sample screen's group button with the values of the group's text fields.
/// </summary>
public interface IInputExecutor
{
	void execute(object[] input);
}
