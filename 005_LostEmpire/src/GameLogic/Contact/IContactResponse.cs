/*
 * Response to a contact: decides from a resource amount whether to show a reply, builds reply text
 * by index, and replies.
 */
namespace LostEmpire.GameLogic.Contact 
{
    interface IContactResponse
    {
        bool ShowReply(int resourcesInvolved);
        string GetReplyText(int replyIndex, int mineralsInvolved);
        void Reply();
    }
}
