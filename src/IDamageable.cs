/// <summary>
/// Contract for things that take damage, can die, and expose their ItemInfo.
/// </summary>
public interface IDamageable
{
	void Damage(float damage);

	void Die();

	ItemInfo GetItemInfo();
}
