/*
 * Draws two red debug lines in the top-left corner while AdminManager.ins.isShowStatsDebug is set:
 * the last debug message with its type name, and the stage label. Callers set the text through
 * SetDebugText and SetStageText, and OnGUI shows the latest values.
 */
using UnityEngine;

namespace BELLERIA
{
    public class DisplayDebugManager : SingletonDestroyMonoBehaviour<DisplayDebugManager>
    {
        string debugText;
        string stageText;

        //디버그 변수 
        int w;
        int h;
        Rect rect;
        GUIStyle style;
  

        private void Awake()
        {
            // Screen size is read once, so label width and font size do not follow later
            // resolution changes; font size is 2% of height by integer division, e.g. 720 gives
            // 14.
            w = Screen.width;
            h = Screen.height;

            rect = new Rect(0, 0, w, h * 2 / 100 );
            style = new GUIStyle();
            style.alignment = TextAnchor.UpperLeft;
            style.fontSize = h * 2 / 100;
            style.normal.textColor = Color.red; 
        }

        private void OnGUI()
        {
            if(AdminManager.ins.isShowStatsDebug)
            {
                GUI.Label(new Rect(0,80, w,h*2/100), debugText, style);
                GUI.Label(new Rect(0,100, w,h*2/100), stageText, style);
            }
        }

        public void SetDebugText( string text, System.Type type)
        {
            debugText = "디버그 : " + text + " (" + type.ToString() + ")";
        }

        public void SetStageText(string text)
        {
            stageText = "스테이지 : " + text;
        }
    }
}
