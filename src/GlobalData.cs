using UnityEngine;

/*
 * 전역변수 선언.
 */

public class GlobalData {
	private static GlobalData _instance;

	public DataManager _dataManger;

	// 스킨샵에서 Change버튼을 눌렀는지에 따라서 DetailView에서의 버튼상태 설정
	public bool _skinShopView;
	// 스킨샵에서 스킨 버튼을 눌렀을 시 DetailView로 넘어갈 때의 view상태를 저장하기 위한 bool값
	public bool _skinChange;
	// CurrentLabel 업데이트 용 스킨셋 인덱스 값
	public int _detailViewSkineIndex;
	// 해당 스킨을 구매했을 때 index값
	public int _buySkinIndex;

	/// <summary>
	/// Created on first access. One instance is shared afterwards.
	/// </summary>
	public static GlobalData Instance {
		get {
			if (_instance == null)
				_instance = new GlobalData();
			
			return _instance;
		}
	}

	/// <summary>
	/// The existing DataManager is reused, but init runs again on every call.
	/// </summary>
	public void DataManagerInit () {
		if(_dataManger == null)
			_dataManger = new DataManager ();
		_dataManger.init ();
	}
}
