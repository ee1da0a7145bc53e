/*
 * Plays sound effects and background music through a fixed array of AudioSource channels, with one
 * persistent instance reachable through the static me field. Each effect method puts a clip into a
 * set channel and plays it, so a new sound on a shared channel cuts off what that channel was
 * playing. Sound_Mute and Sound_On treat channels 0 to 8 as effects, and every music method uses
 * channel 9. Muting changes volume and does not stop playback. Awake applies the stored
 * IxveRoData.Sound and IxveRoData.BGM settings through Check.
 */
using UnityEngine;

/// <summary>
/// 소리관리
/// </summary>
public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake; any later copy destroys its own GameObject.
    /// </summary>
    public static SoundManager me;               

    /// <summary>
    /// Needs at least ten entries: the effect loops touch indices 0 to 8, music uses 9, and Fast
    /// and Normal touch 0 to 9.
    /// </summary>
    public AudioSource[] CH;     //클릭음  //약한클릭  //강한클릭  //레벨업   //분양음   //실패음   //이벤트 //성공음 //빈값  BGM    
    public AudioClip click_sound;    // 클릭
    public AudioClip pop_sound;      // 등장 
    public AudioClip cancel_sound;
    public AudioClip getcoin_sound;
        
    public AudioClip levelUp_Sound;     //레벨업
    public AudioClip possible_Sound;    //구매가능

    //추가음원
    public AudioClip infomation_Sound;  //정보음   
    public AudioClip warning_Sound;     //경고음   
    public AudioClip congretu_Sound;    //성공음
    public AudioClip fail_Sound;        //실패음
    public AudioClip placeSetting_Sound;//설치음
    public AudioClip critical_Sound;	//조우음	
        
    public AudioClip BGM_Play;
    public AudioClip BGM_Cuttoon;   // BGM // 빈클립    
    public AudioClip BGM_Ending;
    public AudioClip BGM_Thanks;

    public AudioClip[] event_Sound;//이벤트
    public AudioClip[] action_Sound;//이벤트



    public void Click()  //Butten
    {
        CH[0].clip = click_sound;
        CH[0].Play();
    }

    public void Pop()  // 약한 Click
    {
        // Pop, Cancel and Warning share channel 1, so each cuts off the others.
        CH[1].clip = pop_sound;
        CH[1].Play();
    }

    public void Cancel()  // Cancel Button
    {
        CH[1].clip = cancel_sound;
        CH[1].Play();
    }

    

    public void PlaceSetting()//Click
    {       
        CH[2].clip = placeSetting_Sound;
        CH[2].Play();
    }

    public void Warning()//Click
    {
        CH[1].clip = warning_Sound;
        CH[1].Play();
    }

    public void GetCoin()//Click
    {
        CH[2].clip = getcoin_sound;
        CH[2].Play();
    }
    public void LevelUP()//Click
    {
        CH[3].clip = levelUp_Sound;
        CH[3].Play();
    }

    public void Possible()//Click
    {
        CH[4].clip = possible_Sound;
        CH[4].Play();
    }

    public void Congretu()//Click
    {
        CH[7].clip = congretu_Sound;
        CH[7].Play();
    }

    public void Fail()//Click
    {
        // Fail, Infomation and Critical share channel 5 and interrupt one another.
        CH[5].clip = fail_Sound;
        CH[5].Play();
    }

    public void Infomation()//Click
    {
        CH[5].clip = infomation_Sound;
        CH[5].Play();
    }
    public void Critical()//Click
    {
        CH[5].clip = critical_Sound;
        CH[5].Play();
    }


    public void EventOpen(int EventNumber)
    {
        // EventNumber must be a valid index into event_Sound; channel 6 is shared with ActionOpen.
        CH[6].clip = event_Sound[EventNumber];
        CH[6].Play();
    }

    public void ActionOpen(int EventNumber)
    {
        CH[6].clip = action_Sound[EventNumber];
        CH[6].Play();
    }



    void Awake()
    {
        if (me == null)
        {     //처음 켜졌느냐?
            me = this;              //스크립트자신을 담고
            DontDestroyOnLoad(gameObject); //신이변경되도 파괴되지 않음

        }
        else
        {                        //처음 켜진게 아니면...
            Destroy(gameObject);       //파괴함.

        }

        // A duplicate also runs Check before its deferred destruction, which applies the same
        // stored settings to its own channels.
        Check();
    }



    public void Check()
    {
        // A stored 0 means on; any other value mutes.
        if (IxveRoData.Sound == 0)
            Sound_On();
        else
            Sound_Mute();

        if (IxveRoData.BGM == 0)
            BGM_On();
        else
            BGM_Mute();
    }

    public void BGM_Playing()//Click
    {
        CH[9].clip = BGM_Play;
        CH[9].Play();
    }

    public void BGM_Cuttooning()//Click
    {
        CH[9].clip = BGM_Cuttoon;
        CH[9].Play();
    }

    public void BGM_Endinging(bool RealOrFiver)//Click
    {
        // Music volume is restored only when the flag is true; otherwise a muted music channel
        // plays the ending silently.
        if (RealOrFiver == true)
            BGM_On();
        CH[9].clip = BGM_Ending;
        CH[9].Play();
    }

    public void BGM_Thanksing()//Click
    {
        BGM_On();
        CH[9].clip = BGM_Thanks;
        CH[9].Play();
    }

    public void BGM_Mute() //off
    {
        CH[9].volume = 0f;
        // Play restarts the current clip at zero volume, so a later BGM_On, which only raises the
        // volume, makes it heard again.
        CH[9].Play();
    }
    public void BGM_On() //on
    {
        CH[9].volume = 0.8f;
    }

    public void Sound_Mute() //off
    {
        print("효과음OFF");
        // Covers channels 0 to 8 only and leaves music channel 9 untouched.
        for (int i = 0; i < 9; i++)
            CH[i].volume = 0f;
    }
    public void Sound_On() //on
    {
        print("효과음ON");
        for (int i = 0; i < 9; i++)
            CH[i].volume = 0.8f;
    }

    public void Fast() // Fast
    {
        // Pitch 2 doubles playback speed on all ten channels, music included; Normal sets it back
        // to 1.
        for (int i = 0; i < 10; i++)
            CH[i].pitch = 2;
    }
    public void Normal() // Normal
    {
        for (int i = 0; i < 10; i++)
            CH[i].pitch = 1;
    }
}
