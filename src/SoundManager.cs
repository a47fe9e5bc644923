using UnityEngine;

public class SoundManager : MonoBehaviour {

    //aqui, pegamos os componentes
    public AudioSource audioPlayer;
    public AudioClip[] basicSounds;

    /// <summary>
    /// This stays null until some SoundManager's Start has run.
    /// </summary>
    public static SoundManager instance;

    //método de tocar o som, passando um int como classificador
    public void PlayBasicSound(int id)
    {
        // The id indexes basicSounds, and an id outside the array throws.
        audioPlayer.PlayOneShot(basicSounds[id]);
    }
    //no Start, a gente só indica que ele é a instância do singleton, que nos permitirá acesso em qualquer lugar
    public void Start()
    {
        instance = this;
    }
}
