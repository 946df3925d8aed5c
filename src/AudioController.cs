using UnityEngine;
using UnityEngine.UI;

public class AudioController : MonoBehaviour
{
    [SerializeField] private Slider volumeSlider = null;

    [SerializeField] private AudioSource fundoMusical;

    // Start is called before the first frame update
    void Start()
    {
        LoadValues();
    }

    /// <summary>
    /// Sets only this one source, while LoadValues sets the global listener, so both scale the
    /// music.
    /// </summary>
    public void VolumeMusical(float value)
    {
        fundoMusical.volume = value;
    }

    /// <summary>
    /// Reloads after saving so the listener picks up the new value at once.
    /// </summary>
    public void SaveVolume()
    {
        float volumeValue = volumeSlider.value;
        PlayerPrefs.SetFloat("VolumeValue", volumeValue);
        LoadValues();
    }



    /// <summary>
    /// With no saved key a first run starts at full volume.
    /// </summary>
    public void LoadValues()
    {
        float volumeValue = PlayerPrefs.GetFloat("VolumeValue", 1f);
        volumeSlider.value = volumeValue;
        AudioListener.volume = volumeValue;
    }
}
