/*
 * Checks how the socket layers notice a connection ending: a close from either side, a client
 * beyond the server's player limit, a client that never sends its connect command, a reset from
 * the peer and a data handler that throws. The server tests take a free port from Net, start a
 * PolluxServer or a game, and wait on AutoResetEvents that the network events set, with Net.Wait
 * as the limit. The finally blocks stop the server even when an assertion fails. The last two
 * tests use no server: they wrap a socket accepted by the Accepted helper in a Connection and
 * drive it from a raw Socket on the other end.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using PolluxNet.Gamelevel.Commands;
using PolluxNet.Gamelevel.Turnbased.Server;
using PolluxNet.HighLevel.Client;
using PolluxNet.HighLevel.Server;
using PolluxNet.LowLevel.Common;
using Xunit;

namespace Tests.PolluxNet
{
    public class ConnectionTests
    {
        /// <summary>
        /// A connection closed at either end with nothing left to send is ended: the other end learns it is lost.
        /// </summary>
        [Fact]
        public void ClosingEitherEndIsSeenAtTheOther()
        {
            ushort port = Net.FreePort();
            PolluxServer server = new PolluxServer(2, port);
            // An AutoResetEvent resets after each successful WaitOne, so the one connected event
            // can serve the first client and then the second.
            AutoResetEvent connected = new AutoResetEvent(false), serverLost = new AutoResetEvent(false), clientLost = new AutoResetEvent(false);
            uint id = 0;
            // The handler keeps the id of the newest client so that the server can close that
            // connection by id.
            server.ClientConnected += c => { id = c; connected.Set(); };
            server.ClientConnectionLost += c => serverLost.Set();
            server.startServer();
            try
            {
                PolluxClient closed = new PolluxClient(), leaving = new PolluxClient();
                closed.connectionLost += () => clientLost.Set();
                closed.connect(Net.Host, port);
                Assert.True(connected.WaitOne(Net.Wait));
                // The server closes first, and the client's connectionLost event must fire; the
                // client-side close is checked after that.
                server.closeClient(id);
                Assert.True(clientLost.WaitOne(Net.Wait), "the server's close did not reach the client");

                // The first client's connected signal was used up by the WaitOne above, so this
                // wait only succeeds for the new client.
                leaving.connect(Net.Host, port);
                Assert.True(connected.WaitOne(Net.Wait));
                leaving.disconnect();
                Assert.True(serverLost.WaitOne(Net.Wait), "the client's close did not reach the server");
            }
            finally { server.stopServer(); }
        }

        [Fact]
        public void ConnectionPastTheServersLimitIsClosed()
        {
            ushort port = Net.FreePort();
            // A limit of 1: the first client fills it, and the second must be closed by the
            // server.
            PolluxServer server = new PolluxServer(1, port);
            AutoResetEvent connected = new AutoResetEvent(false), lost = new AutoResetEvent(false);
            server.ClientConnected += c => connected.Set();
            server.startServer();
            try
            {
                PolluxClient first = new PolluxClient(), second = new PolluxClient();
                second.connectionLost += () => lost.Set();
                first.connect(Net.Host, port);
                // Waiting for ClientConnected makes sure the only slot is taken before the second
                // client arrives.
                Assert.True(connected.WaitOne(Net.Wait));
                second.connect(Net.Host, port);
                Assert.True(lost.WaitOne(Net.Wait), "the connection past the limit was left open");
            }
            finally { server.stopServer(); }
        }

        /// <summary>
        /// A connection that never sends its connect command is closed after the connect timeout (20 s); the players stay.
        /// </summary>
        [Fact]
        public void ConnectionThatNeverConnectsTimesOutAndThePlayersStay()
        {
            ushort port;
            Player host = new Player(), other = new Player();
            // Two players are in the game when the silent client connects; their chat afterwards
            // shows that the timeout closed only the silent connection.
            NetworkHandlerServer server = Net.StartGame(2, null, out port, host, other);
            try
            {
                PolluxClient silent = new PolluxClient();
                AutoResetEvent lost = new AutoResetEvent(false);
                silent.connectionLost += () => lost.Set();
                silent.connect(Net.Host, port);
                // Net.Wait is added to the 20000 ms so that the close has time to arrive after the
                // timeout.
                Assert.True(lost.WaitOne(20000 + Net.Wait), "the silent connection was left open");
                other.Send(new command_GameChat(-1, "still here"));
                Assert.NotNull(host.Next<command_GameChat>(c => c.text == "still here"));
            }
            finally { server.disconnect(); }
        }

        [Fact]
        public void ConnectionResetByThePeerIsClosed()
        {
            Socket peer;
            AutoResetEvent lost = new AutoResetEvent(false);
            Connection con = Accepted(out peer, lost);
            peer.LingerState = new LingerOption(true, 0);
            peer.Close(); // closing without lingering resets the connection
            Assert.True(lost.WaitOne(Net.Wait));
            // Besides the lost event, Connected must be false, so the Connection itself has marked
            // the reset.
            Assert.False(con.Connected, "the reset connection was left open");
        }

        [Fact]
        public void ConnectionWhoseDataHandlerFailsIsLost()
        {
            Socket peer;
            AutoResetEvent lost = new AutoResetEvent(false);
            Connection con = Accepted(out peer, lost);
            con.dataReceived += (data, id) => { throw new InvalidOperationException(); };
            // Four bytes from BitConverter.GetBytes(1) are sent, then one byte; the assertion
            // below needs this data to reach dataReceived, whose handler throws.
            peer.Send(BitConverter.GetBytes(1));
            peer.Send(new byte[] { 7 });
            Assert.True(lost.WaitOne(Net.Wait), "the connection stopped receiving without being lost");
            // No receive timeout is set, so this call returns 0 only once the Connection has
            // closed its own socket; otherwise it would block.
            Assert.Equal(0, peer.Receive(new byte[1])); // closed at this end too
            peer.Close();
        }

        /// <summary>A started connection accepted on 127.0.0.1 from the returned peer socket; lost is set when it is lost.</summary>
        static Connection Accepted(out Socket peer, AutoResetEvent lost)
        {
            // The listener is on loopback at a free port, and it is stopped as soon as its single
            // socket has been accepted.
            TcpListener listener = new TcpListener(IPAddress.Loopback, Net.FreePort());
            listener.Start();
            peer = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            peer.Connect(listener.LocalEndpoint);
            Connection con = new Connection(listener.AcceptSocket());
            listener.Stop();
            // The handler is attached before startConnection, so a loss right after the start is
            // not missed.
            con.connectionLost += id => lost.Set();
            con.startConnection();
            return con;
        }
    }
}
