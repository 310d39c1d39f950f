/*
 * Tests of the main-menu album that drive the game through GameFixture. Each test starts the game,
 * logs in as a guest and stores five photos for a bikini through CSPhotoAlbumDataScript. It then
 * opens the album from the main menu, clicks and advances the engine, and checks sprites,
 * textures, colliders, coin totals or the server's record, looked up by scene paths under
 * GameFixture.Anchor.
 */
using UnityEngine;
using Xunit;

// The collection from the main menu: the bikini photo album and its rewards.
public class CollectTests
{
	const string Album = GameFixture.Anchor + "CollectPanel(Clone)/BG3/";
	const CSGlobalDefineScript.BIKINI_TYPE Bikini = CSGlobalDefineScript.BIKINI_TYPE.BIKINI_03;

	/// <summary>Keeps a photo of each of the bikini's five poses, as picking a photo after a run does.</summary>
	static void SavePhotos(CSGlobalDefineScript.BIKINI_TYPE bikini = Bikini)
	{
		// Pose 0 gets EXCELLENT and poses 1 to 4 GREAT, which the first test reads back as
		// UIRank_1 on Photo1 and UIRank_2 on Photo2 to Photo5.
		for (int pose = 0; pose < 5; pose++)
			CSPhotoAlbumDataScript.SavePhoto(bikini, pose, new Texture2D(64, 48),
				pose == 0 ? CSGlobalDefineScript.PHOTORANK_TYPE.EXCELLENT : CSGlobalDefineScript.PHOTORANK_TYPE.GREAT);
	}

	static void OpenAlbum()
	{
		GameFixture.Click(GameFixture.Anchor + "MainMenuPanel(Clone)/Collect");
		Engine.Advance(1f, 1f / 30f);
	}

	[Fact]
	public void SavedPhotosShowInTheAlbumAfterARestart()
	{
		using GameFixture game = GameFixture.Start();
		game.LoginAsGuest();
		SavePhotos();
		game.Restart();
		game.LoginAsGuest();
		OpenAlbum();
		// The page shows the quarter-size copies, the preview the photo itself.
		for (int i = 1; i <= 5; i++)
		{
			GameObject photo = GameFixture.Find(Album + "Photo" + i + "/Photo");
			// Each saved photo is 64 pixels wide, so the quarter-size copy is 16 and the preview
			// below is 64.
			Assert.Equal(16, photo.GetComponent<UITexture>().mainTexture.width);
			Assert.Equal(i == 1 ? "UIRank_1" : "UIRank_2", GameFixture.Find(Album + "Photo" + i + "/Rank").GetComponent<UISprite>().spriteName);
		}
		GameFixture.Click(Album + "Photo2");
		Assert.Equal(64, GameFixture.Find(GameFixture.Anchor + "CollectPhotoPreview(Clone)/Photo").GetComponent<UITexture>().mainTexture.width);
	}

	[Fact]
	public void ConfirmedRewardAddsItsCoinsOnce()
	{
		using GameFixture game = GameFixture.Start();
		game.LoginAsGuest();
		game.CloseLoginReward();
		SavePhotos();
		OpenAlbum();
		int coins = CSSaveDataScript.m_TotalCoins;
		Assert.False(GameFixture.Find(Album + "Gold").collider.enabled);
		GameFixture.Click(Album + "Silver");
		// The server total is awaited first, so the local total below is compared only after the
		// server has added the 100 coins.
		GameFixture.Until(() => game.Server.GetUser(game.Uid).GCoin == coins + 100, "the reward's coins on the server");
		Engine.Advance(1f, 1f / 30f);
		Assert.Equal(coins + 100, CSSaveDataScript.m_TotalCoins);
		Assert.True(CSSaveDataScript.m_CollectBikiniRewardArray[(int)Bikini].m_SilverRewardGet);
		Assert.False(GameFixture.Find(Album + "Silver").collider.enabled);
		Assert.NotNull(GameFixture.Find(GameFixture.Anchor + "RewardNotification(Clone)"));
	}

	[Fact]
	public void NextPagesOnFromTheOpenedBikini()
	{
		using GameFixture game = GameFixture.Start();
		game.LoginAsGuest();
		game.CloseLoginReward();
		SavePhotos();
		// Only BIKINI_03 and BIKINI_05 get photos, and Next is expected to move the page from 03
		// straight to 05.
		SavePhotos(CSGlobalDefineScript.BIKINI_TYPE.BIKINI_05);
		OpenAlbum();
		UISprite page = GameFixture.Find(GameFixture.Anchor + "CollectPanel(Clone)/BG2/Bikini").GetComponent<UISprite>();
		Assert.Equal("UIBikini_03", page.spriteName);
		GameFixture.Click(GameFixture.Anchor + "CollectPanel(Clone)/BG2/Next");
		Engine.Advance(1f, 1f / 30f);
		Assert.Equal("UIBikini_05", page.spriteName);
	}
}
