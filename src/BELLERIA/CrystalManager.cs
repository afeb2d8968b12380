/*
 * Releases a group of crystals one at a time once isStartEvent is set. OnAwake collects the child
 * CrystalEvents, gives each the same interval, move time and start offset, hides them, and passes
 * itself to the child EventTrigger. Each OnUpdate call from CrystalEventManager then shows the
 * next crystal when its time comes, and each one slides to its placed position.
 */
using System.Collections.Generic;
using BELLERIA;
using UnityEngine;

namespace BELLERIA
{
    public class CrystalManager : MonoBehaviour
    {
        [Header("[이벤트 번호]")]
        public int crystalEventSequenceNum;

        [Header("[이벤트 타일 리스트]")]
        public List<CrystalEvent> crystalEvents;

        [Header("[이벤트 시작 시간]")]
        public float eventStartTime;

        [Header("[타일 이벤트 시작 위치]")]
        public Vector3 eventStartPosition;

        [Header("[이벤트가 시작하는가(트리거컨트롤)]")]
        public bool isStartEvent = false;

        [Header("[타일 이벤트가 벌어지는 시간 간격]")]
        public float eventTimeOffset;

        [Header("[타일 이벤트시 이동시간]")]
        public float moveTime;

        public float timeChecker1 = 0;
        public float timeChecker2 = 0;

        public int currentEventCount = 0;
        private EventTrigger eventTrigger;

        public void OnAwake(int crystalEventSequenceNum)
        {
            this.crystalEventSequenceNum = crystalEventSequenceNum;
            // Inactive children are found too, so a group that starts hidden gets them all. Each one
            // is then deactivated until it is released.
            crystalEvents = new List<CrystalEvent>(GetComponentsInChildren<CrystalEvent>(true));
            eventTrigger = GetComponentInChildren<EventTrigger>(true);

            // Because the count is reset here, calling OnAwake again replays the group from the
            // first crystal.
            currentEventCount = 0;

            foreach (var crystalEvent in crystalEvents)
            {
                crystalEvent.Init(eventTimeOffset, moveTime, eventStartPosition);
                crystalEvent.gameObject.SetActive(false);
            }

            eventTrigger.Init(this);
        }

        // Update is called once per frame
        public void OnUpdate()
        {
            if (isStartEvent)
            {
                // The first crystal needs no wait, so it appears on the first frame after the
                // event starts.
                if (currentEventCount == 0)
                {
                    crystalEvents[currentEventCount].gameObject.SetActive(true);
                    crystalEvents[currentEventCount].Event_EaseInOutExpo();
                    currentEventCount++;
                }
                else if (crystalEvents.Count > currentEventCount)
                {
                    timeChecker2 += Time.deltaTime;
                    // Example: with eventTimeOffset 0.2, the second crystal appears on the first
                    // frame where the timer passes 0.2. The timer then resets, dropping any extra
                    // time, and the third crystal follows about 0.2 s later.
                    if (timeChecker2 > eventTimeOffset)
                    {
                        crystalEvents[currentEventCount].gameObject.SetActive(true);
                        crystalEvents[currentEventCount].Event_EaseInOutExpo();
                        currentEventCount++;
                        timeChecker2 = 0;
                    }
                }
            }
        }
    }
}
