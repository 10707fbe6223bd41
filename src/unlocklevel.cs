/// The saved "<item>_level" of a store item: bought items start at OWNED_LEVEL_0 and each
/// upgrade adds one.
public enum unlocklevel
{
	STORE_LOCKED = 0,
	STORE_UNLOCKED = 1,
	OWNED_LEVEL_0 = 2
}
