/*
 * Contract for an AI command: its TacticalAI.Commands kind and an action that carries it out.
 */
using System;

namespace LostEmpire.AI.Commands
{
    interface ICommand
    {
        TacticalAI.Commands Type { get; }
        void DoCommand();
    }
}
