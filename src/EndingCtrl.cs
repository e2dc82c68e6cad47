using UnityEngine;
using UnityEngine.UI;

public class EndingCtrl : MonoBehaviour
{
	/// <summary>
	/// 크레딧 스크롤 패널.
	/// </summary>
	public GameObject _movingPanel;

	UIMovingCtrl _movingPanelCtr;
	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake()
	{  
       // The component is fetched in Awake because Start uses it; _movingPanel must carry a
       // UIMovingCtrl.
       _movingPanelCtr = _movingPanel.GetComponent<UIMovingCtrl>();
		SoundMgr.Instance.PlayBGM(20000);
	}

	// Use this for initialization
	void Start()
	{
		_movingPanelCtr.SetPosition(0);
		_movingPanelCtr.StartMove(1, 0.0f, 0.0f, 0.0f);
	}
	
	// Update is called once per frame
	void Update()
	{
	}

	/// <summary>
	/// Ons the check.
	/// </summary>
	public void OnCheck()
	{
		SoundMgr.Instance.StopBGM();
		SoundMgr.Instance.PlayFX(11000, 1f);
		// The fade, the scene load and the second fade are chained on Fader.
		Fader.Instance.FadeIn(1.0f).LoadLevel("scMainMenu").FadeOut(1.0f);
	}
}
