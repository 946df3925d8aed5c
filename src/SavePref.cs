/*
 * Runs LoadPrefs once, when the component starts, before its first frame.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class SavePref : MonoBehaviour
{

    void Start()
    {
        LoadPrefs();
    }

    void SavePrefs()
    {

    }




    void LoadPrefs()
    {


    }
}
