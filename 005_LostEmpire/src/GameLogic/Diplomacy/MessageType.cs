/*
 * Pairs a diplomatic message kind with an optional pact, and converts to and from the integer save
 * form MessageTypeData.
 */
using System;
using ExcelLoader;
using LostEmpire.LoadSave.DataElements;

namespace LostEmpire.GameLogic.Diplomacy
{
    struct MessageType
    {
        public readonly MessageTypes Type;
        public readonly PactTypes Pact;

        public MessageType(MessageTypes type)
        {
            this.Type = type;
            // -1 is stored as the pact when none is given.
            this.Pact = (PactTypes)(-1);
        }

        public MessageType(MessageTypes type, PactTypes pact)
        {
            this.Type = type;
            this.Pact = pact;
        }

        /// <summary>
        /// True if Type equals any argument; with no arguments it is false.
        /// </summary>
        public bool IsType(params MessageTypes[] types)
        {
            foreach (MessageTypes msg in types)
            {
                if (msg == Type) return true;
            }
            return false;
        }

        public MessageType(MessageTypeData data)
        {
            Pact = (PactTypes)data.Pact;
            Type = (MessageTypes)data.Type;
        }

        public MessageTypeData Store()
        {
            return new MessageTypeData() { Pact = (int)Pact, Type = (int)Type };
        }
    }
}
