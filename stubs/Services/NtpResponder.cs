// Stand-in for an NTP time server: answers NTP requests on 127.0.0.1 with this machine's clock or a fixed time.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public static class NtpResponder
{
    static readonly DateTime s_Epoch = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    static readonly object s_Lock = new object();
    static DateTime? s_FixedTime;
    static Socket s_Socket;
    static Thread s_Thread;

    // The time to answer with instead of the clock (UTC).
    public static DateTime? FixedTime
    {
        get
        {
            lock (s_Lock)
            {
                return s_FixedTime;
            }
        }
        set
        {
            lock (s_Lock)
            {
                s_FixedTime = value;
            }
        }
    }

    public static void Start(int port = 123)
    {
        Stop();
        Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        socket.Bind(new IPEndPoint(IPAddress.Loopback, port));
        s_Socket = socket;
        s_Thread = new Thread(() => Serve(socket));
        s_Thread.IsBackground = true;
        s_Thread.Start();
    }

    public static void Stop()
    {
        if (s_Socket == null)
        {
            return;
        }
        s_Socket.Close();
        s_Thread.Join();
        s_Socket = null;
        s_Thread = null;
    }

    static void Serve(Socket socket)
    {
        byte[] request = new byte[48];
        while (true)
        {
            EndPoint client = new IPEndPoint(IPAddress.Any, 0);
            int n;
            try
            {
                n = socket.ReceiveFrom(request, ref client);
            }
            catch (SocketException)
            {
                return;
            }
            catch (ObjectDisposedException)
            {
                return;
            }
            if (n < 48)
            {
                continue;
            }
            try
            {
                socket.SendTo(Reply(request), client);
            }
            catch (SocketException)
            {
            }
        }
    }

    static byte[] Reply(byte[] request)
    {
        DateTime now = FixedTime ?? DateTime.UtcNow;
        if (now.Kind == DateTimeKind.Local)
        {
            now = now.ToUniversalTime();
        }
        byte[] reply = new byte[48];
        int version = (request[0] >> 3) & 7;
        reply[0] = (byte)((version << 3) | 4); // no leap warning, the client's version, mode 4 (server)
        reply[1] = 2; // stratum 2
        reply[2] = request[2]; // poll interval
        reply[3] = unchecked((byte)-20); // precision about 1 microsecond
        // At stratum 2 a real server names its upstream source here; this stub gives its own
        // loopback address.
        reply[12] = 127; // reference id: 127.0.0.1
        reply[15] = 1;
        // A real server writes here when its clock was last set, and receive and transmit as two
        // moments; this stub puts one instant in all three.
        WriteTimestamp(reply, 16, now); // reference time
        Array.Copy(request, 40, reply, 24, 8); // originate = the client's transmit time
        WriteTimestamp(reply, 32, now); // receive time
        WriteTimestamp(reply, 40, now); // transmit time
        return reply;
    }

    // Seconds since 1900 and their fraction, both big-endian.
    static void WriteTimestamp(byte[] buffer, int offset, DateTime time)
    {
        TimeSpan span = time - s_Epoch;
        ulong seconds = (ulong)(span.Ticks / TimeSpan.TicksPerSecond);
        ulong fraction = (ulong)(span.Ticks % TimeSpan.TicksPerSecond) * 0x100000000UL / TimeSpan.TicksPerSecond;
        for (int i = 0; i < 4; i++)
        {
            buffer[offset + i] = (byte)(seconds >> (24 - 8 * i));
            buffer[offset + 4 + i] = (byte)(fraction >> (24 - 8 * i));
        }
    }
}
