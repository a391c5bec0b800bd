using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneObjectTests : SceneTest {
	[Fact]
	public void Job14_EnabledDiedTextShowsOneOfItsMessages() {
		GameObject objDied = new GameObject("DiedText");
		objDied.SetActive(false);
		Text objText = objDied.AddComponent<Text>();
		EnginePlayer.SetSerializedField(objDied.AddComponent<DiedText>(), "mstrDieMsg", new[] { "Crashed!", "Wrecked!" });
		objDied.SetActive(true);
		Assert.Contains(objText.text, new[] { "Crashed!", "Wrecked!" });
	}
}
