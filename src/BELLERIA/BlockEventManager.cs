/*
 * Gathers the EventManager components under a sector and relays the sector's sequence number and
 * each frame's update to them.
 */
using System.Collections.Generic;
using BELLERIA;
using UnityEngine;

namespace BELLERIA
{
    public class BlockEventManager : MonoBehaviour
    {
        [Header("[이벤트 리스트(자동할당)]")]
        public List<EventManager> eventManagers;

        public void OnAwake(int eventSequenceNumber)
        {
            // Inactive children are included, and the list is rebuilt here, so OnAwake must run
            // before OnUpdate.
            eventManagers = new List<EventManager>(GetComponentsInChildren<EventManager>(true));
            foreach (var t in eventManagers)
            {
                t.OnAwake(eventSequenceNumber);
            }
        }

        public void OnUpdate()
        {
            foreach (var t in eventManagers)
            {
                t.OnUpdate();
            }
        }

        public void OnStart()
        {
        }
    }
}
