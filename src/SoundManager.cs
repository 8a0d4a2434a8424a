using UnityEngine;

/// <summary>
/// The game's audio sources on the canvas: s1 holds the effects, s1[0] being the button click;
/// m1 holds the music and, at indexes 1 to 10, the animals' calls that DeerAI.HitSound plays.
/// </summary>
public class SoundManager : MonoBehaviour
{
    private static SoundManager instance;
    public AudioSource[] s1;
    public AudioSource[] m1;

    public static SoundManager Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
    }

    public void onButtonClick()
    {
        s1[0].Play();
    }
}
