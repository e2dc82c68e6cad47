// Replacement of the outside Fader script, which can't be had here: written from its caller, EndingCtrl.OnCheck.
// It keeps the screen cover's alpha; drawing the cover is the renderer's, and is not done.
using UnityEngine;
using System.Collections.Generic;

public class Fader : MonoBehaviour
{
	/// <summary>
	/// One queued step: the cover goes to _fTargetAlpha over _fTime, or, with a _levelName, that level loads.
	/// </summary>
	class Step
	{
		public float _fTargetAlpha;
		public float _fTime;
		public string _levelName;
	}

	static Fader _instance;

	public static Fader Instance
	{
		get
		{
			if (_instance == null) {
				_instance = new GameObject ("Fader").AddComponent<Fader> ();
			}
			return _instance;
		}
	}

	/// <summary>
	/// The cover's alpha: 0 clear, 1 dark.
	/// </summary>
	public float _fCoverAlpha = 0f;

	Queue<Step> _queueStep = new Queue<Step> ();
	float _fStartAlpha;
	float _fStepTimer;

	/// <summary>
	/// The cover goes from clear to dark over time.
	/// </summary>
	public Fader FadeIn(float time)
	{
		_queueStep.Enqueue (new Step { _fTargetAlpha = 1f, _fTime = time });
		return this;
	}

	public Fader LoadLevel(string name)
	{
		_queueStep.Enqueue (new Step { _levelName = name });
		return this;
	}

	/// <summary>
	/// The cover goes back to clear over time.
	/// </summary>
	public Fader FadeOut(float time)
	{
		_queueStep.Enqueue (new Step { _fTargetAlpha = 0f, _fTime = time });
		return this;
	}

	void Update()
	{
		if (_queueStep.Count == 0) {
			return;
		}

		Step step = _queueStep.Peek ();
		if (step._levelName != null) {
			Application.LoadLevel (step._levelName);
			_queueStep.Dequeue ();
			return;
		}

		if (_fStepTimer == 0f) {
			_fStartAlpha = _fCoverAlpha;
		}
		_fStepTimer += Time.deltaTime;
		if (_fStepTimer >= step._fTime) {
			_fCoverAlpha = step._fTargetAlpha;
			_fStepTimer = 0f;
			_queueStep.Dequeue ();
		} else {
			_fCoverAlpha = _fStartAlpha + (step._fTargetAlpha - _fStartAlpha) * _fStepTimer / step._fTime;
		}
	}
}
