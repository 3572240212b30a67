/*
 * Plays sound effects and background music through AudioSource components added at start. Effects
 * rotate through a pool of ten sources, so up to ten can overlap. A static on/off state mutes new
 * playback.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {


	/// <summary>
	/// At 0, the effect calls and the music start calls return early, while sounds already playing
	/// continue.
	/// </summary>
	public static int _soundState = 1;


	/// <summary>
	/// Clip slots: 0 effect, 1 button, 2 error, 3 count, 4 new record.
	/// </summary>
	public AudioClip[] _audioSource = new AudioClip[5];
	public AudioClip _bgmSource;
	public AudioClip _titleBgmSource;

	private AudioSource[] _effSound = new AudioSource[10];
	private AudioSource _loopSound;
	private AudioSource _titleSound;

	private int _maxSound = 10;
	private int _audioIndex;

	/// <summary>
	/// The sources are created here, so play methods called before Start find null entries.
	/// </summary>
	void Start(){
		_audioIndex = 0;
		for(int i=0; i<_maxSound;i++){
			_effSound[i] = gameObject.AddComponent<AudioSource>();
		}
		_loopSound = gameObject.AddComponent<AudioSource>();
		_titleSound = gameObject.AddComponent<AudioSource>();
	}

	public void SoundCountPlay(int _count){
		if(_soundState == 0){
			return;
		}
		_effSound[_audioIndex].loop = false;
		_effSound[_audioIndex].clip = _audioSource[3];
		_effSound[_audioIndex].Play();
		// The index is round-robin: after 9 it wraps to 0, so the eleventh effect reuses the first
		// source and cuts it off if it is still playing.
		_audioIndex ++;
		if(_audioIndex == _maxSound){
			_audioIndex = 0;
		}
	}

	public void SoundErrorPlay(){
		if(_soundState == 0){
			return;
		}
		_effSound[_audioIndex].loop = false;
		_effSound[_audioIndex].clip = _audioSource[2];
		_effSound[_audioIndex].Play();
		_audioIndex ++;
		if(_audioIndex == _maxSound){
			_audioIndex = 0;
		}
	}

	public void SoundEffectPlay(){
		if(_soundState == 0){
			return;
		}
		_effSound[_audioIndex].loop = false;
		_effSound[_audioIndex].clip = _audioSource[0];
		_effSound[_audioIndex].Play();
		_audioIndex ++;
		if(_audioIndex == _maxSound){
			_audioIndex = 0;
		}
	}
	
	public void SoundButtonPlay(){
		if(_soundState == 0){
			return;
		}
		_effSound[_audioIndex].loop = false;
		_effSound[_audioIndex].clip = _audioSource[1];
		_effSound[_audioIndex].Play();
		_audioIndex ++;
		if(_audioIndex == _maxSound){
			_audioIndex = 0;
		}
	}

	public void SoundNewRecordPlay(){
		if(_soundState == 0){
			return;
		}
		_effSound[_audioIndex].loop = false;
		_effSound[_audioIndex].clip = _audioSource[4];
		_effSound[_audioIndex].Play();
		_audioIndex ++;
		if(_audioIndex == _maxSound){
			_audioIndex = 0;
		}
	}


	public void SoundBGM(string _index, bool _loop){
		if(_soundState == 0){
			return;
		}
		// Loop flag, volume and clip are set only on the first call; later calls replay the same
		// clip with the first call's settings.
		if (_loopSound.clip == null) {
				_loopSound.loop = _loop;
				_loopSound.volume = 0.8f;
				_loopSound.clip = _bgmSource;
		}
		_loopSound.Play();
	}

	/// <summary>
	/// Resume, pause and stop ignore _soundState.
	/// </summary>
	public void ResumeBGM() {
				_loopSound.Play ();
	}

	public void PauseBGM(){
		_loopSound.Pause();
	}

	public void StopBGM(){
		_loopSound.Stop();
	}





	public void PlayTitleBGM(){
		if(_soundState == 0){
			return;
		}
	}

	public void StopPlayBGM(){
	}
	void OnApplicationQuit() {
	}

}
