/*
 * Main-menu handlers. A new game wipes all PlayerPrefs before loading scene 1, so Gun_Controller
 * starts from its field defaults. Continue loads scene 1 with the saved values, and Start hooks up
 * the quit button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Start_setting : MonoBehaviour
{
    public GameObject Bg;
    public void newGame()
    {
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene(1);
    }

    public void ContinueGame()
    {
        SceneManager.LoadScene(1);
    }

    // Start is called before the first frame update
    void Start()
    {
        // The quit button is found by the child name Quite_Game under Bg, so renaming that child
        // breaks the lookup.
        Bg.transform.Find("Quite_Game").GetComponent<Button>().onClick.AddListener(() =>
        {
            print(111);
            Application.Quit();
        });
    }
}
