/// A location's stages in order: NONE is a new save, COMPLETE means every stage is done.
public enum locationProgression
{
	NONE,
	STAGE_01,
	STAGE_02,
	STAGE_03,
	STAGE_04,
	STAGE_05,
	COMPLETE
}
