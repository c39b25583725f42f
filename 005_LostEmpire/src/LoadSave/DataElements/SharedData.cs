/*
 * Defines the serializable save shapes for contact messages and converts the live message
 * collections to and from them. Each live message produces its data through its own Store method.
 * That data goes into one of three dictionaries by concrete type, keyed by the message's position
 * in the source collection. Restoring allocates an array of the combined count and puts each
 * rebuilt message back at its key, so the original order survives the split by type.
 * StoredContactMessages applies this to modInitiate.ContactMessages as a list.
 */
using System;
using System.Collections.Generic;
using LostEmpire.GameLogic.Contact;
using LostEmpire.LoadSave.SerializationHelpers;
using LostEmpire.GameLogic.Missions.Messages;
using LostEmpire.GameLogic.Diplomacy;
using LostEmpire.GameLogic.MinorRaces;

namespace LostEmpire.LoadSave.DataElements
{
    [Serializable]
    public class StoredContactMessages : GameDataIO
    {
        public ContactMessageConatiner Messages;

        public void readDataFromGame()
        {
            Messages = ContactMessageContainerHelper.Store(modInitiate.ContactMessages);
        }

        public void writeDataToGame()
        {
            modInitiate.ContactMessages = ContactMessageContainerHelper.RestoreList(Messages);
        }

        public void restoreDataToGame()
        {
            modInitiate.ContactMessages = ContactMessageContainerHelper.RestoreList(Messages);
        }
    }

    /// <summary>
    /// Fields shared by every message kind, embedded in each of the specific data classes below.
    /// </summary>
    [Serializable]
    public class ContactMessageData
    {
        public int SenderID;
        public int RecieverID;
        public int ResourcesInvolved;
    }

    [Serializable]
    public class DipmlomaticMessageData
    {
        /// <summary>
        /// Holds another message's data of the same kind, so linked messages are serialized as
        /// nested objects.
        /// </summary>
        public DipmlomaticMessageData ParentMessage;
        public ContactMessageData ContactData;
        public MessageTypeData Type;
        public MessageTypeData[] ResponsesSpecific;
    }

    [Serializable]
    public class MinorRaceMessageData
    {
        public ContactMessageData ContactData;
        public MinorRaceMessageData ParentMessage;
        public int MessageType;
        public int[] Responeses;
        public int ScienceToGive;
    }

    [Serializable]
    public class MissionMessageData
    {
        public ContactMessageData ContactData;
        public MissionMessageData ParentMessage;

        public int QuestGiver;
        public int QuestReceiver;
        public int MessageType;
        public int Mission;
        public string[] Rewards;
        public int[] ResponsesSpecific;
        public string Message;
    }

    [Serializable]
    public class ContactMessageConatiner
    {
        /// <summary>
        /// The three dictionaries share a single key space: together their keys are the positions
        /// 0..n-1 of the stored collection.
        /// </summary>
        public SerializableDictionary<int, DipmlomaticMessageData> DiplomaticMessages = new SerializableDictionary<int, DipmlomaticMessageData>();
        public SerializableDictionary<int, MinorRaceMessageData> MinorRaceMessages = new SerializableDictionary<int, MinorRaceMessageData>();
        public SerializableDictionary<int, MissionMessageData> MissionMessages = new SerializableDictionary<int, MissionMessageData>();
    }

    static class ContactMessageContainerHelper
    {
        /// <summary>
        /// Key i is the message's list position. For example, [Diplomatic, Mission, Diplomatic]
        /// yields DiplomaticMessages keys 0 and 2 and MissionMessages key 1.
        /// </summary>
        public static ContactMessageConatiner Store(List<ContactMessage> contactMessages)
        {
            ContactMessageConatiner container = new ContactMessageConatiner();
            for (int i = 0; i < contactMessages.Count; i++)
            {
                if (contactMessages[i] is DiplomaticMessage)
                {
                    container.DiplomaticMessages.Add(i, ((DiplomaticMessage)contactMessages[i]).Store());
                }
                else if (contactMessages[i] is MinorRaceMessage)
                {
                    container.MinorRaceMessages.Add(i, ((MinorRaceMessage)contactMessages[i]).Store());
                }
                else if (contactMessages[i] is MissionMessage)
                {
                    container.MissionMessages.Add(i, ((MissionMessage)contactMessages[i]).Store());
                }
            }
            return container;
        }

        public static ContactMessageConatiner Store(Queue<ContactMessage> currentContactMessages)
        {
            // Works on a copy so the caller's queue is not emptied, and dequeuing in step with i
            // keeps each key equal to the message's queue position.
            Queue<ContactMessage> messages = new Queue<ContactMessage>(currentContactMessages);
            ContactMessageConatiner container = new ContactMessageConatiner();
            int count = messages.Count;
            for (int i = 0; i < count; i++)
            {
                if (messages.Peek() is DiplomaticMessage)
                {
                    container.DiplomaticMessages.Add(i, ((DiplomaticMessage)messages.Dequeue()).Store());
                }
                else if (messages.Peek() is MinorRaceMessage)
                {
                    container.MinorRaceMessages.Add(i, ((MinorRaceMessage)messages.Dequeue()).Store());
                }
                else if (messages.Peek() is MissionMessage)
                {
                    container.MissionMessages.Add(i, ((MissionMessage)messages.Dequeue()).Store());
                }
            }
            return container;
        }

        public static List<ContactMessage> RestoreList(ContactMessageConatiner container)
        {

            // The keys must cover 0..total-1; a key at or beyond the combined count throws
            // IndexOutOfRangeException.
            ContactMessage[] contactMessages = new ContactMessage[container.DiplomaticMessages.Count + container.MinorRaceMessages.Count + container.MissionMessages.Count];

            foreach (KeyValuePair<int, DipmlomaticMessageData> data in container.DiplomaticMessages)
            {
                contactMessages[data.Key] = new DiplomaticMessage(data.Value);
            }
            foreach (KeyValuePair<int, MinorRaceMessageData> data in container.MinorRaceMessages)
            {
                contactMessages[data.Key] = new MinorRaceMessage(data.Value);
            }
            foreach (KeyValuePair<int, MissionMessageData> data in container.MissionMessages)
            {
                contactMessages[data.Key] = new MissionMessage(data.Value);
            }
            return new List<ContactMessage>(contactMessages);
        }
        public static Queue<ContactMessage> RestoreQueue(ContactMessageConatiner container)
        {
            ContactMessage[] contactMessages = new ContactMessage[container.DiplomaticMessages.Count + container.MinorRaceMessages.Count + container.MissionMessages.Count];

            foreach (KeyValuePair<int, DipmlomaticMessageData> data in container.DiplomaticMessages)
            {
                contactMessages[data.Key] = new DiplomaticMessage(data.Value);
            }
            foreach (KeyValuePair<int, MinorRaceMessageData> data in container.MinorRaceMessages)
            {
                contactMessages[data.Key] = new MinorRaceMessage(data.Value);
            }
            foreach (KeyValuePair<int, MissionMessageData> data in container.MissionMessages)
            {
                contactMessages[data.Key] = new MissionMessage(data.Value);
            }
            // The array order becomes queue order, so key 0 is the front, matching the dequeue
            // order used when storing.
            return new Queue<ContactMessage>(contactMessages);
        }

    }
}
