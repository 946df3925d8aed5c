using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseGame : MonoBehaviour
{
    public Transform pauseMenu;
    public Transform painelOpcoes;
    public AudioController AudioController;

    void Start()
    {
        
    }

    // Se o pauseMenu estiver ativado, ao apertar ESC ira retornar o jogo como normal
    // Se pauseMenu estiver desativado, ao apertar ESC o joogo sera pausado e aparecera o menu de pause
    void Update()
    {
        // Timescale 0 stops physics and scaled time, but Update and key input still run, so ESC
        // can unpause.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            if(pauseMenu.gameObject.activeSelf)
            {
                pauseMenu.gameObject.SetActive(false);
                Time.timeScale = 1;
            }
            else
            {
                // Opening the pause menu also closes options and saves volume, so ESC from the
                // options panel stores the sound settings.
                painelOpcoes.gameObject.SetActive(false);
                AudioController.SaveVolume();
                pauseMenu.gameObject.SetActive(true);
                Time.timeScale = 0;
            }
            
        }
    }

    //Fecha o menu de pause e continua o jogo
    public void ResumeGame()
    {
        pauseMenu.gameObject.SetActive(false);
        Time.timeScale = 1;
    }

    //Caso nao esteja querendo mais jogar, o botão ira carregar a cena Menu Principal
    public void ExitGame()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("MenuPrincipal");
    }

    //Ativa o painel de opções
    public void OptionButton()
    {
        Debug.Log("APERTOU OPÇÂO");
        pauseMenu.gameObject.SetActive(false);
        painelOpcoes.gameObject.SetActive(true);
    }

    //Desativa o painel de Opções e salva as opções de som
    public void ExitButton()
    {
        Debug.Log("APERTOU EXIT");
        pauseMenu.gameObject.SetActive(true);
        painelOpcoes.gameObject.SetActive(false);
        // Saves on every exit from the options panel.
        AudioController.SaveVolume();
    }
}
