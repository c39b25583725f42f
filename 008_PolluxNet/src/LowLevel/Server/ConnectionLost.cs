/*
 * Declares a callback type that receives an Exception as its reason.
 */
using System;
using System.Net.Sockets;

namespace PolluxNet.LowLevel.Server
{
    public delegate void ConnectionLost(Exception reason);
}
