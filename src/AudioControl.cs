/*
 * Plays music and sound effects by integer code: PlayBGM puts a clip from bgm on bgSource, and
 * PlayEffect sends each effects clip to the AudioSource of this GameObject or of torpede, bullet,
 * rolly or ball. Setting a clip and calling Play restarts that source, so two effects routed to
 * the same source cut each other off. The .audio property used throughout reads the AudioSource
 * component on that source's GameObject, while bare audio is the one on this GameObject.
 */
using UnityEngine;

public class AudioControl : MonoBehaviour {

    public AudioSource bgSource;
    public AudioSource torpede;
    public AudioSource bullet;    
    public AudioSource rolly;
    public AudioSource ball;

    /// <summary>
    /// Indexed by PlayBGM: 0 for codes 0 and 101, 1 for code 1, 2 for code 2.
    /// </summary>
    public AudioClip []bgm;
    public AudioClip click;
    /// <summary>
    /// Indexed by PlayEffect codes; most codes use the same index, but code 13 picks index 11, 12
    /// or 13 at random, and codes 11 and 12 play nothing.
    /// </summary>
    public AudioClip[] effects;

	// Use this for initialization
	void Start () {	       
	}

    /// <summary>
    /// Codes other than 0, 1, 2, 100 and 101 are ignored.
    /// </summary>
    public void PlayBGM(int idx)
    {
        switch (idx)
        {
            case 0://menu
                // Menu music keeps running when bgSource's clip is already named bg_main, so going
                // back to the menu does not restart it; code 101 restarts it regardless.
                if (bgSource.audio.clip.name != "bg_main")
                {
                    bgSource.audio.clip = bgm[0];
                    bgSource.audio.Play();
                }
                break;
            case 1://in game 
                bgSource.audio.clip = bgm[1];
                bgSource.audio.Play();
                break;
            case 2://boss
                bgSource.audio.clip = bgm[2];
                bgSource.audio.Play();
                break;
            case 100://stop
                // Stops without changing the clip, so a later code 0 still sees the old clip name.
                bgSource.audio.Stop();
                break;
            case 101://replay to title
                bgSource.audio.clip = bgm[0];
                bgSource.audio.Play();
                break;
        }
    }

    public void MenuClick()
    {
        // Uses the ball source, so the click interrupts any ball effect playing there.
        ball.audio.clip = click;
        ball.audio.Play();
    }

    public void PlayEffect(int idx)
    {        
        switch(idx)
        {            
            case 0://ball shooting
                audio.clip = effects[0];
                audio.Play();
                break;
            case 1: //ball hit crative
                audio.clip = effects[1];
                audio.Play();
                break;
            case 2: //torpede
                torpede.audio.clip = effects[2];
                torpede.audio.Play();
                break;
            case 3: //bullet
                bullet.audio.clip = effects[3];
                bullet.audio.Play();
                break;
            case 4: //fire
                audio.clip = effects[4];
                audio.Play();
                break;
            case 5: //teleport
                audio.clip = effects[5];
                audio.Play();
                break;
            case 6: //planet jump
                audio.clip = effects[6];
                audio.Play();
                break;
            case 7: //electric
                audio.clip = effects[7];
                audio.Play();
                break;
            case 8: //attack
                audio.clip = effects[8];
                audio.Play();
                break;
            case 9: //crack
                
                ball.audio.clip = effects[9];
                ball.audio.Play();
                break;
            case 10: //make ball
                audio.clip = effects[10];
                audio.Play();
                break;
            case 11: //Ball dimension

                break;
            case 13: //punch
                // Random.Range with int bounds excludes the maximum, so this yields 11, 12 or 13.
                int rand = Random.Range(11, 14);
                audio.clip = effects[rand];
                audio.Play();
                break;
                
            case 14: //mid torpedo
                torpede.audio.clip = effects[14];
                torpede.audio.Play();
                break;
            case 15: //vanish play
                rolly.audio.clip = effects[15];
                rolly.audio.Play();
                break;
            case 16: //vanish sector
                rolly.audio.clip = effects[16];
                rolly.audio.Play();
                break;
            case 17: //ball gravity
                ball.audio.clip = effects[17];
                ball.audio.Play();
                break;
            case 18: //ball fire
                audio.clip = effects[18];
                audio.Play();
                break;
            case 100:
                // Stops only this GameObject's source; torpede, bullet, rolly and ball keep
                // playing.
                audio.Stop();
                break;


        }
    }
}
