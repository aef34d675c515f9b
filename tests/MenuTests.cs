// The menu and the levels screen.
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
	/// <summary>
	/// Reads the sprite name on a level button's Image child, which shows its stars or the lock.
	/// </summary>
	static string Star (GameObject button) { return button.transform.FindChild("Image").GetComponent<Image>().sprite.name; }

	[Fact]
	public void MenuOpensLevelsAndQuits () {
		Start();
		Run("click Menu LoadLevels", "frames 1");
		Assert.Equal(1, Application.loadedLevel);
		Start();
		Run("click Menu AppQuit");
		Assert.True(Host.quit);
	}

	[Fact]
	public void LinkButtonOpensTheAddress () {
		Start();
		Run("click Menu OpenGameURL https://example.com/taxi");
		Assert.Equal(1, Logged("open url: https://example.com/taxi"));
	}

	[Fact]
	public void LevelsShowSavedStarsAndLockTheRest () {
		Start();
		PlayerPrefs.SetInt("lvl1", 3);
		PlayerPrefs.SetInt("lvl2", 1);
		// btn[i] is level i + 1: level 1 has 3 stars, level 2 has 1, and with two levels ended
		// level 3 is open with no stars, while level 4 is locked, blocked and has its number text
		// hidden.
		PlayerPrefs.SetInt("pelevel", 2);
		Run("click Menu LoadLevels", "frames 2");
		// The first Image found shows the 3 stars saved for level 1.
		Assert.Equal("stars3", Get<Image>("Image").sprite.name);
		GameObject[] btn = Get<gLevels>("Levels").btn;
		Assert.Equal("stars1", Star(btn[1]));
		Assert.Equal("stars0", Star(btn[2]));
		Assert.Equal("locked", Star(btn[3]));
		Assert.Equal("blocked", btn[3].GetComponent<Image>().sprite.name);
		Assert.False(btn[3].transform.FindChild("Text").gameObject.activeSelf);
		Assert.True(btn[2].transform.FindChild("Text").gameObject.activeSelf);
	}

	// The saved progress decides: with one level ended, the second is the next to play.
	[Fact]
	public void NextLevelGetsNoStarsWhateverIsSaved () {
		Start();
		PlayerPrefs.SetInt("lvl2", 3);
		PlayerPrefs.SetInt("pelevel", 1);
		Run("click Menu LoadLevels", "frames 2");
		gLevels levels = Get<gLevels>("Levels");
		// Level 2 is the next level, so it shows stars0 despite the 3 saved, and level 3 stays
		// blocked.
		Assert.Equal("stars0", Star(levels.btn[1]));
		Assert.Equal("blocked", levels.btn[2].GetComponent<Image>().sprite.name);
	}

	[Fact]
	public void ChoosingALevelSavesItAndLoadsTheGame () {
		Start();
		PlayerPrefs.SetInt("pelevel", 2);
		// Choosing an open level shows the loading screen and saves it as the current level
		// without changing the ended count; the game scene, index 2, loads a frame later.
		Run("click Menu LoadLevels", "frames 1", "click Levels LoadGame 3");
		Assert.True(Active("Loading"));
		Assert.Equal(3, PlayerPrefs.GetInt("pclevel"));
		Assert.Equal(2, PlayerPrefs.GetInt("pelevel"));
		Run("frames 1");
		Assert.Equal(2, Application.loadedLevel);
		Start();
		// After a fresh start this choice keeps the levels scene and shows no loading screen, and
		// level 4 below does the same even with three levels saved as ended.
		Run("click Menu LoadLevels", "frames 1", "click Levels LoadGame 2", "frames 1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(Active("Loading"));
		Run("click Levels LoadMenu", "frames 1");
		Assert.Equal(0, Application.loadedLevel);
		PlayerPrefs.SetInt("pelevel", 3);
		Run("click Menu LoadLevels", "frames 1", "click Levels LoadGame 4", "frames 1");
		Assert.Equal(1, Application.loadedLevel);
	}
}
