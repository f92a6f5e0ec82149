/*
 * Plays background music on two AudioSources that swap roles, and effects on a third. channel1 is
 * always the source that receives new music, and channel2 the one being faded out. ChangeChannel
 * swaps them before each crossfade or faded stop. iTween drives volume changes through callbacks
 * named by string. InitializeSoundManager must run before any other call because it fetches the
 * sources.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : SingletonMonoBehaviour<SoundManager>
{
    /// <summary>
    /// Records which AudioSource channel1 currently points to.
    /// </summary>
    public enum eUsingCom
    {
        main, sub
    }
    private AudioSource audioSource;
    private AudioSource subAudioSource;
    private AudioSource SEAudioSource;

    public AudioClip[] MenuSE;
    public AudioClip[] BGM;
    public AudioClip[] SE;

    private AudioSource channel1;
    private AudioSource channel2;

    public bool playBGM;
    public eUsingCom usingCom = eUsingCom.main;

    /// <summary>
    /// Target BGM volume in 0–1; fades run to or from this value, and FadeOutBGM's completion
    /// restores it.
    /// </summary>
    [Range(0, 1)]
    [SerializeField]
    public float gameVolume = 1f;

    /// <summary>
    /// Requires child objects named "subAudio" and "SEAudio" carrying AudioSources; channel1 starts
    /// as the main source.
    /// </summary>
    public void InitializeSoundManager(int i=0){
        //AudioSourceの取得
        audioSource = GetComponent<AudioSource>();
        audioSource.volume = 1;
        subAudioSource = transform.Find("subAudio").GetComponent<AudioSource>();
        subAudioSource.volume = 1;
        SEAudioSource = transform.Find("SEAudio").GetComponent<AudioSource>();
        SEAudioSource.volume = 1;

        channel1 = audioSource;
        channel2 = subAudioSource;
        this.usingCom = eUsingCom.main;
    }

	public void ButtonSE(int NoOfSE = 0)
	{
		SEAudioSource.PlayOneShot(MenuSE[NoOfSE]);
	}
	public void Soundeffect(int NoOfSE)
	{
		SEAudioSource.PlayOneShot(SE[NoOfSE]);
	}
	/// <summary>
	/// Only plays if started with StartCoroutine; it waits, then plays the effect on the effect
	/// source.
	/// </summary>
	public IEnumerator SoundeffectCoroutine(int NoOfSE,float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		SEAudioSource.PlayOneShot(SE[NoOfSE]);
	}

    public void ChangeChannel(){
        if(this.usingCom == eUsingCom.main)
        {
            channel1 = subAudioSource;
            channel2 = audioSource;
            this.usingCom = eUsingCom.sub;
        }
        else
        {
            channel1 = audioSource;
            channel2 = subAudioSource;
            this.usingCom = eUsingCom.main;
        }
    }


    /** BGMを出力する */
    public void StartBGM(int NoOfBGM, float time = 0f,bool withoutPlaying = false)
    {
        //スタックに格納
        if (!withoutPlaying)
        {
            // LastMusic keeps the requested track unless withoutPlaying is set; StopBGM writes -1
            // under the same rule.
            DataManager.LoadData.LastMusic = NoOfBGM;
        }


        //BGMを鳴らしていないときはそのまま開始
        if (!playBGM)
        {
            //再生開始
            channel1.clip = BGM[NoOfBGM];
            // Playback starts at this offset in seconds.
            channel1.time = time;
            channel1.Play();
            playBGM = true;
        }
        else
        {//BGMを鳴らしている場合はクロスで開始       
            // After the swap the playing track is on channel2, where CrossBGM fades it out. The
            // new clip on channel1 starts only after the 1-second wait, so the tracks play one
            // after the other rather than overlapping.
            ChangeChannel();

            //再生開始
            channel1.clip = BGM[NoOfBGM];
            channel1.time = time;
            float crossTime = 1.0f;
            StartCoroutine(CrossBGM(crossTime));
            playBGM = true;
        }
    }
    /** BGMを停止する */
    public void StopBGM(float fadeTime = 0f, bool withoutPlaying = false)
    {
        //スタックを削除
        if (!withoutPlaying)
        {
            DataManager.LoadData.LastMusic = -1;
        }

        //BGMと流していない場合はスタックを維持して終了
        if (!playBGM)
        {
            // LastMusic has already been cleared above, so only playback is skipped here.
            return;
        }

        if (fadeTime == 0f)
        {
            channel1.Stop();
            playBGM = false;
        }
        else
        {
            // Moves the playing source to channel2, the source FadeOutBGM's callbacks act on.
            ChangeChannel();
            FadeOutBGM(fadeTime);
            playBGM = false;
        }
    }
    /** 現在流れているBGMの音量をフェードアウトした後Stopし、新しく指定したBGMを再生する*/
    public IEnumerator CrossBGM(float fadeTime)
    {
        FadeOutBGM(fadeTime);
        yield return new WaitForSeconds(fadeTime);
        channel1.Play();
    }

    /** BGMをフェードインさせる（ローカル） */
    public void FadeInBGM(float time)
    {
        // Ramps channel1 from 0 up to gameVolume; iTween calls OnUpdateFadeInBGM by name on this
        // GameObject.
        iTween.ValueTo(this.gameObject,
                       iTween.Hash(
                           "from", 0f,
                           "to", gameVolume,
                           "time", time,
                           "easeType", "linear",
                           "onupdate", "OnUpdateFadeInBGM"
                       ));
    }
    /** FadeInBGMを呼んだ時にiTweenによって呼ばれる関数 */
    void OnUpdateFadeInBGM(float val)
    {
        channel1.volume = val;
    }

    /** BGMをフェードアウトさせる（ローカル） */
    public void FadeOutBGM(float time)
    {
        // Ramps channel2 from gameVolume down to 0, then StopBGMForFadeOut stops it.
        iTween.ValueTo(this.gameObject,
                       iTween.Hash(
                           "from", gameVolume,
                           "to", 0f,
                           "time", time,
                           "easeType", "linear",
                           "onupdate", "OnUpdateFadeOutBGM",
                           "oncomplete", "StopBGMForFadeOut"
                       ));
    }
    /** FadeOutBGMを呼んだ時にiTweenによって呼ばれる関数 */
    void OnUpdateFadeOutBGM(float val)
    {
        channel2.volume = val;
    }

    /** FadeOutBGMで音量を0にした際、実際にStopさせるための関数 */
    void StopBGMForFadeOut()
    {
        channel2.Stop();
        // Restores the volume so the source is ready when a later swap makes it channel1 again.
        channel2.volume = gameVolume;
    }

    /** 音量を直接変更する */
    public void SetVolume(float vol)
    {
        //保存
        gameVolume = vol;
        //音量設定
        audioSource.volume = gameVolume;
        // The effect source keeps its own volume.
        subAudioSource.volume = gameVolume;
    }

    /** 音量を滑らかに変更する */
    public void FadeVolume(float toVolume, float time, float fromVolume = -1)
    {
        //引数無指定なら最後の音量を保持
        if (fromVolume == -1)
        {
            // A fromVolume of -1 means start from the current gameVolume; gameVolume takes the
            // target at once, before the tween ends.
            fromVolume = gameVolume;
        }

        //保存
        gameVolume = toVolume;

        //iTweenで徐々に変更
        iTween.ValueTo(gameObject, iTween.Hash(
            "from", fromVolume,
            "to", toVolume,
            "time", time,
            "easeType", "linear",
            "onupdate", "OnUpdateFadeInBGM"
        ));
    }
    /// <summary>
    /// Sets only channel1, the same as OnUpdateFadeInBGM.
    /// </summary>
    void OnUpdateFadeVolume(float val)
    {
        //音量設定
        channel1.volume = val;
    }
}
