/*
 * Button handlers that show or hide the settings panel, toggle mute, and leave through
 * Gun_Controller.save, which stores progress before loading scene 0.
 */
using UnityEngine;

public class Button_Function : MonoBehaviour
{
    public GameObject SetPanel;

    //打开设置
    public void SetButton()
    {
        SetPanel.SetActive(true);
    }

    //返回游戏
    public void BackGame()
    {
        SetPanel.SetActive(false);
    }

    public void BackMainScence()
    {
        Gun_Controller.Instance.save();
    }

    //静音
    public void MuteBGM()
    {
        audio_Controller.Instance.ChangeMute();
    }
}
