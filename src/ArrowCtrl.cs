using UnityEngine;

/// <summary>
/// Moves one arrow either by physics force (straight, _curveDirection 0) or by a time-based curve
/// in Update (left -1, right 1). Nearly every method below branches on that value.
/// </summary>
public class ArrowCtrl : MonoBehaviour 
{
	/// <summary>
	/// These are shared by all arrows. Update reads them every frame, so a change also bends curved
	/// arrows already in flight; straight arrows use _speed only once, in Start.
	/// </summary>
	public static float _speed = 16;
	public static float _curveSpeed = 18;

	Vector3 _fowardVector;
	Vector3 _curveVector;

	/// <summary>
	/// 직전 프레임의 게임 스피드 값.
	/// </summary>
	float _beforeGameSpeed;
	Vector3 _beforeVelocity;
	Vector3 _beforeAngularVelocity;

	/// <summary>
	/// 휘어지기 떄문에 시간 트래킹.
	/// </summary>
	float _flyTime;

	Vector3 _beforePos;
	/// <summary>
	/// 2 frames before position.
	/// 2프레임전 포지션.
	/// </summary>
	Vector3 _beforePos2;


	/// <summary>
	/// 화살이 멈춘 상태일 때 고정.
	/// </summary>
	private bool _isHold = false;

	private bool _nowPause = false;

	int _penetrateCount = 0;

	int _hitMobCount = 0;

	private int _maxPenetrateCount = 1;

	bool[] _arrPenetrateNPCFlag;

	Rigidbody _rBody;
	CapsuleCollider _coll;

	Vector3 _startPoint;
	Vector3 _collisionPoint;

	/// <summary>
	/// This must be set through SetCurve before Start runs, because Start chooses physics or
	/// scripted motion from it only once.
	/// </summary>
	int _curveDirection = 0;//-1 좌,  0 직선, 1 우

	int _arrowID;

	bool _stopFlag = false;

	// Use this for initialization
	void Awake () {
		_coll = GetComponent<CapsuleCollider> ();
	}

	void Start () {
		//게임 일시정지 노티에 등록.
		InGameMgr.instance.AddNoticePause (GamePause);

		//게임 배속 노티에 등록.
		InGameMgr.instance.AddNoticeChangeGameSpeed (ChangeGameSpeed);

		//적중수 초기화.
		_hitMobCount = 0;
		// The live arrow count raised here is lowered again in Bounce and on a BG_COLL hit.
		InGameMgr.instance.AddLiveArrow (1);
		//rigidbody 컴포넌트 캐싱.
		_rBody = GetComponent<Rigidbody> ();

		_startPoint = transform.position;


		//AddForce로 화살 발사
		if (_curveDirection == 0) {
			// The force is scaled by the current game speed, which matches the _beforeGameSpeed
			// base that later ChangeGameSpeed ratios start from.
			_rBody.AddForce (transform.forward * _speed * InGameMgr.instance.GetGameSpeed ());
		}
		//휘게 날리기 하는 경우.
		else {
			// Seeding both history points with the start point gives the first yaw step and the
			// line tests a valid previous position.
			_beforePos = _startPoint;
			_beforePos2 = _startPoint;
			_fowardVector = transform.forward;
			_curveVector = transform.right;
			_flyTime = 0;
			// The body is kinematic so physics does not fight the position that Update writes
			// every frame.
			_rBody.isKinematic=true;
		}
		_collisionPoint = _startPoint;
		_isHold = false;

		//스피드 배수 캐싱.만약 직전 프레임의 값과 달라질 경우 벨로시티에 비율 곱해줌.
		_beforeGameSpeed = InGameMgr.instance.GetGameSpeed ();
	}
	
	/// <summary>
	/// curve 적용.
	/// </summary>
	void Update () {
		//휘게 날리기 하는 경우.
		if (!_isHold && !_nowPause && _curveDirection != 0) {
			// This is scaled in-game delta time, so game speed reaches curved arrows through this
			// clock, not through ChangeGameSpeed.
			_flyTime += InGameMgr.instance.GetInGameDeltaTime (false);
			// Position is a closed form of elapsed time, not an integration. With _speed 16 and
			// _curveSpeed 18, at _flyTime 0.5 the arrow is 16 units forward (32·t) and 4.5 units
			// sideways (18·t²).
			Vector3 forwardPoint = _fowardVector *_speed / 0.5f * _flyTime;
			Vector3 curvePoint = _curveVector * _curveDirection *_curveSpeed / 0.5f * 0.5f * _flyTime * _flyTime;

			Vector3 calcPosition = _startPoint + forwardPoint + curvePoint;
			transform.position = calcPosition;
			// Yaw follows the step from last frame's position, so the arrow points along the
			// curve; pitch and roll are kept.
			transform.eulerAngles = new Vector3 (transform.eulerAngles.x, MyUtil.GetAngle (calcPosition.x - _beforePos.x, calcPosition.z - _beforePos.z), transform.eulerAngles.z);
			// Shift order matters: _beforePos2 takes the old _beforePos before it is overwritten,
			// so it always holds the position from two frames back.
			_beforePos2 = _beforePos;
			_beforePos = calcPosition;
		}
	}


	/// <summary>
	/// 화살의 벨로시티 + 추가적인 힘.
	/// 휘게 날리기 추가됨.
	/// </summary>
	/// <param name="curveV"></param>
	public void AddCurveVector(Vector3 curveV)
	{
		// This has an effect only while the body is not kinematic; curved arrows stay kinematic
		// until Bounce.
		_rBody.AddForce (curveV);  
	}

	/// <summary>
	/// 화살 휘어지는 방향 설정.
	/// </summary>
	/// <param name="curveDirection"></param>
	public void SetCurve(int curveDirection)
	{
		_curveDirection = curveDirection;
	}


	public void SetID(int arrowID)
	{
		_arrowID = arrowID;
	}

	public int GetID()
	{
		return _arrowID;
	}

	/// <summary>
	/// 노티 : 게임 배속 변경.
	/// 화살은 리짓바디의 벨로우시와 각벨로우시를 곱해줌.
	/// </summary>
	/// <param name="speed">게임 배속(1 기본).</param>
	public void ChangeGameSpeed(float speed )
	{
		// This is the ratio to the last applied speed. For example, going from 2 to 1 gives 0.5
		// and halves the velocity. _beforeGameSpeed must not be zero.
		float realChangeSpeed = speed / _beforeGameSpeed;

		// Curved arrows skip this step, since their motion comes from scaled delta time in Update.
		if (_curveDirection == 0) {
			_rBody.velocity *= realChangeSpeed;
			_rBody.angularVelocity *= realChangeSpeed;
			_beforeGameSpeed = speed;
		}
	}

	/// <summary>
	/// 노티 : 게임 일시 정지.
	/// </summary>
	/// <param name="pause">True : 일시정지 / False : 일시정지 해제.</param>
	public void GamePause(bool pause)
	{
		_nowPause = pause;
		if (pause)
		{
			//현재 상태 포지션, 벨로시티, 앵귤러 벨로시티 저장.
			if (_curveDirection == 0) {
				// The saved velocities are restored on resume. Only the physics arrow needs them;
				// the curved arrow just stops advancing _flyTime while _nowPause is set.
				_beforeVelocity = _rBody.velocity;
				_beforeAngularVelocity = _rBody.angularVelocity;

				//정지.
				_rBody.velocity = Vector3.zero;
				_rBody.angularVelocity = Vector3.zero;
			}
			_stopFlag = true;

		}
		else if (!_isHold)
		{
			_stopFlag = false;
			if (_curveDirection == 0) {
				_rBody.velocity = _beforeVelocity;
				_rBody.angularVelocity = _beforeAngularVelocity;
			}
		}
	}


	/// <summary>
	/// NPC 관통 판정 배열 만듦.
	/// </summary>
	public void InitPenetrateNPCFlag()
	{
		// Call this before SetPenetrateFlag or IsPenetrateNPC. NPC ids index this array, so they
		// must be below the NPC count at the time of this call.
		int listCnt = InGameMgr.instance.GetNPCCount ();
		_arrPenetrateNPCFlag = new bool[listCnt];
		for (int n = 0; n < listCnt; n++)
		{
			_arrPenetrateNPCFlag [n] = false;
		}

	}

	/// <summary>
	/// forward 벡터.
	/// </summary>
	/// <returns>The forward.</returns>
	public Vector3 GetForward()
	{
		return this.transform.forward;
	}

	/// <summary>
	/// 화살 홀드 상태 체크.
	/// </summary>
	/// <returns><c>true</c> : 홀드 상태.</returns>
	public bool IsHold()
	{
		return _isHold;
	}

	/// <summary>
	/// 리짓바디 드래그 값 설정.
	/// </summary>
	/// <param name="drag">화살의 선형 드래그 계수.</param>
	/// <param name="angularDrag">화살의 각 드래그 계수</param>
	public void SetDrags(float drag, float angularDrag)
	{
		_rBody.drag = drag;
		_rBody.angularDrag = angularDrag;
	}

	/// <summary>
	/// 화살을 벽에 닿으면 튀어나가게.
	/// </summary>
	/// <param name="force">위치 변화율</param>
	public void Bounce(float force)
	{
		if(!_isHold)
		{
			// Setting this first makes OnTriggerEnter ignore further contacts, so the block runs
			// only once.
			_isHold = true;
			_collisionPoint = transform.position;

			//강제 밀어내기 위해 Physics 다시 작동시킴.
			_coll.isTrigger = false;
			// Making the collider solid and the body dynamic lets physics push the arrow off the
			// wall.
			_rBody.isKinematic = false;
			_rBody.useGravity = true;

			//스핀 고정 해제해줘야 반발력에 대한 각벨로시티가 적용됨.
			//또한 정신없이 뱅글뱅글 돎ㅋ
			_rBody.freezeRotation = false;
			_rBody.constraints = RigidbodyConstraints.None;

			//선형 벨로시티
			_rBody.velocity = transform.forward * -force;
			//튀어나갔을 때 빨간 면이 앞으로라서 X축으로 뱅글돔.
			_rBody.angularVelocity = new Vector3(-20, 0, 0);

			//drag 관련 설정.
			SetDrags (1,0.5f);

			//살아있는 화살 수 감소.
			InGameMgr.instance.DistroyLiveArrow (this.gameObject, false);
			// Handlers are removed so pause and game-speed notices no longer overwrite the
			// bouncing body's velocity.
			InGameMgr.instance.DeleteNoticePause (GamePause);
			InGameMgr.instance.DeleteNoticeChangeGameSpeed (ChangeGameSpeed);
		}
	}

	/// <summary>
	/// 충돌 지점으로 이동.
	/// bg 콜라이더
	/// 베지어 커브 다 선형 계산이라 충돌판정 부드럽게 되므로 복셀 콜라이더까지.
	/// </summary>
	public void HoldToCollisionPosition()
	{
		if(!_isHold)
		{
			_isHold = true;
			// The collision point is captured before any repositioning, because the ChangePosition
			// methods use it as the end of the flight line.
			_collisionPoint = transform.position;

			//맞은 자리에 고정시키기.
			_rBody.isKinematic = true;

			_rBody.freezeRotation = false;
			_rBody.velocity = Vector3.zero;
			_rBody.angularVelocity = Vector3.zero;

			// Disabling the collider stops further trigger hits on the embedded arrow.
			_coll.enabled = false;

			InGameMgr.instance.DeleteNoticePause (GamePause);
			InGameMgr.instance.DeleteNoticeChangeGameSpeed (ChangeGameSpeed);
		}
	}

	/// <summary>
	/// 파괴되면 노티 삭제.
	/// </summary>
	public void OnDestroy()
	{
		// This also runs after Hold or Bounce have already removed these handlers.
		InGameMgr.instance.DeleteNoticePause (GamePause);
		InGameMgr.instance.DeleteNoticeChangeGameSpeed (ChangeGameSpeed);
	}

	public Vector3 GetStartPoint()
	{
		if (_curveDirection == 0) {
			return _startPoint;
		} else {
			// For a curved arrow the last short segment stands in for the flight line, since the
			// launch point is not on a straight path to the hit.
			return _beforePos2;
		}
	}

	public Vector3 GetCurrentPosition()
	{
		return transform.position;
	}


	public Vector3 GetCollisionPoint()
	{
		return _collisionPoint;
	}

	/// <summary>
	/// 사과머리 기준 튀어나간 화살이 사과머리쪽 지나갔나 계산.
	/// </summary>
	/// <param name="p1">방정식으로 만든 점1.</param>
	/// <param name="p2">방정식으로 만든 점2.</param>
	public bool GetCrossLine(Vector3 p1, Vector3 p2) {
		if (_curveDirection == 0) {
			return MyUtil.GetCross(p1,p2, _startPoint, transform.position);
		} else {
			return MyUtil.GetCross(p1,p2, _beforePos2, transform.position);	
		}
	}


	/// <summary>
	/// 직선 포물선 cross 사용.
	/// y값은 나중에 사과머리 원점에 맞추므로 따로 건들지 않음.
	/// </summary>
	/// <param name="headCenter">head 원점.</param>
	public void ChangePostionToHeadCenter(Vector3 headCenter)
	{

		if (_curveDirection == 0) {
            transform.position = MyUtil.GetCrossIntersectionPoint(_startPoint, _collisionPoint, headCenter);
        }
        else{
			transform.position = MyUtil.GetCrossIntersectionPoint(_beforePos2, _collisionPoint, headCenter);
		}

	}

	/// <summary>
	/// 타겟이 맞은 순간 화살이 판에 박히는 자리로 이동하게.
	/// 
	/// 타겟 등 검으로 도려내야 하는 곳용.
	/// 포물선 cross 사용.
	/// </summary>
	/// <param name="targetCenter">headCenter.</param>
    /// <param name="angle">Y축 회전값.</param>
    public void	ChangePositionToTargetBox(Vector3 targetCenter, float angle) {

        // A line through the target centre along X, turned by the target's yaw minus 180, is
        // intersected with the arrow's flight line to place the arrow on the board.
        Vector3 crossLineVector = new Vector3(1f, 0f, 0f);

        crossLineVector = MyUtil.RotateVectorYAngle(crossLineVector, angle - 180);

		if (_curveDirection == 0 ) {
			transform.position = MyUtil.GetIntersection (_startPoint, _collisionPoint, targetCenter, targetCenter + crossLineVector);
				} else {
			transform.position = MyUtil.GetIntersection (_beforePos2, _collisionPoint, targetCenter, targetCenter + crossLineVector);
		}
	}

	/// <summary>
	/// 관통됨 플래그 설정.(하나의 무캐릭에 여러번 맞지 않도록)
	/// </summary>
	/// <param name="npcID">NPC id (npc List 인덱스)</param>
	public void SetPenetrateFlag(int npcID)
	{
		// npcID must lie inside the array built by InitPenetrateNPCFlag.
		_arrPenetrateNPCFlag [npcID] = true;
	}

	/// <summary>
	/// NPC 관통여부 판정.
	/// </summary>
	/// <returns><c>true</c> : 해당 npc는 관통됨.</returns>
	/// <param name="npcID">NPC id. npc List 인덱스.</param>
	public bool IsPenetrateNPC(int npcID)
	{
		return _arrPenetrateNPCFlag [npcID];
	}


	/// <summary>
	/// 최대 관통 카운트 세팅.
	/// </summary>
	/// <param name="count">Count.</param>
	public void SetMaxPenetrateCount(int count)
	{
		_maxPenetrateCount = count;
	}

	/// <summary>
	/// 최대 관통 가능 횟수 반환.
	/// </summary>
	/// <returns>The max penetrate count.</returns>
	public int GetMaxPenetrateCount()
	{
		return _maxPenetrateCount;
	}

	/// <summary>
	/// 관통 횟수가 최대치를 넘었는지 판정.
	/// </summary>
	public bool isMax()
	{
		// The test is strictly greater. With a max of 1, the first pass returns false and the
		// second returns true.
		if (_penetrateCount > _maxPenetrateCount)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// 관통 횟수 증가 후 최대치 초과 여부 반환.
	/// </summary>
	public bool IsMaxWithAddPenetrateCount()
	{
		AddPenetrateCount();
		return isMax();
	}

    /// <summary>
    /// 횟수 증가
    /// </summary>
    public void AddPenetrateCount()
	{
		_penetrateCount++;
	}

    /// <summary>
    /// 횟수 반환
    /// </summary>
    /// <returns></returns>
    public  int GetPenetrateCount()
    {
        return _penetrateCount;
    }


    /// <summary>
    /// 맞출 때마다 증가
    /// 몇대 맞췄냐(총합만 알려줌)
    /// </summary>
    public void AddHitCount()
    {
        _hitMobCount++;
    }

    /// <summary>
    /// 적중 횟수 반환
    /// </summary>
    /// <returns>The hit count.</returns>
    public int GetHitCount()
    {
        return _hitMobCount;
    }


	//화살과 무언가의 충돌을 체크하는 함수.
	void OnTriggerEnter(Collider coll) {

		//홀드되지 않은 상태에서만 체크.
		if (!_isHold) {

			//BG 컬라이더에 닿았을 경우.
			if (coll.gameObject.CompareTag ("BG_COLL")) {
				// Hold must run first, since it records _collisionPoint, which
				// ChangePositionToTargetBox uses.
				HoldToCollisionPosition ();
				//포지션 변경.
				ChangePositionToTargetBox (coll.gameObject.transform.position, coll.gameObject.transform.eulerAngles.y);

				// Parenting keeps the stuck arrow moving with the object it hit.
				transform.SetParent (coll.gameObject.transform);

				//살아있는 화살 수 감소.
				InGameMgr.instance.DistroyLiveArrow (this.gameObject, false);

				InGameMgr.instance._cameraMgr.SetShake (0.25f, 12, 0.006f, CameraMgr.ShakePattern.Mix, CameraMgr.ShakeDecreaseType.Sin);

				//feedback sound
				SoundMgr.Instance.PlayFX (10005, 1f);

				if (InGameMgr.instance._eInGameMode == InGameMgr.InGameMode.Defence) {
					// Stuck arrows are removed only in Defence mode, after 10 seconds; elsewhere
					// they stay.
					Destroy (this.gameObject, 10f);
				}
			} else if (coll.gameObject.CompareTag ("BG_COLL_BOUNCE")) {
				//반사판에 튕기기
				Bounce (2f);
				// This runs after Bounce has recorded the collision point, and places the arrow on
				// the reflector before physics throws it back.
				ChangePositionToTargetBox (coll.gameObject.transform.position, coll.gameObject.transform.eulerAngles.y);

				InGameMgr.instance._cameraMgr.SetShake (0.25f, 12, 0.006f, CameraMgr.ShakePattern.Mix, CameraMgr.ShakeDecreaseType.Sin);

				//feedback sound
				SoundMgr.Instance.PlayFX (10005, 1f);
			}
		}
	}
}
