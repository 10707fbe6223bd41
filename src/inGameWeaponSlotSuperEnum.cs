/// <summary>
/// A one-member enumeration whose only and default value is FLASHOUT.
/// </summary>
public enum inGameWeaponSlotSuperEnum
{
	FLASHOUT
}
