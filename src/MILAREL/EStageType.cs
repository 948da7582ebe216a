/*
 * The game's stages, one StageBase each in StageMgr; StageBase.ID is the value.
 */
namespace MILAREL
{
	public enum EStageType
	{
		eStageLogin = 1,
		eStageMain = 2,
	}
}
