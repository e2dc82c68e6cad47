/*
 * Checks the ending sequence: the controller's Awake starts a sound clip, and Start puts the
 * credits panel at its first point. Frame updates then move the panel to its last point, and
 * OnCheck stops the sound and fades into the main menu scene.
 */
using UnityEngine;
using Xunit;

public class EndingTests
{
	[Fact]
	public void CreditsScrollAndOkFadesToTheMainMenu()
	{
		GameObject panel = new GameObject("Credits");
		UIMovingCtrl moving = panel.AddComponent<UIMovingCtrl>();
		moving._arrMovePosition = new Vector3[] { new Vector3(0f, -600f, 0f), new Vector3(0f, 600f, 0f) };
		moving._moveTime = 2f;
		GameObject ending = new GameObject("Ending");
		EndingCtrl ctrl = ending.AddComponent<EndingCtrl>();
		ctrl._movingPanel = panel;

		ending.SendMessage("Awake");
		AudioSource source = SoundMgr.Instance.GetComponent<AudioSource>();
		Assert.True(source.isPlaying);
		Assert.Equal("Sound/20000", source.clip.name);

		ending.SendMessage("Start");
		Assert.Equal(-600f, panel.transform.position.y);
		Time.deltaTime = 0.5f;
		panel.SendMessage("Update");
		// With a 2 second move and 0.5 second frames, one update covers a quarter of the 1200 unit
		// path, so -600 + 300 = -300.
		Assert.Equal(-300f, panel.transform.position.y, 3);
		for (int n = 0; n < 4; n++)
		{
			panel.SendMessage("Update");
		}
		// Four more frames bring the elapsed time to 2.5 seconds, past the move time, and the
		// panel must stop exactly on the last point.
		Assert.Equal(600f, panel.transform.position.y);

		ctrl.OnCheck();
		Assert.False(source.isPlaying);
		Time.deltaTime = 0.25f;
		// Four fader updates of 0.25 seconds must not load the menu yet, and the fifth must.
		for (int n = 0; n < 4; n++)
		{
			Assert.NotEqual("scMainMenu", Application.loadedLevelName);
			Fader.Instance.gameObject.SendMessage("Update");
		}
		Fader.Instance.gameObject.SendMessage("Update");
		Assert.Equal("scMainMenu", Application.loadedLevelName);
	}
}
