/*
 * Signature for game event handlers: the event kind plus untyped data.
 */
namespace LostEmpire
{
    internal delegate void GameEvent(GameEvents gameEvent, object data);
}
