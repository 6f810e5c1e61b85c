/// <summary>
/// Contract for a usable tool: use it, show or hide it, and report its key, timer and delay.
/// </summary>
public interface IInstrument
{
	bool Use();

	void Show(bool isShow);

	string GetKey();

	float GetTimer();

	float GetDelay();
}
