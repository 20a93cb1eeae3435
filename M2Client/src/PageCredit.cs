/*
 * Scrolls a vertical column of credit bundles upward inside a panel and creates one bundle per
 * credit table row as room appears. OnPostEnable loads the bundle prefab, measures the panel
 * window, resets the row id to 1 and swaps the background music. OnPostDisable restores the music
 * and destroys every bundle. Each Update first shifts all bundles by the auto-scroll step plus a
 * decaying drag offset, then creates the next bundle once the newest one is on screen. Each new
 * bundle is stacked directly below the previous one, and the screen tests add half the window
 * height to a bundle's local y.
 */
using UnityEngine;
using System.Collections.Generic;
using M2;

public class PageCredit : PageView
{
	const string mBundleName = "CREDIT_BUNDLE_DATA";
	/// <summary>
	/// Bundles in creation order: index 0 is the oldest and topmost, and the newest one is also
	/// held in mLastCreditBandle.
	/// </summary>
	List<UICreditBundleData> mCreditBandles = new List<UICreditBundleData>();
	GameObject mBaseBundle;
	UICreditBundleData mLastCreditBandle;

	float WindowSizeY;
	float WindowHelfSizeY;

	/// <summary>
	/// Scratch values overwritten by each screen test call.
	/// </summary>
	float mMinY;
	float mMaxY;

	/// <summary>
	/// Next credit table row to instantiate; rows are read in order 1, 2, 3… until an id is missing
	/// from the table.
	/// </summary>
	int mNextTableId;

	/// <summary>
	/// Drag offset added to every bundle each frame; it is clamped to ±50 and decays toward zero in
	/// MoveCredit.
	/// </summary>
	float mDragValue;

	public float ScrollSpeed;	// 광고판 스크롤 속도

	public override UIPageKind GetPageKind()
	{
		return UIPageKind.Page_Credit;
	}

	public UIPanel Panal;
	public UIEventListener DisableListener;
	public UIEventListener CloseListener;
	public UIWidget CreditRoot;

	string mLastBGM;

	public override void OnPostEnable()
	{
		mBaseBundle = ResourceMgr.LoadUIPrefab2D (mBundleName);
		mLastCreditBandle = null;

		WindowSizeY = Panal.GetWindowSize().y;
		WindowHelfSizeY = WindowSizeY*0.5f;

		mNextTableId = 1;
		mDragValue = 0f;

		// Saved so OnPostDisable can restore the music that played before the credits.
		mLastBGM = SoundMgr.Instance.GetBGM();
		SoundMgr.Instance.PlayBGM(GM2Enum.BGM_TITLE_02, false);
	}

	public override void OnPostDisable ()
	{
		SoundMgr.Instance.PlayBGM(mLastBGM, false);

		mBaseBundle = null;

		// All instances are destroyed so the next enable starts again from row 1 with an empty
		// list.
		for (int i=0; i<mCreditBandles.Count; ++i) {
			Destroy (mCreditBandles [i].gameObject);
		}
		mCreditBandles.Clear ();
	}

	void Awake() {
		CloseListener.onClick = delegate (GameObject go) {
			// 팝업 종료.
			M2.UI.PopAdditivePage (UIPageKind.Page_Credit);
		};

		DisableListener.onDrag = OnDragInput;
	}

	protected void OnDragInput(GameObject obj, Vector2 delta) {
		// Drags of 2 units or less are ignored; larger ones are clamped, so a delta.y of 80
		// becomes 50.
		if (Mathf.Abs (delta.y) > 2f) {
			mDragValue = Mathf.Clamp (delta.y, -50f,50f);
		}
	}

	void Update() {
		MoveCredit ();
		TryCreateCredit ();
	}

	void MoveCredit() {
		float move = Time.deltaTime * ScrollSpeed;
		if (mDragValue != 0f) {
			if (mDragValue > 0f) {
				if (mLastCreditBandle == null || IsUpScreenPos(ref mLastCreditBandle.CreditBandleWidget)) {
					mDragValue = 0f;
				}

				// Decays at three times the auto-scroll step: with ScrollSpeed 100 and deltaTime
				// 0.02, move is 2, so a drag of 50 drops by 6 per frame and reaches 0 after 9
				// frames.
				mDragValue -= move*3f;
				if (mDragValue < 0f) {
					mDragValue = 0f;
				}
			}else if (IsDownScreenPos(ref mCreditBandles[0].CreditBandleWidget)) {
				mDragValue = 0f;
			}else {
				mDragValue += move*3f;
				if (mDragValue > 0f) {
					mDragValue = 0f;
				}
			}
		}

		// 마지막 데이터가 없을 경우
		if (mLastCreditBandle == null || IsUpScreenPos(ref mLastCreditBandle.CreditBandleWidget)) {
			// Auto-scroll stops when no bundle exists yet or the newest bundle passes
			// IsUpScreenPos; any remaining drag still applies below.
			move = 0f;
		}

		// 광고판 이동
		for(int i=0; i< mCreditBandles.Count; ++i) {
			Vector3 pos = mCreditBandles[i].transform.localPosition;
			pos.y += move+mDragValue;
			mCreditBandles[i].transform.localPosition = pos;
		}
	}

	void TryCreateCredit() {
		// 광고판 테이블이 없는 경우(기업광고판이 먼저생성됨)
		if (!M2TableDB.Credit.rowsByID.ContainsKey ((M2Int)mNextTableId)) {

			if (mLastCreditBandle.IsShow == false && IsInScreen(ref mLastCreditBandle.CreditBandleWidget)) {
				mLastCreditBandle.IsShow = true;
			}
			return;
		}

		// 화면 안에 클라이언트 광고판이 없다면.
		if (mLastCreditBandle == null || IsInScreen (ref mLastCreditBandle.CreditBandleWidget)) {
			if (mLastCreditBandle != null) {
				// 광고판이 셍성됬다는 것을 체크.
				mLastCreditBandle.IsShow = true;
			}
			// The first bundle is created when none exists; after that, a new one is created only
			// once the newest is on screen.
			CreateCreditBundle (mNextTableId);

			++mNextTableId;
		}
	}

	void TryDestory() {
		// 광고판이 없거나.
		// 광고판이 화면안에 있다.
		if (mCreditBandles.Count <= 0 || IsInScreen(ref mCreditBandles[0].CreditBandleWidget)) {
			return;
		}
		// Only a bundle already flagged IsShow is removed from the top.
		if (mCreditBandles [0].IsShow) {
			Destroy (mCreditBandles [0].gameObject);
			mCreditBandles.RemoveAt (0);
		}
	}

	// 광고판 번들 생성.
	UICreditBundleData CreateCreditBundle(int tableId) {

		if (mBaseBundle == null)
			return null;

		UICreditBundleData bundle = Instantiate (mBaseBundle).GetComponent<UICreditBundleData> ();
		if (bundle == null)
			return null;

		bundle.transform.parent = CreditRoot.transform;
		// Parked at -2000 until SetLastPosition overwrites its y.
		bundle.transform.localPosition = new Vector3 (0,-2000f, 0 );		// 로컬 포지션에
		bundle.transform.localScale = Vector3.one;
		bundle.transform.localRotation = Quaternion.identity;

		// 번들의 데이터 지정
		bundle.SetData (tableId);

		// 번들의 높이값 지정.
		bundle.UpdateWidgetHeight ();

		// 이전 광고판의 정보로 자신의 위치를 설정.
		SetLastPosition (bundle);

		// Added only after SetLastPosition, which still needs the previous newest bundle in
		// mLastCreditBandle.
		mCreditBandles.Add (bundle);
		mLastCreditBandle = bundle;

		return bundle;
	}

	void SetLastPosition(UICreditBundleData bundleData) {
		float lastPos = 0f;
		if (mLastCreditBandle == null) {
			// The first bundle's top sits at the bottom edge of CreditRoot; with a root height of
			// 800 and a bundle height of 200, y = -400 - 100 = -500.
			lastPos -= CreditRoot.height *0.5f;
		} else {
			// 자신의 위치상의 Y좌표를 기준.
			lastPos = mLastCreditBandle.transform.localPosition.y;

			lastPos -= mLastCreditBandle.CreditBandleWidget.height * 0.5f;
			// The new top equals the previous center minus half its height minus its spacing; for
			// a previous bundle at y -500 with height 200 and space 20, that gives -620, and a new
			// bundle of height 100 is centered at -670.
			lastPos -= mLastCreditBandle.SpaceValue;
		}
		lastPos -= bundleData.CreditBandleWidget.height * 0.5f;

		Vector3 pos = bundleData.transform.localPosition;
		pos.y = lastPos;
		bundleData.transform.localPosition = pos;
	}

	// 스크린에 들어와있는가?
	bool IsInScreen(ref UIWidget widget) {
		// y축 데이터만 유효하면 된다. x축은 바뀌지 않음.
		mMinY = widget.gameObject.transform.localPosition.y + WindowHelfSizeY - (widget.height * 0.5f);
		mMaxY = widget.gameObject.transform.localPosition.y + WindowHelfSizeY + (widget.height * 0.5f);

		// The test checks for overlap with the window range 0..WindowSizeY; with a window of 1000,
		// a bundle at y -550 with height 200 gives min -150 and max 50, so it is in view.
		if (mMaxY > 0f && mMinY < WindowSizeY) {
			return true;
		}
		return false;
	}
	// 윗면이 새롭게 들어올 필요가 있는가?
	// 윗면이 윈도우 높이 이상 올라오는 순간 체크 종료됨.
	bool IsUpScreenPos(ref UIWidget widget) {
		// 아래쪽 체크를 안함 , 어짜피 컨텐츠 박스 밑에서 시작해야 하기 때문에.
		mMaxY = widget.gameObject.transform.localPosition.y + WindowHelfSizeY + (widget.height) - 50f;

		if (mMaxY > WindowSizeY) {
			return true;
		}
		return false;
	}
	// 아래면이 스크린에 올라와야하는가?
	// 아래면이 스크린의 밑에 도달되면 체크 종료.
	bool IsDownScreenPos(ref UIWidget widget) {
		mMinY = widget.gameObject.transform.localPosition.y + WindowHelfSizeY - (widget.height) + 50f;

		if (mMinY < 0) {
			return true;
		}
		return false;
	}
}
