/*
 * Builds the level from sector prefabs laid end to end along z. OnAwake removes sectors already
 * under this object, spawns one shuffled start sector and starts the first pack. Each pack holds
 * three play sectors and one end sector taken from shuffled queues. Each time the ball enters a
 * new summoning sector, the next pack is spawned over several frames after the last end position.
 * Once two spawned packs are recorded, the oldest one is destroyed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BELLERIA;
using UnityEngine;

namespace BELLERIA
{
    [Serializable]
    public class SectorPack
    {
        [Header("[플레이 섹터]")]
        public List<SectorEvent> sectorList;

        public SectorPack(List<SectorEvent> playSectors)
        {
            sectorList = playSectors;
        }
    }

    public class SectorRandomEvent : MonoBehaviour
    {
        [Header("[스타트 이벤트 리스트(수동할당)]")]
        public List<SectorEvent> prefabSectorEventsStart;

        [Header("[플레이 이벤트 리스트(수동할당)]")]
        public List<SectorEvent> prefabSectorEventsInPlay;

        [Header("[종료 이벤트 리스트(수동할당)]")]
        public List<SectorEvent> prefabSectorEventsEnd;

        [Header("[토탈 이벤트 리스트(자동할당)]")]
        public List<SectorEvent> prefabSectorEventsInTotal;

        [Header("[실제로 실행되는 섹터 이벤트리스트(자동할당)]")]
        public List<SectorEvent> sectorEvents;

        [Header("[현재 실행중인 섹터 이벤트(자동할당)]")]
        public SectorEvent currentSectorEvent;

        [Header("[종료된 섹터 이벤트(자동할당)]")]
        public SectorEvent endSectorEvent;

        [Header("[캐릭터(수동할당)]")]
        public CharacterInfo characterInfo;

        [Header("[섹터 실행 번호(자동할당)]")]
        public int sectorNumber;

        private Queue<SectorEvent> playSectorQueue;
        private Queue<SectorEvent> endSectorQueue;
        /// <summary>
        /// Prefab packs that have been built but not spawned yet.
        /// </summary>
        private Queue<SectorPack> sectorPackQueue;
        private Queue<SectorPack> sectorPackDestoryer; //첫번째 섹터, 가운데섹터

        private float createdSectorPosition = 0f; //섹터 생성시의 섹터 끝 포지션

        public void OnAwake(bool isStart = false)
        {
            playSectorQueue = new Queue<SectorEvent>();
            endSectorQueue = new Queue<SectorEvent>();
            sectorPackQueue = new Queue<SectorPack>();
            sectorPackDestoryer = new Queue<SectorPack>();

            // Sectors placed in the scene, including inactive ones, are removed so the level is
            // rebuilt only from prefabs.
            var deleteTemp = GetComponentsInChildren<SectorEvent>(true);
            foreach (var obj in deleteTemp)
            {
                Destroy(obj.gameObject);
            }

            CreateStartSector();
            StartCoroutine(CreateSectorPack());
        }

        public void OnStart()
        {
        }

        /// <summary>
        /// The sector that holds the ball becomes current; entering a summoning sector builds the
        /// next pack.
        /// </summary>
        public void OnUpdate()
        {
            foreach (var sector in sectorEvents)
            {
                // Each sector covers start up to but not including end, so a ball exactly on a
                // boundary belongs to the later sector.
                if (sector.startPositiion <= characterInfo.positionZ && characterInfo.positionZ < sector.endPositiion)
                {
                    // Only the first frame in a new summoning sector starts a pack; after that,
                    // currentSectorEvent matches and later frames skip it.
                    if (sector != currentSectorEvent && sector.isSummonSector)
                    {
                        StartCoroutine(CreateSectorPack());
                    }
                    currentSectorEvent = sector;
                    break;
                }
            }
        }

        public void CreateStartSector()
        {
            // The shuffle reorders the inspector list in place; when sectorNumber starts at 0, its
            // first element is spawned.
            CollectionUtility.Shuffle(prefabSectorEventsStart);
            CreateSector(prefabSectorEventsStart[sectorNumber]);
        }

        public SectorEvent CreateSector(SectorEvent sectorEvent)
        {
            // Example: a start sector of length 30 ends at 30, so the first play sector is placed
            // at 30 and gets sequence number 1.
            var sector = Instantiate(sectorEvent, transform);
            sectorEvents.Add(sector);
            sector.OnAwake(sectorNumber, createdSectorPosition);
            createdSectorPosition = sector.endPositiion;
            sectorNumber++;
            return sector;
        }

        public void InitSectorQueue()
        {
            CollectionUtility.Shuffle(prefabSectorEventsInPlay);
            playSectorQueue = new Queue<SectorEvent>(prefabSectorEventsInPlay);
            CollectionUtility.Shuffle(prefabSectorEventsEnd);
            endSectorQueue = new Queue<SectorEvent>(prefabSectorEventsEnd);
        }

        public IEnumerator CreateSectorPack()
        {
            // In stage-test mode the coroutine waits one frame and then goes on with the same
            // steps.
            if (AdminManager.ins.isStageTest) 
                yield return null;
            
            // Packs are made in batches: an empty queue gets one pack per end sector, and its
            // first pack is spawned; otherwise the next waiting pack is spawned.
            if (sectorPackQueue.Count == 0)
            {
                InitSectorQueue();

                // endSectorQueue shrinks inside the loop, so its count is taken once beforehand.
                for (int i = 0, endSectorCount = endSectorQueue.Count; i < endSectorCount; i++)
                {
                    // prefabSectorEventsInPlay must hold at least three entries per end sector, or
                    // Dequeue throws.
                    var playSectors = new List<SectorEvent>();
                    playSectors.Add(playSectorQueue.Dequeue());
                    // The frame waits spread the batch-building work over several frames.
                    yield return new WaitForEndOfFrame();
                    playSectors.Add(playSectorQueue.Dequeue());
                    yield return new WaitForEndOfFrame();
                    playSectors.Add(playSectorQueue.Dequeue());
                    yield return new WaitForEndOfFrame();
                    playSectors.Add(endSectorQueue.Dequeue());

                    var sectorPack = new SectorPack(playSectors);
                    sectorPackQueue.Enqueue(sectorPack);
                }

                var SPack = sectorPackQueue.Dequeue();
                StartCoroutine(InstantiateSectorPack(SPack));
            }
            else
            {
                var sectorPack = sectorPackQueue.Dequeue();
                StartCoroutine(InstantiateSectorPack(sectorPack));
            }

            // A non-empty pack started above is not counted here yet, because
            // InstantiateSectorPack records it only after its frame waits.
            if (sectorPackDestoryer.Count >= 2)
            {
                DestorySectorPack(sectorPackDestoryer.Dequeue());
            }
        }

        public void DestorySectorPack(SectorPack sectorPack)
        {
            foreach (var oldSector in sectorPack.sectorList)
            {
                Destroy(oldSector.gameObject);
            }
        }


        public IEnumerator InstantiateSectorPack(SectorPack sectorPack)
        {
            // One sector is spawned per frame. CreateSector places each one after the one before,
            // and the new instances are then recorded as a pack for later destruction.
            var playEvnts = new List<SectorEvent>();
            {
                for (int i = 0; i < sectorPack.sectorList.Count; i++)
                {
                    yield return new WaitForEndOfFrame();
                    if (sectorPack.sectorList.Count != i)
                    {
                        playEvnts.Add(CreateSector(sectorPack.sectorList[i]));
                    }
                    else
                    {
                        playEvnts.Add(CreateSector(sectorPack.sectorList[i]));
                    }
                }
            }

            //Destory
            sectorPackDestoryer.Enqueue(new SectorPack(playEvnts));
        }
    }
}
