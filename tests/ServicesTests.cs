using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ServicesTests : SceneTest {
	[Fact]
	public void Job8_ShowDownloadEventShowsThePanel_ItsButtonOpensTheStoreLink() {
		Add<GUIActions>("GUI");
		Button objButton = Add<Button>("DownloadPanel");
		EnginePlayer.SetSerializedField(objButton.gameObject.AddComponent<DownloadGameMgr>(), "mstrGameLink", "market://details?id=other.game");
		objButton.gameObject.SetActive(false);
		GUIActions.mobjActionShowDownloadGame();
		Assert.True(objButton.gameObject.activeSelf);
		objButton.onClick.Invoke();
		Assert.Contains("OpenURL market://details?id=other.game", ConsoleText);
	}
}
