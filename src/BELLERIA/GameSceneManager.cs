/*
 * Loads a scene in the background with activation held back. Update polls the stored
 * AsyncOperation each frame and adds frame time to acTime. It activates the scene once progress
 * reaches 0.9 and acTime exceeds the wait time from SetAsynLoadScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace BELLERIA
{
    /// <summary>
    /// 비동기 씬 처리 매니저 
    /// </summary>
    public class GameSceneManager : SingletonDestroyMonoBehaviour<GameSceneManager>
    {
        AsyncOperation asyncOperation;
        float waitTime;
        float acTime;
    
        private void Update()
        {
            if(asyncOperation != null)
            {
                acTime += Time.deltaTime;

                // While allowSceneActivation is false, Unity stops progress at 0.9, so this means
                // loading is done and only activation remains. With a wait of 2, a load ready
                // after 0.5 s still waits until acTime passes 2.
                if(!IsCompleateSceneLoad() && GetProgressSceneLoad() >= .9f && acTime > waitTime )
                {
                    if(IsCompleateSceneLoad().Equals(false))
                    {
                        ActiveBattleScene();
                    }
                }
            }
        }

        #region 비동기 로딩 함수
        public void SetAsynLoadScene( string stageName, float time )
        {        
            SetAsynLoadScene( stageName );
            waitTime = time;
        }

        void SetAsynLoadScene(string stageName)
        {        
            asyncOperation = SceneManager.LoadSceneAsync( stageName , LoadSceneMode.Single );    
            asyncOperation.allowSceneActivation = false;
        }

        /// <summary>
        /// 어디까지 로딩을 하고 있는지?
        /// </summary>
        /// <returns>The progress scene load.</returns>
        float GetProgressSceneLoad()
        {
            return asyncOperation.progress;
        }

        bool IsCompleateSceneLoad()
        {
            return asyncOperation.isDone;
        }

        // 비동기 씬 호출
        void ActiveBattleScene()
        {
            asyncOperation.allowSceneActivation = true;
        }
        #endregion
    }
}
