/*
 * Keeps one deck: three PC slots, where a value of 0 or less means the slot is empty, and a list
 * of at most ten NPC ids. AddPcDbDeck fills the first empty slot and AddNpcDeck appends until the
 * cap. Both only log an error when the deck is full.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace M2Client
{
    public class DeckData : ICloneable
    {
        public DeckData()
        {
            PcDbId0 = 0;
            PcDbId1 = 0;
            PcDbId2 = 0;
            NpcDbIdList = new List<long>();
        }

        /// <summary>
        /// Runs the parameterless constructor first to create the empty list; the first argument
        /// fills slot 0.
        /// </summary>
        public DeckData(long pcDbId1, long pcDbId2, long pcDbId3, List<long> npcIdList) : this()
        {
            PcDbId0 = pcDbId1;
            PcDbId1 = pcDbId2;
            PcDbId2 = pcDbId3;

            if (NpcDbIdList != null && npcIdList != null)
            {
                NpcDbIdList.AddRange(npcIdList);
            }
        }

        public long PcDbId0 { get; private set; }
        public long PcDbId1 { get; private set; }
        public long PcDbId2 { get; private set; }

        public List<long> NpcDbIdList { get; private set; }

        public void AddPcDbDeck(long pcDbId)
        {
            if (this.PcDbId0 <= 0)
            {
                this.PcDbId0 = pcDbId;
            }
            else if (this.PcDbId1 <= 0)
            {
                this.PcDbId1 = pcDbId;
            }
            else if (this.PcDbId2 <= 0)
            {
                this.PcDbId2 = pcDbId;
            }
            else 
            {
                Debug.LogError ("PcDeck IS Full");
            }
        }

        public void AddNpcDeck(long npcDbId)
        {
            // The cap of 10 matches the check in HasNpcSaveDeck.
            if (NpcDbIdList.Count >= 10)
            {
                Debug.LogError ("NpcDeck IS Full");
                return;
            }

            NpcDbIdList.Add(npcDbId);
        }

        public bool HasPcDbSaveDeck(long pcDbId)
        {
            // Returns false only when pcDbId is positive and all three slots are filled; it does
            // not search the slots for pcDbId.
            if (pcDbId > 0 && PcDbId0 > 0 && PcDbId1 > 0 && PcDbId2 > 0)
                return false;
            return true;
        }

        public bool HasNpcSaveDeck(long npcDbId)
        {
            if (npcDbId > 0 && 10 <= NpcDbIdList.Count)
                return false;
            return true;
        }

        public List<long> GetDeckNpcList()
        {
            // Returns the live list, so a caller's changes alter this deck; Clone gives an
            // independent copy.
            return NpcDbIdList;
        }

        public object Clone()
        {
            // Copy with its own NpcDbIdList, so edits to the clone leave the original intact.
            DeckData copy = (DeckData)this.MemberwiseClone();
            copy.NpcDbIdList = new List<long>(this.NpcDbIdList);
            return copy;
        }
    }
}
