/*
 * Lowers the fullscreen resolution, quality level and frame cap by screen width, but only when
 * DataManager.ins.isFirstStart is still false, which it then sets. When
 * AdminManager.ins.isShowStatsDebug is set, OnGUI shows quality name, resolution and vSync count.
 */
using UnityEngine;

namespace BELLERIA
{
    /// <summary>
    /// 퀄리티 설정 매니저  
    /// </summary>
    public class GraphicSettingManager : MonoBehaviour
    {
        //디버그 변수 
        int w;
        int h;
        Rect rect;
        GUIStyle style;

        private void Awake()
        {
            // DebugUI 출력에 따른 계산 
            w = Screen.width;
            h = Screen.height;

            rect = new Rect(0, 0, w, h * 2 / 100 );
            style = new GUIStyle();
            style.alignment = TextAnchor.UpperLeft;
            style.fontSize = h * 2 / 100;
            style.normal.textColor = Color.red;   

            if( !DataManager.ins.isFirstStart )
            {
                DataManager.ins.isFirstStart = true;
                // Widths above 1280 get 1280x720, quality index 2 and 60 fps; widths 901 to 1280
                // get 900x506, index 0 and 40 fps; narrower screens keep their settings. A width
                // of 1080 takes the second branch.
                if(Screen.width > 1280)
                {
                    Screen.SetResolution( 1280, 720, true );
                    SetQualitySetting(2);
                    Application.targetFrameRate = 60;
                }
                else if(Screen.width > 900)
                {
                    Screen.SetResolution( 900, 506, true );
                    SetQualitySetting(0);
                    Application.targetFrameRate = 40;
                }
            }
        }

        private void OnGUI()
        {
            if(AdminManager.ins.isShowStatsDebug)
            {
                GUI.Label(new Rect(0,20, w,h*2/100), "퀄리티 설정 : " + QualitySettings.names[QualitySettings.GetQualityLevel()], style);
                GUI.Label(new Rect(0,40, w,h*2/100), "해상도 : " + Screen.width + " * " + Screen.height, style);
                GUI.Label(new Rect(0,60, w,h*2/100), "vSyncCount : : " + QualitySettings.vSyncCount, style);
            }
        }

        public void SetQualitySetting( int num )
        {
            // The index follows the order of QualitySettings.names, and true applies expensive
            // changes such as anti-aliasing at once.
            QualitySettings.SetQualityLevel( num , true );
        }
    }
}
