// TDS 7.4 framing and tokens: reading client messages, writing the server's reply tokens.
using System.Buffers.Binary;
using System.Net.Sockets;
using System.Text;

namespace SqlServer;

/// <summary>One client message (all packets up to EOM joined).</summary>
sealed class TdsMessage
{
    public byte Type;
    public byte Status;
    public byte[] Data = Array.Empty<byte>();
    public bool ResetConnection => (Status & 0x08) != 0 || (Status & 0x10) != 0;
}

static class TdsType
{
    public const byte IntN = 0x26, BitN = 0x68, FltN = 0x6D, DateTimeN = 0x6F, DecimalN = 0x6A, NumericN = 0x6C,
        MoneyN = 0x6E, Guid = 0x24, NVarChar = 0xE7, NChar = 0xEF, BigVarChar = 0xA7, BigChar = 0xAF, BigVarBinary = 0xA5,
        BigBinary = 0xAD, NText = 0x63, Text = 0x23, Image = 0x22, Int1 = 0x30, Int2 = 0x34, Int4 = 0x38, Int8 = 0x7F,
        Bit = 0x32, Flt4 = 0x3B, Flt8 = 0x3E, DateTime = 0x3D, DateTim4 = 0x3A, Money = 0x3C, Money4 = 0x7A,
        DateN = 0x28, TimeN = 0x29, DateTime2N = 0x2A, DateTimeOffsetN = 0x2B, Xml = 0xF1;
}

/// <summary>Reads and writes packets on the client's socket.</summary>
sealed class TdsStream
{
    readonly NetworkStream _net;
    public int PacketSize = 4096;
    public TdsStream(NetworkStream net) { _net = net; }

    void ReadExact(byte[] buf, int off, int len)
    {
        while (len > 0)
        {
            int n = _net.Read(buf, off, len);
            if (n <= 0) throw new EndOfStreamException();
            off += n; len -= n;
        }
    }

    public TdsMessage Read()
    {
        var msg = new TdsMessage();
        var body = new MemoryStream();
        var head = new byte[8];
        bool first = true;
        while (true)
        {
            ReadExact(head, 0, 8);
            int len = BinaryPrimitives.ReadUInt16BigEndian(head.AsSpan(2));
            if (len < 8) throw new InvalidDataException("bad packet length");
            var data = new byte[len - 8];
            ReadExact(data, 0, data.Length);
            if (first) { msg.Type = head[0]; msg.Status = head[1]; first = false; }
            body.Write(data);
            if ((head[1] & 0x01) != 0) break;
        }
        msg.Data = body.ToArray();
        return msg;
    }

    public void Write(byte type, byte[] data)
    {
        int max = PacketSize - 8;
        int off = 0;
        byte id = 1;
        var buf = new MemoryStream();
        do
        {
            int n = Math.Min(max, data.Length - off);
            bool last = off + n >= data.Length;
            buf.WriteByte(type);
            buf.WriteByte((byte)(last ? 1 : 0));
            buf.WriteByte((byte)((n + 8) >> 8)); buf.WriteByte((byte)(n + 8));
            // The packet header's SPID field is always written as 0 here, whereas SQL Server puts
            // the session's SPID in the packets it sends.
            buf.WriteByte(0); buf.WriteByte(0);
            buf.WriteByte(id++); buf.WriteByte(0);
            buf.Write(data, off, n);
            off += n;
        } while (off < data.Length);
        var all = buf.ToArray();
        _net.Write(all, 0, all.Length);
        _net.Flush();
    }
}

/// <summary>Builds the token stream of one reply.</summary>
sealed class TokenWriter
{
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // Latin1_General CI_AS
    readonly MemoryStream _ms = new();
    int _lastDoneStatusPos = -1;

    public byte[] ToArray() => _ms.ToArray();
    public long Length => _ms.Length;

    public void U8(int v) => _ms.WriteByte((byte)v);
    public void U16(int v) { Span<byte> b = stackalloc byte[2]; BinaryPrimitives.WriteUInt16LittleEndian(b, (ushort)v); _ms.Write(b); }
    public void I32(int v) { Span<byte> b = stackalloc byte[4]; BinaryPrimitives.WriteInt32LittleEndian(b, v); _ms.Write(b); }
    public void U32(uint v) { Span<byte> b = stackalloc byte[4]; BinaryPrimitives.WriteUInt32LittleEndian(b, v); _ms.Write(b); }
    public void I64(long v) { Span<byte> b = stackalloc byte[8]; BinaryPrimitives.WriteInt64LittleEndian(b, v); _ms.Write(b); }
    public void Bytes(byte[] b) => _ms.Write(b, 0, b.Length);
    public void BVarChar(string s) { s ??= ""; U8(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public void UsVarChar(string s) { s ??= ""; U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

    /// <summary>Writes a token whose body has a 2-byte length.</summary>
    public void Sized(byte token, Action<TokenWriter> body)
    {
        var inner = new TokenWriter();
        body(inner);
        var b = inner.ToArray();
        U8(token); U16(b.Length); Bytes(b);
    }

    public void EnvChange(int type, string newValue, string oldValue) =>
        Sized(0xE3, w => { w.U8(type); w.BVarChar(newValue); w.BVarChar(oldValue); });

    public void EnvChangeBytes(int type, byte[] newValue, byte[] oldValue) =>
        Sized(0xE3, w => { w.U8(type); w.U8(newValue.Length); w.Bytes(newValue); w.U8(oldValue.Length); w.Bytes(oldValue); });

    public void Message(bool error, int number, int state, int cls, string text)
    {
        Sized(error ? (byte)0xAA : (byte)0xAB, w =>
        {
            w.I32(number); w.U8(state); w.U8(cls);
            // The line number is fixed at 1 and the procedure name is left empty, whereas SQL
            // Server reports the batch line and the procedure where the message arose.
            w.UsVarChar(text); w.BVarChar(Server.ServerName); w.BVarChar(""); w.I32(1);
        });
    }

    public void LoginAck()
    {
        Sized(0xAD, w =>
        {
            w.U8(1);
            // TDS version 7.4 is announced whatever version the client asked for, whereas SQL
            // Server answers with a version no higher than the client's.
            w.U8(0x74); w.U8(0x00); w.U8(0x00); w.U8(0x04);
            w.BVarChar("Microsoft SQL Server");
            var v = Server.Version;
            w.U8(v.Major); w.U8(v.Minor); w.U8(v.Build >> 8); w.U8(v.Build & 0xFF);
        });
    }

    public const int DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttn = 0x20;

    public void Done(byte token, int status, int curCmd, long count)
    {
        U8(token);
        _lastDoneStatusPos = (int)_ms.Position;
        U16(status); U16(curCmd); I64(count);
    }

    /// <summary>Clears the MORE bit of the last DONE token written (the end of the reply).</summary>
    public bool FinishLastDone()
    {
        if (_lastDoneStatusPos < 0) return false;
        var buf = _ms.GetBuffer();
        buf[_lastDoneStatusPos] = (byte)(buf[_lastDoneStatusPos] & ~DoneMore);
        return true;
    }

    public void ReturnStatus(int v) { U8(0x79); I32(v); }
}
