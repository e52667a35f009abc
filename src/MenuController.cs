/*
 * Maps a menu number to a prefab to instantiate: 0 main (also sets menuGubun to 0 and plays
 * background music 0), 1 record, 2 level select (menuGubun 1), 3 inner level select, 4 news, 5
 * game mode. Case 10 and unknown numbers do nothing.
 */
using UnityEngine;

public class MenuController : MonoBehaviour {
	public GameObject news;
	public GameObject _main;
	public GameObject record;
	public GameObject selectLevel;
	public GameObject selectInsideLevel;
	public GameObject gameMode;
	public GameObject storeKitBuy;
	private GameObject instantiatedStoreKit;
	private AudioControl _audio;
	
	void Start () {
		_audio = GetComponent<AudioControl>();
	}
	
	public void ChangeMenu( int idx ){
		switch( idx ){
			case 0:
				GameInfo.menuGubun = 0;
				_audio.PlayBGM(0);
				Instantiate(_main);
			break;
			
			case 1:
				Instantiate(record);
			break;
			
			case 2:
				GameInfo.menuGubun = 1;
				Instantiate(selectLevel);
			break;
			
			case 3:
				Instantiate(selectInsideLevel);
			break;
			
			case 4:
				Instantiate(news);
			break;
			
			case 5:
				Instantiate(gameMode);
			break;
			
			case 10://일반 이동
			break;
		}
	}
}
