/*
 * Relays Unity's Awake, Start and Update to the assigned SectorRandomEvent, whose OnAwake runs
 * with isStart left false.
 */
using BELLERIA;
using UnityEngine;

namespace BELLERIA
{
    public class SectorManager : MonoBehaviour
    {
        [Header("[섹터 랜덤 이벤트]")]
        public SectorRandomEvent sectorRandomEvent;
        
        private void Awake()
        {
            sectorRandomEvent.OnAwake();
        }

        // Start is called before the first frame update
        private void Start()
        {
            sectorRandomEvent.OnStart();
        }

        private void Update()
        {
            sectorRandomEvent.OnUpdate();
        }
    }
}
