/// <summary>
/// Contract for objects that, when collected, hand back a single Item.
/// </summary>
public interface ICollectable
{
	Item Collect();
}
