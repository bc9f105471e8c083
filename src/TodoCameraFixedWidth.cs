/*
 * Sets the orthographic size so the camera shows m_width world units across: size is half of
 * m_width * height / width, so 640 on a 1280x720 screen gives 180.
 */
using UnityEngine;

[ RequireComponent(typeof(Camera))]
public class TodoCameraFixedWidth: MonoBehaviour {

    //固定的幅
    public float m_width = 640;

    private Camera m_camera;

    void Awake()
    {
        m_camera = camera;
    }

    void Start()
    {
        if (m_camera == null)
            return;
		if(Screen.height == 800 && Screen.width == 1280){
			print ("test");
			// On a 1280x800 screen this gives 0.8 * 800 / 1280 / 2 = 0.25.
			m_width = 0.8f;//为了适配平板4:3
		}
        //根据画面比率，如果变宽的话就修正摄像机的视图范围
        float height = (m_width * Screen.height / Screen.width) / 2;
        m_camera.orthographicSize = height;
    }
   }
