/*
 * Maps each FleetOrders value to its underlying integer so the enum can act as an index.
 */
using System;
using Microsoft.DirectX;
using LostEmpire.LoadSave.DataElements;
using System.Xml.Serialization;

namespace LostEmpire.GameLogic
{
    struct FleetOrderIndexer : IIndexer<FleetOrders>
    {
        public int Index(FleetOrders a)
        {
            return (int)a;
        }
    }
}
