/*
 * Places one track segment along z and starts its block and crystal events. OnAwake moves the
 * segment to its given start, works out endPositiion, and passes the sequence number to both
 * managers, which must be assigned in the inspector. Update then drives both managers every frame.
 */
using BELLERIA;
using UnityEngine;

namespace BELLERIA
{
    public class SectorEvent : MonoBehaviour
    {
        [Header("[섹터 종료]")]
        public TagManager.SectorType sectorType;

        [Header("[섹터 시작 포지션]")]
        public float startPositiion;

        [Header("[섹터 종료 포지션]")]
        public float endPositiion;

        [Header("[다음 섹터 호출]")]
        public bool isSummonSector;

        [Header("[이벱트 길이]")]
        public float eventLength;

        [Header("[블럭 이벤트매니저(수동할당)]")]
        public BlockEventManager blockEventManager;

        [Header("[크리스탈 이벤트매니저(수동할당)]")]
        public CrystalEventManager crystalEventManager;

        public void OnAwake(int eventSequenceNumber, float sectorStartPosition)
        {
            transform.position = Vector3.zero;
            startPositiion = sectorStartPosition;
            transform.Translate(0, 0, startPositiion);
            // Example: a start of 40 and an eventLength of 20 give an end of 60, which becomes the
            // next sector's start.
            endPositiion = startPositiion + this.eventLength;
            blockEventManager.OnAwake(eventSequenceNumber);
            crystalEventManager.OnAwake(eventSequenceNumber);
        }

        // Update is called once per frame
        private void Update()
        {
            blockEventManager.OnUpdate();
            crystalEventManager.OnUpdate();
        }


        public void OnStart()
        {
        }

        public void DestoryThis()
        {
            Destroy(gameObject);
        }
    }
}
