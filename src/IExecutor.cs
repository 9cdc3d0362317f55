/// <summary>
/// An action run by a sample screen's group button.
/// </summary>
public interface IExecutor
{
	void execute();
}
