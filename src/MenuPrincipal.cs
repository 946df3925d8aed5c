/*
 * Handles the main menu buttons by switching which panel GameObject is active, loading the scene
 * named in level, or quitting. Leaving the options panel also stores the volume through the linked
 * AudioController.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuPrincipal : MonoBehaviour
{
    [SerializeField]
    private GameObject painelMenuPrincipal;
    [SerializeField]
    private GameObject painelOpcoes;
    [SerializeField]
    private GameObject painelInstrucoes;
    [SerializeField]
    private string level;

    public AudioController AudioController;

    public void StartButton()
    {
        // level must name a scene included in the build settings for this load to succeed.
        SceneManager.LoadScene(level);
    }

    public void OptionButton()
    {
        painelMenuPrincipal.SetActive(false);
        painelOpcoes.SetActive(true);
    }

    public void ExitOpcoes()
    {
        painelOpcoes.SetActive(false);
        painelMenuPrincipal.SetActive(true);
        // SaveVolume writes the slider value to PlayerPrefs and applies it to
        // AudioListener.volume.
        AudioController.SaveVolume();
    }

    public void InstructionButton()
    {
        painelMenuPrincipal.SetActive(false);
        painelInstrucoes.SetActive(true);
    }

    public void ExitInstruction()
    {
        painelMenuPrincipal.SetActive(true);
        painelInstrucoes.SetActive(false);
    }

    public void ExitGame()
    {
        Debug.Log("Sair do Jogo");
        // Application.Quit does nothing inside the editor, so the log line is the only visible
        // result there.
        Application.Quit();
    }
}
