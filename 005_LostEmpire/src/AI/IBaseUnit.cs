/*
 * Unit as the AI sees it: position, influence and danger values, owning Player, index, and the
 * Command given to it through Assign or AICommand.
 */
using System;
using Microsoft.DirectX;
using LostEmpire.GameLogic;
using LostEmpire.AI.Commands;

namespace LostEmpire.AI
{
    interface IBaseUnit
    {
        Vector3 Position { get; set; }
        float Influence { get; }
        float Danger { get; }
        Player Owner { get; }
        int Index { get; }
        void Assign(Command possibleCommand);
        Command AICommand { get; set; }
    }
}
