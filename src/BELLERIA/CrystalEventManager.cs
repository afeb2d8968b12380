/*
 * Gathers the CrystalManager components under a sector and relays the sector's sequence number and
 * each frame's update to them.
 */
using System.Collections.Generic;
using BELLERIA;
using UnityEngine;

namespace BELLERIA
{
    public class CrystalEventManager : MonoBehaviour
    {
        [Header("[크리스탈 이벤트 리스트(자동할당]")]
        public List<CrystalManager> crystalManagers;

        public void OnAwake(int eventSequenceNumber)
        {
            // Inactive children are included, and the list is only built here, so OnAwake has to
            // run before OnUpdate.
            crystalManagers = new List<CrystalManager>(GetComponentsInChildren<CrystalManager>(true));
            foreach (var t in crystalManagers)
            {
                t.OnAwake(eventSequenceNumber);
            }
        }

        public void OnUpdate()
        {
            foreach (var t in crystalManagers)
            {
                t.OnUpdate();
            }
        }

        public void OnStart()
        {
        }
    }
}
