/*
 * Lists the game-level command kinds, which GameCommand subclasses store in gameCommandType to
 * identify themselves.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;

namespace PolluxNet.Gamelevel.Commands
{
    /// <summary>
    /// Members take implicit values from zero upward in declaration order, so inserting or
    /// reordering entries changes the number a serialized command carries.
    /// </summary>
    [Serializable]
    public enum GameCommandTypes
    {
        undefined,
        gameChat,
        disconnectPlayer,
        updatePlayerInfo,
        requestStartGame,
        hostStartGameLoad,
        hostStartGameLoadDone,
        clientStartGame,
        ClientEndTurnData,
        GamehostCalculations,
        ToGamehostDoCalculations,
        connectOK,
        assignGameHost,
        gameConnectionClose,
        waitForGameHostStartGameLoadDone,
        waitForClientStartLoad,
        requestColorChange,
        colorChange,
        RequestAuthHost
    }
}
