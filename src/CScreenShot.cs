/*
 * Captures a screen rectangle at the end of the frame into a new RGB texture and hands it to the
 * callback, using a coroutine for the wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CScreenShot : MonoBehaviour {

    void Awake()
    {
    }
    
	void Start () {
		
	}

    //声明截取方法
    public void ScreenShot(Rect rect, System.Action<Texture2D> callBack) {
        //开启协程
        StartCoroutine(GetTextureInRect(rect, callBack));
    }

    IEnumerator GetTextureInRect(Rect rect, System.Action<Texture2D> callBack)
    {
        //等待渲染线程结束
        yield return new WaitForEndOfFrame();
        //初始化截图，载入区域内的像素信息
        Texture2D t = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
        // Copies from the current render target once the frame is drawn; Apply then uploads the
        // pixels to the GPU.
        t.ReadPixels(rect, 0, 0);
        t.Apply();

        if (callBack != null)
        {
            callBack(t);
        }
    }
}
