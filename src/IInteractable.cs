/// <summary>
/// Contract for objects that act when activated through a single call.
/// </summary>
public interface IInteractable
{
	void Activate();
}
