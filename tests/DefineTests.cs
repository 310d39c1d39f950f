using Xunit;
using SCENE = CSGlobalDefineScript.SCENE_TYPE;

// The enum values that the game's index formulas and casts rest on.
public class DefineTests
{
	[Theory]
	[InlineData(SCENE.SCENE_SEA, CSMissionScript.MISSION_SCENE.SEAPARK)]
	[InlineData(SCENE.SCENE_TITANIC, CSMissionScript.MISSION_SCENE.TITANIC)]
	[InlineData(SCENE.SCENE_SKYPARK, CSMissionScript.MISSION_SCENE.SKYPARK)]
	[InlineData(SCENE.SCENE_SPACE, CSMissionScript.MISSION_SCENE.GALAXY)]
	[InlineData(SCENE.SCENE_TUTORIAL, CSMissionScript.MISSION_SCENE.TUTORIAL)]
	public void SceneIndexFormulasAgree(SCENE scene, CSMissionScript.MISSION_SCENE missionScene)
	{
		// CSMissionScript compares mission scenes with (MISSION_SCENE)m_SceneType.
		Assert.Equal(missionScene, (CSMissionScript.MISSION_SCENE)scene);
		if (scene == SCENE.SCENE_TUTORIAL)
			return;
		for (int level = 1; level <= 4; ++level)
		{
			CSSelectScript.m_SelectScene.m_SceneType = scene;
			CSSelectScript.m_SelectScene.m_SceneLevel = level;
			Assert.Equal(CSSelectScript.GetSelectSceneIndex(), CSDataBaseScript.GetSceneIndex(scene, level - 1));
		}
	}

	[Fact]
	public void ItemOrderMatchesItemIdsAndProducts()
	{
		// Mission item rewards are MISSION_REWARD_ITEM - 1 into the ITEM_TYPE save slots.
		Assert.Equal((int)CSMissionScript.MISSION_REWARD_ITEM.MAGNETE - 1, (int)CSGlobalDefineScript.ITEM_TYPE.ITEM_MAGNETE);
		Assert.EndsWith("cc_5", CSIAP.s_productIds[(int)IAP_PRODUCT.CHILDHOOD_COIN_5]);
		Assert.EndsWith("gc_1", CSIAP.s_productIds[(int)IAP_PRODUCT.GAME_COIN_1]);
	}
}
