/*
 * Creates one AudioSource per clip at startup and exposes them through a static instance so other
 * scripts can trigger sounds by integer code. Awake builds each source with its loop,
 * play-on-awake and volume settings, stores itself in instance and starts the background music.
 * playMusic then maps a code to Play or Stop on one source, with most sounds using a positive code
 * to play and the matching negative code to stop. Celebration sounds are picked at random, and
 * IsplaySound together with a delayed stopSound call throttles one of the two celebration codes.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so scripts that reach it from Start or later input handlers find it set;
    /// each Awake overwrites it with that AudioScript.
    /// </summary>
    public static AudioScript instance;
    public AudioClip bgMusic;
    public AudioClip buttonClick;
    public AudioClip digitalButton;
    AudioSource bgMusicAudioSource;
    AudioSource buttonClickSource;
    AudioSource digitalButtonSource;
	public AudioClip brush;
	public AudioClip atmInsert;
	public AudioClip transectionProcessing;
	public AudioClip cow;
	public AudioClip taficNoice;
	public AudioClip carHit;
    public AudioClip celebration;
    public AudioClip celebration2;
    public AudioClip celebration3;
    public AudioClip celebration4;
    public AudioClip celebration5;
    public AudioClip slip;
	public AudioClip oil;
    public AudioClip bigCelebration;
    public AudioClip microWave;
    public AudioClip trash;
    public AudioClip waterSourcewater;
    public AudioClip waterSourceShowerwater;
    public AudioClip cowEating;
    public AudioClip milking;
    public AudioClip coin;
	public AudioClip pen;
    public AudioClip kidsSitting;
    public AudioClip bus;
    public AudioClip busBreak;
    public AudioClip busHit;
    public AudioClip bird;
    public AudioClip music;
	AudioSource brushSource;
	AudioSource atmInsertSource;
	AudioSource transactionProcessingSource;
	AudioSource cowSource;
	AudioSource trafficNoiseSource;
	AudioSource carHitSource;
    AudioSource celebrationSource;
    AudioSource celebration2Source;
    AudioSource celebration3Source;
    AudioSource celebration4Source;
    AudioSource celebration5Source;
    AudioSource slipSource;
	AudioSource oilSource;
    AudioSource bigCelebrationSource;
    AudioSource microWaveSource;
    AudioSource trashSource;
    AudioSource waterSource;
    AudioSource waterShowerSource;
    AudioSource cowEatingSource;
    AudioSource milkingSource;
    AudioSource coinSource;
	AudioSource penSource;
    AudioSource kidsSittingSource;
    AudioSource busSource;
    AudioSource busBreakSource;
    AudioSource busHitSource;
    AudioSource birdSource;
    AudioSource musicSource;
    /// <summary>
    /// True during the two-second lockout after a code-8 celebration; set in playMusic and cleared
    /// by stopSound.
    /// </summary>
    public bool IsplaySound;
    public string name = "below are list of sounds game sounds";
    // Use this for initialization
    void Start()
    {
    }
		


    /// <summary>
    /// Each call adds a new AudioSource component to this GameObject, so every clip gets its own
    /// source and several sounds can play at once.
    /// </summary>
    AudioSource getAudioSource(AudioClip clip, bool loop, bool playAwake,float vol)
    {      
        AudioSource newAudio = gameObject.AddComponent<AudioSource>();
        newAudio.clip = clip;
        newAudio.loop = loop;
		newAudio.playOnAwake = playAwake;
        newAudio.volume = vol;
        return newAudio;
    }
    /// <summary>
    /// Awake runs before any Start in the loaded scene, so the sources and instance exist before
    /// login, atm_pin_drag or pinCollision call playMusic. The sources built with loop and
    /// playAwake both true are brush, traffic, oil, water, shower, cow eating, pen and bus; the
    /// rest are one-shots.
    /// </summary>
    void Awake()
    {
        bgMusicAudioSource = getAudioSource(bgMusic, true, true, 0.4f);
		brushSource = getAudioSource(brush, true,true,1f);
		atmInsertSource = getAudioSource(atmInsert, false, false,1f);
		transactionProcessingSource = getAudioSource(transectionProcessing, false, false,1f);
		cowSource = getAudioSource(cow, false, false,1f);
		trafficNoiseSource = getAudioSource(taficNoice, true, true,0.8f);
		carHitSource = getAudioSource(carHit, false, false,1f);
        celebrationSource = getAudioSource(celebration, false, false, 2f);
        celebration2Source = getAudioSource(celebration2, false, false, 2f);
        celebration3Source = getAudioSource(celebration3, false, false, 2f);
        celebration4Source = getAudioSource(celebration4, false, false, 2f);
        celebration5Source = getAudioSource(celebration5, false, false, 2f);
        slipSource = getAudioSource(slip, false, false, 1f);
		oilSource = getAudioSource(oil, true, true,2f);
        bigCelebrationSource = getAudioSource(bigCelebration, false, false,2f);
        microWaveSource = getAudioSource(microWave, false, false,2f);
        trashSource = getAudioSource(trash, false, false,2f);
        waterSource = getAudioSource(waterSourcewater, true, true,1f);
        waterShowerSource = getAudioSource(waterSourceShowerwater, true, true,1f);
        cowEatingSource = getAudioSource(cowEating, true, true,2f);
        milkingSource = getAudioSource(milking, false, false,1f);
        coinSource = getAudioSource(coin, false, false,1f);
		penSource = getAudioSource(pen, true, true, 1f);
        kidsSittingSource = getAudioSource(kidsSitting, false, false ,1f);
        busSource = getAudioSource(bus, true, true,1f);
        busBreakSource = getAudioSource(busBreak, false, false,1f);
        busHitSource = getAudioSource(busHit, false, false ,0.2f);
        birdSource = getAudioSource(bird, false, false,1f);
        musicSource = getAudioSource(music, false, false,1f);
        buttonClickSource = getAudioSource(buttonClick, false, false,2f);
        digitalButtonSource = getAudioSource(digitalButton, false, false,2f);
        // Published only after every source has been built.
        instance = this;
        // Background music starts here, looping at 0.4 volume, as soon as the object wakes.
        bgMusicAudioSource.Play();
    }
		
		
	/// <summary>
	/// Codes 2 to 25 call Play on a source when positive and Stop when negative. 0 plays the button
	/// click, -1 replays the background music, 8 and -8 play a random celebration, and 26/-26 drive
	/// the same traffic source as 6/-6. Codes with no branch, such as 1 or 99, do nothing.
	/// </summary>
	public void playMusic (int code)
	{
        // This check stands apart from the else-if chain below, so -111 plays the digital button
        // sound and then passes through the chain without matching any other branch.
        if (code == -111)
        {
            digitalButtonSource.Play();
        }
		if (code == 0) {
            buttonClickSource.Play();
		}
		else if (code == -1) {
			bgMusicAudioSource.Play ();
		}
		else if (code == 2) {
			brushSource.Play ();
		}
		else if (code == -2) {
			brushSource.Stop ();
		}
		else if (code == 3) {
			atmInsertSource.Play ();
		}
		else if (code == -3) {
			atmInsertSource.Stop ();
		}
		else if (code == 4) {
			transactionProcessingSource.Play ();
		}
		else if (code == -4) {
			transactionProcessingSource.Stop ();
		}
		else if (code == 5) {
			cowSource.Play ();
		}
		else if (code == -5) {
			cowSource.Stop ();
		}
		else if (code == 6) {
			trafficNoiseSource.Play ();
		}
		else if (code == -6) {
			trafficNoiseSource.Stop ();
		}
		else if (code == 7) {
			carHitSource.Play ();
		}
		else if (code == -7) {
			carHitSource.Stop ();
		}		
		else if (code == 8) {
            print("sound");
            // Code 8 is throttled: the flag blocks further code-8 calls until stopSound clears it
            // two seconds later. For example, calls at 0 s and 1 s play one celebration, and a
            // call at 2.5 s plays another.
            if (IsplaySound == false)
            {
                IsplaySound = true;
                // Random.Range with int arguments excludes the upper bound, so num is 0 to 4 and
                // each of the five celebration clips can be chosen.
                int num = Random.Range(0,5);
                if(num==0)
                {
                    celebrationSource.Play();
                }
                else if (num ==1)
                {
                    celebration2Source.Play();
                }
                else if(num==2)
                {
                    celebration3Source.Play();
                }
                else if (num == 3)
                {
                    celebration4Source.Play();
                }
                else if (num == 4)
                {
                    celebration5Source.Play();
                }
                // Invoke finds stopSound by its name string after two seconds; renaming that
                // method would leave IsplaySound at true and silence code 8 from then on.
                Invoke("stopSound", 2f);
            }
		}
        else if (code == -8)
        {
            // Unlike the other negative codes, -8 plays rather than stops, and it skips the
            // IsplaySound throttle, so rapid calls can overlap celebrations.
            int num = Random.Range(0, 5);
            if (num == 0)
            {
                celebrationSource.Play();
            }
            else if (num == 1)
            {
                celebration2Source.Play();
            }
            else if (num == 2)
            {
                celebration3Source.Play();
            }
            else if (num == 3)
            {
                celebration4Source.Play();
            }
            else if (num == 4)
            {
                celebration5Source.Play();
            }
        }
        else if (code == 9)
        {
            slipSource.Play();
        }
        else if (code == -9)
        {
            slipSource.Stop();
        }
		else if (code == 10) {
			oilSource.Play ();
		}
		else if (code == -10) {
			oilSource.Stop ();
		}
        else if (code == 11)
        {
            bigCelebrationSource.Play();
        }
        else if (code == -11)
        {
            bigCelebrationSource.Stop();
        }
        else if (code == 12)
        {
            microWaveSource.Play();
        }
        else if (code == -12)
        {
            microWaveSource.Stop();
        }
        else if (code == 13)
        {
            trashSource.Play();
        }
        else if (code == -13)
        {
            trashSource.Stop();
        }
        else if (code == 14)
        {
            waterSource.Play();
        }
        else if (code == -14)
        {
            waterSource.Stop();
        }
        else if (code == 15)
        {
            waterShowerSource.Play();
        }
        else if (code == -15)
        {
            waterShowerSource.Stop();
        }
        else if (code == 16)
        {
            cowEatingSource.Play();
        }
        else if (code == -16)
        {
            cowEatingSource.Stop();
        }
        else if (code == 17)
        {
            milkingSource.Play();
        }
        else if (code == -17)
        {
            milkingSource.Stop();
        }
        else if (code == 18)
        {
            coinSource.Play();
        }
        else if (code == -18)
        {
            coinSource.Stop();
        }
		else if (code == 19)
		{
			penSource.Play();
		}
		else if (code == -19)
		{
			penSource.Stop();
		}
        else if (code == 20)
        {
            kidsSittingSource.Play();
        }
        else if (code == -20)
        {
            kidsSittingSource.Stop();
        }
        else if (code == 21)
        {
            busSource.Play();
        }
        else if (code == -21)
        {
            busSource.Stop();
        }
        else if (code == 22)
        {
            busBreakSource.Play();
        }
        else if (code == -22)
        {
            busBreakSource.Stop();
        }
        else if (code == 23)
        {
            busHitSource.Play();
        }
        else if (code == -23)
        {
            busHitSource.Stop();
        }
        else if (code == 24)
        {
            birdSource.Play();
        }
        else if (code == -24)
        {
            birdSource.Stop();
        }
        else if (code == 25)
        {
            musicSource.Play();
        }
        else if (code == -25)
        {
            musicSource.Stop();
        }else if (code == 26)
		{
			trafficNoiseSource.Play();
		}else if (code == -26)
		{
			trafficNoiseSource.Stop();
		}
	}
    /// <summary>
    /// Same effect as playMusic(0), without going through the dispatch.
    /// </summary>
    public void playButtonClickSound()
    {
        buttonClickSource.Play();
    }
    /// <summary>
    /// Target of the Invoke in playMusic code 8; it ends the celebration lockout without stopping
    /// any sound.
    /// </summary>
    public void stopSound()
    {
        IsplaySound = false;
    }
    public void stopWalkingSound ()
    {
    }
}
