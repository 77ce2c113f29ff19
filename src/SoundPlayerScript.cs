/*
 * Holds the game's audio clips and plays each one on the AudioSource of listnerr through
 * PlayOneShot, so a new sound layers over ones still playing instead of stopping them. ScoreScript
 * reaches it through the LevelHandler object for the death, mission-complete and failed sounds.
 * Every method looks up the AudioSource on each call, so listnerr must carry one.
 */
using UnityEngine;

public class SoundPlayerScript : MonoBehaviour 
{
    public AudioClip[] EnemyDeathSound;
    public AudioClip femaleDeathSound;
    public AudioClip bulletWhosh;
    public AudioClip buttonSound;
    public AudioClip explosionSound;
    public AudioClip bloodSplater;
    public AudioClip playerHitsound;
    public AudioClip DeathSoundPlayer;
    public AudioClip enemyFire;
    public AudioClip missionComplete;
    public AudioClip failedSound;
   
	void Start ()
	{
	}
	
	void Update ()
	{
	
	}

    public GameObject listnerr;

    public void PlayButtonClickSound()
    {
        listnerr.GetComponent<AudioSource>().PlayOneShot(buttonSound);
    }
    public void PlayBulletExplosionSound()
    {
        listnerr.GetComponent<AudioSource>().PlayOneShot(explosionSound);
    }
    public void PlayGorrilaDeathSound()
    {
        listnerr.GetComponent<AudioSource>().PlayOneShot(bloodSplater);
    }

    public void PlayerHitSound()
    {
        print("Player hit sound");
        listnerr.GetComponent<AudioSource>().PlayOneShot(playerHitsound);
    }
    public void PlayBulletWhoshSound()
    {
        listnerr.GetComponent<AudioSource>().PlayOneShot(bulletWhosh);
    }

    public void PlayMyDeathSound()
    {
        listnerr.GetComponent<AudioSource>().PlayOneShot(DeathSoundPlayer);
    }
    public void PlayEnemyFireSound()
    {
        listnerr.GetComponent<AudioSource>().PlayOneShot(enemyFire);
    }

    public void PlayEnemyDeathSound()
    {
        // Picks one EnemyDeathSound clip uniformly. The int Range excludes Length, and the array
        // must hold at least one clip.
        listnerr.GetComponent<AudioSource>().PlayOneShot(EnemyDeathSound[Random.Range(0, EnemyDeathSound.Length)]);
    }
    /// <summary>
    /// Called by ScoreScript when the mission-complete panel appears.
    /// </summary>
    public void Play_Mission_CompleteSound()
    {
        
        listnerr.GetComponent<AudioSource>().PlayOneShot(missionComplete);
        
    }

    public void Play_Mission_FailedSound()
    {
        listnerr.GetComponent<AudioSource>().PlayOneShot(failedSound);
        
    }

    public void Play_Female_DeathSound()
    {
        listnerr.GetComponent<AudioSource>().PlayOneShot(femaleDeathSound);
    }


}
