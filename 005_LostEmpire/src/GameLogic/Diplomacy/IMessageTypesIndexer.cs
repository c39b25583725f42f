/*
 * Maps each MessageTypes value to its integer value for use as a ConfigArray index.
 */
using System;
using ExcelLoader;
using LostEmpire.GameLogic.Diplomacy;

namespace LostEmpire.GameLogic.Diplomacy
{
    struct IMessageTypesIndexer : IIndexer<MessageTypes>
    {
        public int Index(MessageTypes a)
        {
            return (int)a;
        }
    }
}
