/*
 * Button handlers forwarding to the push service; news opens the Push scene only when
 * PSShowNews(true) returns true.
 */
using OBTAVEL_Prototype;
using UnityEngine;

/// <summary>
/// 按钮监听
/// </summary>
public class PNButton : MonoBehaviour
{
    
    // news显示按鈕
    public void NewsBtn()
    {
      bool bNews = ObtavelPushService.Instance.PSShowNews(true);
      if(bNews){
        SceneLoader.Instance.SwitchToScene(Scenes.Push);
      }
    }

    // action动作按钮
    public void ActionBtn()
    {
        // Logged before the service call, so it prints even if PSRunAction throws.
        Debug.Log("ActionBtn");
        ObtavelPushService.Instance.PSRunAction();
    }
}
