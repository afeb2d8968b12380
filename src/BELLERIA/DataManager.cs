/*
 * Keeps the game's crystal, score, purchase and option data. Balances, best and lifetime totals,
 * purchase flags and restart counts go to PlayerPrefs under fixed string keys. Tuning values,
 * hell-time timers and revive counts live on the serialized gameData object. Booleans are saved as
 * bool.ToString text and read back by comparing with true.ToString() or through Convert.ToBoolean.
 * A pickup goes through AddCrystal, which may double it, raises the run, lifetime and spendable
 * totals, and reports to SocialManager. SetHellTime leaves the hell counter paused, so
 * SetPauseHellTime(false) must follow before CheckHellTime changes anything.
 */
using System;
using UnityEngine;

namespace BELLERIA
{
    public class DataManager : SingletonMonoBehaviour<DataManager>
    {
        /// <summary>
        /// Holds tuning values and per-run state that is not written to PlayerPrefs, such as
        /// prices, hell-time timers and the revive count. It must be assigned before any method
        /// that reads it.
        /// </summary>
        [Header("[세이브 데이터]")]
        public GameData gameData;

        /// <summary>
        /// Crystals from the current run only, kept in memory; AddCrystal grows it, and it feeds
        /// SetBestJem and the ad reward.
        /// </summary>
        [Header("[현재 게임의 젬]")]
        public int CurrentGameCrystal;

        // 실행된 상태에서(메모리에서 날아가지 않고 프로그램이 실행중일 때를 의미) 최초 실행인지 아닌지 저장
        [Header("[실행된 상태에서 최초 실행]")]
        public bool isFirstStart;

        #region 세틍ㅇ 정보
        /// <summary>
        /// The flag is saved as the text of bool.ToString, which is what IsSoundOff compares
        /// against.
        /// </summary>
        public void SetSoundOff( bool isOff )
        {
            // On Off
            PlayerPrefs.SetString("SoundOnOFF", isOff.ToString() );
        }
        public bool IsSoundOff()
        {
            // A missing key gives an empty string, which fails the comparison below, so sound
            // counts as on until SetSoundOff has run.
            var onoff = PlayerPrefs.GetString( "SoundOnOFF" );
            bool isOff = false;

            if(onoff.Equals(true.ToString()))
            {
                isOff = true;
            }
            else
            {
                isOff = false;                
            }

            return isOff;
        }
        #endregion
        
        #region Crystal
        /// <summary>
        /// Read, add and write on the saved balance; a negative count spends crystals, e.g. balance
        /// 50 with count -30 stores 20.
        /// </summary>
        public void IncreaseRemainCrystal( int count ){
            var remainCrystal = GetRemainCrystal();
            remainCrystal += count;
            SetRemainCrystal( remainCrystal );
        }
        
        /// <summary>
        /// 최고 기록 설정
        /// </summary>
        /// <param name="count"></param>
        public void SaveBestCrystalPoint( int count )
        {
            // Overwrites whatever is saved; choosing the larger value is left to SetBestJem.
            PlayerPrefs.SetInt("BestCrystalPoint", count );
        }

        /// <summary>
        /// 최고 기록 가져오기
        /// </summary>
        /// <returns>The best score.</returns>
        public int GetBestCrystalPoint()
        {
            if(PlayerPrefs.HasKey("BestCrystalPoint"))
                return PlayerPrefs.GetInt("BestCrystalPoint");
            else
                return 0;
        }

        /// <summary>
        /// 누적 획득 크리스탈 설정
        /// </summary>
        /// <param name="count"></param>
        public void IncreaseAccumulateCrystal( int count )
        {
            // Lifetime total, raised only by AddCrystal in this class and reported to the
            // collector achievement.
            var accumilateCrystal = GetAccumilateCrystal();
            accumilateCrystal += count;

            PlayerPrefs.SetInt("AccumulateCrystalPoint", accumilateCrystal );
        }

        /// <summary>
        /// 누적 획득 크리스탈 가져오기
        /// </summary>
        /// <returns>The accumilate crystal.</returns>
        public int GetAccumilateCrystal()
        {
            if(PlayerPrefs.HasKey( "AccumulateCrystalPoint" ))
                return PlayerPrefs.GetInt("AccumulateCrystalPoint");
            else
                return 0;
        }

        #region add crystal
        /// <summary>
        /// 젬 저장 
        /// </summary>
        public void AddCrystal(int count)
        {
            // With the double-crystal flag saved, the amount doubles before any counter sees it,
            // e.g. a pickup of 3 adds 6 to the run, lifetime and spendable totals.
            if(DataManager.ins.GetDoubleCrystal())
            {
                count += count;                
            }

            CurrentGameCrystal += count;            
            IncreaseAccumulateCrystal(count);        // 누적 
            IncreaseRemainCrystal(count);            // 남은 크리스탈 증가 
            // Achievements get the lifetime total after the save above, and the run total as the
            // best-score value.
            SocialManager.ins.SetAchCrystalCollector(GetAccumilateCrystal());
            SocialManager.ins.SetAchBestScore( CurrentGameCrystal );
        }
        #endregion

        /// <summary>
        /// 최고 기록 설정 : 최고 기록 저장 + 유저에게 보여줄 최고 기록 리턴  
        /// </summary>
        public int SetBestJem()
        {
            // 최고 기록 설정 
            int bestCrystalPoint = CurrentGameCrystal > GetBestCrystalPoint() ? CurrentGameCrystal : GetBestCrystalPoint();
            // Saves the larger of this run and the saved best, e.g. run 40 against best 55 saves
            // and returns 55, and run 70 would save 70.
            SaveBestCrystalPoint(bestCrystalPoint);

            return bestCrystalPoint;
        }
        #endregion
        #region remain crystal
        /// <summary>
        /// 남아있는 크리스탈 저장 
        /// </summary>
        public void SetRemainCrystal( int count )
        {
            PlayerPrefs.SetInt("RemainCrystalCount", count );
        }

        /// <summary>
        /// 남은 크리스탈을 초기화
        /// </summary>
        public void ResetCrystal()
        {
            // Only the spendable balance is zeroed; best and lifetime totals stay.
            PlayerPrefs.SetInt("RemainCrystalCount", 0 );
        }

        /// <summary>
        /// 남아있는 크리스탈 가져오기 
        /// </summary>
        public int GetRemainCrystal()
        {
            if(PlayerPrefs.HasKey("RemainCrystalCount"))
                return PlayerPrefs.GetInt("RemainCrystalCount");
            else
                return 0;
        }
        #endregion
        #region buyED
        public void BuyContinue()
        {
            // Spends the continue price from gameData.restartCrystal; this method does not check
            // whether the balance covers it.
            IncreaseRemainCrystal( -gameData.restartCrystal );
        }
        #endregion

        #region review
        /// <summary>
        /// 앱 리뷰 팝업창 노출 조작
        /// </summary>
        public void SetReviewPopUpWindow()
        {
            // Only ever stores true; IsPopUpReviewWindow reads it back with Convert.ToBoolean and
            // gives false until this has run.
            PlayerPrefs.SetString("IsPopUpReviewWindow", true.ToString() );
        }

        public bool IsPopUpReviewWindow()
        {
            if(PlayerPrefs.HasKey( "IsPopUpReviewWindow" ))
                return Convert.ToBoolean(PlayerPrefs.GetString("IsPopUpReviewWindow"));
            else
                return false;
        }

        /// <summary>
        /// 앱 리뷰창 필요한 스코어
        /// </summary>
        public int GetNeedReviewPopUpCount()
        {
            return gameData.needReviewPopUpCount;
        }
        #endregion

        #region Hell Time
        public void SetPauseHellTime( bool isPause )
        {
            gameData.isPauseHellTime = isPause;
        }

        public bool IsPauseHellTime()
        {
            return gameData.isPauseHellTime;
        }

        /// <summary>
        /// 공이 비활성화 되는 시점부터 지옥 모드 카운트 활성화 되도록 함수
        /// </summary>
        public void SetHellTime()
        {
            // Speed returns to normal before the countdown and the counter is left paused, so
            // CheckHellTime does nothing until the pause is cleared.
            Time.timeScale = 1f;
            SetPauseHellTime( true );
            
            // 게임 속도 저장 
            gameData.currentGameSpeed = Time.timeScale;

            // Both countdowns restart from their configured lengths: first the delay before
            // speed-up starts, then the interval between speed steps.
            gameData.remainHellTime = gameData.hellTime;
            gameData.remainTickHellTime = gameData.tickHellTime;
        }

        /// <summary>
        /// 체크 로직 deltaTime == Time.fixedDeltaTime
        /// </summary>
        public void CheckHellTime( float deltaTime )
        {
            if(IsPauseHellTime())
                return;    

            // 지옥 모드 
            gameData.remainHellTime -= deltaTime;
            // After the delay runs out, the tick timer counts down; each time it drops below zero
            // it is refilled and the time scale grows by increaseSpeedHellTime. Example: hellTime
            // 10, tickHellTime 2 and step 0.1 give about 1.1 once just over 12 s of deltaTime has
            // come in, then 1.2 two seconds later.
            if(gameData.remainHellTime  < 0f )
            {
                gameData.remainTickHellTime -=  deltaTime;
                if(gameData.remainTickHellTime < 0f )
                {
                    gameData.remainTickHellTime = gameData.tickHellTime ;
                    Time.timeScale += gameData.increaseSpeedHellTime;

                    // 게임 속도 저장 
                    gameData.currentGameSpeed = Time.timeScale;
                }
            }
        }
        #endregion
        #region Revive
        public float GetReviveTime()
        {
            return gameData.reviveTime;
        }
        #region revive count
        /// <summary>
        /// The revive count is kept on gameData only, so it is not saved to PlayerPrefs.
        /// </summary>
        public void IncreaseRevivedCount()
        {
            // 부활 횟수 증가 
            gameData.reviveCount ++;
        }

        public int GetReviveCount()
        {
            return gameData.reviveCount;
        }
    
        public void ResetReviveCount()
        {
            // 부활 횟수 초기화
            gameData.reviveCount = 0;
        }
        #endregion
        #endregion

        #region Restart Crystal
        /// <summary>
        /// Returns the same gameData.restartCrystal value as GetRestartCrystal and the price
        /// BuyContinue spends.
        /// </summary>
        public int GetContinueCrystalCount()
        {
            return gameData.restartCrystal;
        }
        #endregion

        #region Tutorial
        /// <summary>
        /// 리스타트 카운트 반환
        /// </summary>
        /// <returns>The restart crystal.</returns>
        public int GetRestartCrystal()
        {
            return gameData.restartCrystal;
        }

        /// <summary>
        /// 리스타트 카운트 조절 
        /// </summary>
        /// <param name="count">Count.</param>
        public void SetRestartCount( int count )
        {
            // Adds count to the saved attempt total instead of replacing it, e.g. saved 4 with
            // count 1 stores 5.
            var restartCount = GetRestartCount();
            restartCount += count;
            PlayerPrefs.SetInt("RestartCount", restartCount );
        }

        /// <summary>
        /// 지금까지 리스타트 시도한 카운트 
        /// </summary>
        /// <returns>The restart count.</returns>
        public int GetRestartCount()
        {
            if(PlayerPrefs.HasKey( "RestartCount" ))
                return PlayerPrefs.GetInt("RestartCount");
            else
                return 0;
        }
        #endregion

        #region shop
        /// <summary>
        /// Returns this run's crystals, not the saved spendable balance.
        /// </summary>
        public int GetCurrentJem()
        {
            return CurrentGameCrystal;
        }
        #endregion
        #region buyJem
        /// <summary>
        /// Bought crystals go straight into the spendable balance, as ADSCrystal does for ad
        /// rewards.
        /// </summary>
        public void BuyCrystal( int count )
        {
            IncreaseRemainCrystal( count );
        }
        #endregion
        #region buyADS
        public void ADSCrystal( int count )
        {
            IncreaseRemainCrystal( count );
        }
        #endregion
        #region buy ball
        /// <summary>
        /// 공 구매
        /// </summary>
        public void BuyBall( int num )
        {
            // Marks ball num as owned, then spends its price; num must be a valid index into
            // gameData.ballinfos, and the balance is not checked first.
            PlayerPrefs.SetString(GetBallKey(num), true.ToString());
            IncreaseRemainCrystal( -gameData.ballinfos[num].price );
        }
        #endregion
        #region reset ball
        public void ResetBall()
        {
            // Walks ball numbers 1 to 99 and sets any saved ownership flag to false. Keys are
            // kept, not deleted, and ball 0 is never visited.
            for(int i = 1 ; i < 100 ; ++i )
            {
                if(PlayerPrefs.HasKey(GetBallKey(i)))
                {
                    PlayerPrefs.SetString( GetBallKey(i), false.ToString() );
                }
            }
        }
        #endregion
        #region select ball

        /// <summary>
        /// 공 구매 여부 저장 키
        /// </summary>
        /// <param name="num"></param>
        public string GetBallKey( int num )
        {
            // Pads to two digits, e.g. 7 gives BallNum07, while 123 gives BallNum123.
            return "BallNum" + num.ToString("00");
        }

        public void UpdateSelectBall(int num)
        {
            // Selection changes only for a ball whose saved flag reads true; otherwise the
            // previous selection stays.
            if(PlayerPrefs.HasKey( GetBallKey(num) ) )
            {
                if(Convert.ToBoolean(PlayerPrefs.GetString( GetBallKey(num) )))
                {
                    // 선택된 공 번호를 갱신 
                    PlayerPrefs.SetInt("SelectedBallNum", num );
                }
            }
        }

        public int GetBallPrice( int num )
        {
            return gameData.ballinfos[num].price;
        }

        /// <summary>
        /// 조건에 맞는 공을 구매했는지 확인 
        /// </summary>
        public bool IsBuyedBall( int num )
        {
            if(PlayerPrefs.HasKey( GetBallKey(num) ))
            {
                return Convert.ToBoolean(PlayerPrefs.GetString( GetBallKey(num) ));
            }
            return false;
        }

        /// <summary>
        /// 현재 사용하고 있는 공 번호  
        /// </summary>
        public int CurrentUsedBallNum()
        {
            // Defaults to ball 0 when nothing has been selected.
            if( PlayerPrefs.HasKey( "SelectedBallNum" ) )
                return PlayerPrefs.GetInt("SelectedBallNum");
            else
                return 0;
        }
        #endregion
        #region double crystal
        public void SetDoubleCrystal()
        {
            PlayerPrefs.SetString("IsDoubleCrystal",true.ToString());
        }

        /// <summary>
        /// AddCrystal checks this flag on every pickup.
        /// </summary>
        public bool GetDoubleCrystal()
        {
            if(PlayerPrefs.HasKey("IsDoubleCrystal"))
            {
                return Convert.ToBoolean(PlayerPrefs.GetString("IsDoubleCrystal"));
            }

            return false;
        }
        #endregion
        
        #region ads
        /// <summary>
        /// 광고 시청에 따른 이득보기 위해
        /// </summary>
        public int GetADSRewardCount()
        {
            // Returns the raw multiplier; GetADSRewardCoin applies it to the run's crystals.
            return gameData.ADSRewardCoin;
        }

        /// <summary>
        /// 광고 시청완료 이후 보상을 계산해서 알려줌 
        /// </summary>
        public int GetADSRewardCoin()
        {
            // 현재 크립스탈에서 N 배 만큼 추가 ;
            return DataManager.ins.GetCurrentJem() * gameData.ADSRewardCoin;
        }        
        #endregion

        #region removeADS
        public void SetRemoveADS()
        {
            Debug.Log(">>>> 전면 광고 제거 설정");
            PlayerPrefs.SetString("RemoveADS", true.ToString() );
        }

        public bool GetRemoveADS()
        {
            if(PlayerPrefs.HasKey("RemoveADS") )
            {
                return Convert.ToBoolean(PlayerPrefs.GetString("RemoveADS"));
            }

            return false;
        }
        #endregion
    }
}
