/*
 * Checks PELNOTIXSocket against a real loopback TcpListener. A frame packed and sent by the socket
 * must arrive whole and parse back through ComClass.Analyse. Bytes the peer writes in arbitrary
 * splits must reach the receive callback as whole frames in order. Closing the peer must make
 * IsConnect turn false. Received frames pass through a BlockingCollection so the test thread can
 * wait on the socket's callback thread with a timeout.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Game.Tests;

/// <summary>The socket contract every job rests on: frames out, frames back, whole and in order.</summary>
public class FramingTests
{
    [Fact]
    public void FrameSentOverTheSocketReadsBackAndReceivedStreamSplitsIntoWholeFrames()
    {
        // Port 0 lets the system choose a free port, which is read back from LocalEndpoint.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        var frames = new BlockingCollection<byte[]>();
        var canSend = new ManualResetEventSlim();
        var socket = new PELNOTIXSocket();
        // Set inside the connect callback. The assert after accept requires that callback to have
        // run already, with IsConnect true.
        bool connectedBeforeCallback = false;

        socket.Async_Connect("127.0.0.1", port,
            (ok, e, ex) => connectedBeforeCallback = ok && socket.IsConnect(),
            (ok, e, ex, bytes, text) => { if (ok) frames.Add(bytes); });
        using var peer = listener.AcceptTcpClient();
        Assert.True(connectedBeforeCallback);

        var data = Encoding.UTF8.GetBytes("{\"account\":\"王\"}");
        socket.Async_Send(PELNOTIXSocket.PackageMyMessage(90, 7, data), null, _ => canSend.Set());
        Assert.True(canSend.Wait(5000));
        var read = new byte[12 + data.Length];
        var stream = peer.GetStream();
        // One Read may return fewer bytes than asked for, so the loop reads until the 12-byte
        // header and the payload are all in.
        for (int n = 0; n < read.Length;) n += stream.Read(read, n, read.Length - n);
        var sent = ComClass.Analyse(read);
        // The first four bytes hold the whole frame length, header included. The 17-byte UTF-8
        // payload (王 takes three bytes) gives 29.
        Assert.Equal((90, 7, 12 + data.Length), (sent.MainID, sent.AssistantID, BitConverter.ToInt32(read, 0)));
        Assert.Equal(data, sent.Data);
        // A null payload packs to the header alone.
        Assert.Equal(12, PELNOTIXSocket.PackageMyMessage(9999, 0, null).Length);

        // Two frames in one write, then a third split in two writes: three whole frames come back.
        var a = PELNOTIXSocket.PackageMyMessage(10009, 0, Encoding.UTF8.GetBytes("10009%0%"));
        var b = PELNOTIXSocket.PackageMyMessage(113, 0, Encoding.UTF8.GetBytes("113%0%500"));
        var c = PELNOTIXSocket.PackageMyMessage(128, 0, Encoding.UTF8.GetBytes("128%0%1%2%3%4"));
        // The first write carries frames a and b plus five bytes of c. Those five bytes cover c's
        // length field and one more, so the receiver must hold the partial frame until the rest
        // arrives.
        stream.Write(a.Concat(b).Concat(c.Take(5)).ToArray());
        stream.Flush();
        // The pause lets the first write arrive on its own before the remainder of c.
        Thread.Sleep(100);
        stream.Write(c.Skip(5).ToArray());
        var got = Enumerable.Range(0, 3).Select(_ => { Assert.True(frames.TryTake(out var f, 5000)); return ComClass.Analyse(f); }).ToList();
        Assert.Equal(new[] { 10009, 113, 128 }, got.Select(f => f.MainID));
        Assert.Equal("128%0%1%2%3%4", Encoding.UTF8.GetString(got[2].Data));

        // The peer drops the connection: the socket reports it is no longer connected.
        peer.Close();
        // Polls for up to 50 × 50 ms = 2.5 seconds for the drop to be noticed.
        for (int i = 0; i < 50 && socket.IsConnect(); i++) Thread.Sleep(50);
        Assert.False(socket.IsConnect());
        listener.Stop();
    }
}
