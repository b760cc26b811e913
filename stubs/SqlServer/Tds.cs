// Stand-in for SQL Server: TDS packet framing and the token and data-type encoding (a subset of MS-TDS 7.4).
using System;
using System.Collections.Generic;
using System.IO;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    // Reads and writes TDS messages (packets of 8-byte header plus payload).
    sealed class TdsStream
    {
        readonly Stream s;
        public int PacketSize = 4096;

        public TdsStream(Stream stream)
        {
            s = stream;
        }

        void ReadFull(byte[] b, int n)
        {
            int got = 0;
            while (got < n)
            {
                int r = s.Read(b, got, n - got);
                if (r <= 0)
                {
                    throw new EndOfStreamException();
                }
                got += r;
            }
        }

        // Reads one whole message; status carries the first packet's status bits (0x08 = reset connection).
        public byte[] ReadMessage(out byte type, out byte status)
        {
            var ms = new MemoryStream();
            var h = new byte[8];
            type = 0;
            status = 0;
            bool first = true;
            while (true)
            {
                ReadFull(h, 8);
                if (first)
                {
                    type = h[0];
                    status = h[1];
                    first = false;
                }
                int len = (h[2] << 8) | h[3];
                var body = new byte[len - 8];
                ReadFull(body, body.Length);
                ms.Write(body, 0, body.Length);
                if ((h[1] & 0x01) != 0)
                {
                    return ms.ToArray();
                }
            }
        }

        public void WriteMessage(byte type, byte[] data)
        {
            int max = PacketSize - 8;
            int off = 0;
            byte id = 1;
            do
            {
                int n = Math.Min(max, data.Length - off);
                bool last = off + n >= data.Length;
                var p = new byte[n + 8];
                p[0] = type;
                p[1] = (byte)(last ? 1 : 0);
                p[2] = (byte)((n + 8) >> 8);
                p[3] = (byte)(n + 8);
                // The SPID bytes stay zero, where SQL Server puts the session's process id in
                // every packet header.
                p[6] = id++;
                Buffer.BlockCopy(data, off, p, 8, n);
                s.Write(p, 0, p.Length);
                off += n;
            }
            while (off < data.Length);
            s.Flush();
        }
    }

    // The kinds of column this stand-in sends back.
    enum Kind { Bit, Int2, Int4, Int8, Real, Float, Decimal, DateTime, Guid, NVarChar, VarBinary }

    sealed class Column
    {
        public string Name;
        public Kind Kind;
        /// <summary>
        /// A decimal column whose precision is not set reports 38, where SQL Server sends the
        /// declared precision.
        /// </summary>
        public byte Precision = 38;
        public byte Scale;
    }

    // Builds a token stream (little-endian, UCS-2 strings).
    sealed class TokenWriter
    {
        public readonly MemoryStream Buf = new MemoryStream();
        /// <summary>
        /// Every database reports this one fixed collation, and NVarChar columns carry it too,
        /// where SQL Server sends the collation of the database or column.
        /// </summary>
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        public void U8(int v)
        {
            Buf.WriteByte((byte)v);
        }

        public void U16(int v)
        {
            U8(v);
            U8(v >> 8);
        }

        public void U32(long v)
        {
            U16((int)(v & 0xFFFF));
            U16((int)((v >> 16) & 0xFFFF));
        }

        public void U64(long v)
        {
            U32(v & 0xFFFFFFFF);
            U32((v >> 32) & 0xFFFFFFFF);
        }

        public void Bytes(byte[] b)
        {
            Buf.Write(b, 0, b.Length);
        }

        public void BVarChar(string v)
        {
            U8(v.Length);
            Bytes(Encoding.Unicode.GetBytes(v));
        }

        public void UsVarChar(string v)
        {
            U16(v.Length);
            Bytes(Encoding.Unicode.GetBytes(v));
        }

        public void EnvChange(int type, string newValue, string oldValue)
        {
            U8(0xE3);
            U16(3 + 2 * (newValue.Length + oldValue.Length));
            U8(type);
            BVarChar(newValue);
            BVarChar(oldValue);
        }

        public void EnvChangeBytes(int type, byte[] newValue, byte[] oldValue)
        {
            U8(0xE3);
            U16(3 + newValue.Length + oldValue.Length);
            U8(type);
            U8(newValue.Length);
            Bytes(newValue);
            U8(oldValue.Length);
            Bytes(oldValue);
        }

        public void CollationEnv()
        {
            EnvChangeBytes(7, Collation, new byte[0]);
        }

        public void LoginAck()
        {
            string prog = "Microsoft SQL Server";
            U8(0xAD);
            U16(1 + 4 + 1 + prog.Length * 2 + 4);
            U8(1);
            Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            BVarChar(prog);
            Bytes(new byte[] { 12, 0, 0x10, 0x00 });
        }

        public void Message(bool error, int number, int cls, string text, string proc, int line)
        {
            // The server name in every message is this fixed text, not the instance name SQL
            // Server sends.
            var server = "standin";
            U8(error ? 0xAA : 0xAB);
            U16(4 + 1 + 1 + 2 + text.Length * 2 + 1 + server.Length * 2 + 1 + proc.Length * 2 + 4);
            U32(number);
            U8(1);
            U8(cls);
            UsVarChar(text);
            BVarChar(server);
            BVarChar(proc);
            U32(line);
        }

        // token: 0xFD DONE, 0xFE DONEPROC, 0xFF DONEINPROC; status: 0x1 more, 0x2 error, 0x10 count, 0x20 attention.
        public void Done(int token, int status, int curCmd, long count)
        {
            U8(token);
            U16(status);
            U16(curCmd);
            U64(count);
        }

        public void ReturnStatus(int v)
        {
            U8(0x79);
            U32(v);
        }

        public void ColMetaData(List<Column> cols)
        {
            U8(0x81);
            U16(cols.Count);
            foreach (var c in cols)
            {
                U32(0);
                U16(0x0009);
                TypeInfo(c);
                BVarChar(c.Name);
            }
        }

        public void TypeInfo(Column c)
        {
            switch (c.Kind)
            {
                case Kind.Bit: U8(0x68); U8(1); break;
                case Kind.Int2: U8(0x26); U8(2); break;
                case Kind.Int4: U8(0x26); U8(4); break;
                case Kind.Int8: U8(0x26); U8(8); break;
                case Kind.Real: U8(0x6D); U8(4); break;
                case Kind.Float: U8(0x6D); U8(8); break;
                case Kind.Decimal: U8(0x6A); U8(17); U8(c.Precision); U8(c.Scale); break;
                // Dates and times, date columns included, all go out as legacy datetime rounded to
                // 1/300 of a second, where SQL Server sends date, time and datetime2 in their own
                // types.
                case Kind.DateTime: U8(0x6F); U8(8); break;
                case Kind.Guid: U8(0x24); U8(16); break;
                // Strings and binaries are always described as nvarchar(max) and varbinary(max)
                // and sent in PLP chunks, whatever length SQL Server would declare.
                case Kind.NVarChar: U8(0xE7); U16(0xFFFF); Bytes(Collation); break;
                case Kind.VarBinary: U8(0xA5); U16(0xFFFF); break;
            }
        }

        public void Row(List<Column> cols, object[] values)
        {
            U8(0xD1);
            for (int i = 0; i < cols.Count; i++)
            {
                Value(cols[i], values[i]);
            }
        }

        public void Value(Column c, object v)
        {
            bool isNull = v == null || v is DBNull;
            switch (c.Kind)
            {
                case Kind.Bit:
                    if (isNull) { U8(0); break; }
                    U8(1);
                    U8(v is bool b ? (b ? 1 : 0) : (Convert.ToDecimal(v) != 0 ? 1 : 0));
                    break;
                case Kind.Int2:
                case Kind.Int4:
                case Kind.Int8:
                    if (isNull) { U8(0); break; }
                    long l = Convert.ToInt64(v);
                    if (c.Kind == Kind.Int2) { U8(2); U16((int)l); }
                    else if (c.Kind == Kind.Int4) { U8(4); U32(l); }
                    else { U8(8); U64(l); }
                    break;
                case Kind.Real:
                    if (isNull) { U8(0); break; }
                    U8(4);
                    Bytes(BitConverter.GetBytes(Convert.ToSingle(v)));
                    break;
                case Kind.Float:
                    if (isNull) { U8(0); break; }
                    U8(8);
                    Bytes(BitConverter.GetBytes(Convert.ToDouble(v)));
                    break;
                case Kind.Decimal:
                    if (isNull) { U8(0); break; }
                    var d = Math.Round(Convert.ToDecimal(v), c.Scale, MidpointRounding.AwayFromZero);
                    var big = new BigInteger(Math.Abs(d) * Pow10(c.Scale));
                    var raw = big.ToByteArray(true, false);
                    U8(17);
                    U8(d < 0 ? 0 : 1);
                    var fixedBytes = new byte[16];
                    Buffer.BlockCopy(raw, 0, fixedBytes, 0, Math.Min(16, raw.Length));
                    Bytes(fixedBytes);
                    break;
                case Kind.DateTime:
                    if (isNull) { U8(0); break; }
                    var dt = (DateTime)v;
                    var baseDate = new DateTime(1900, 1, 1);
                    int days = (int)Math.Floor((dt - baseDate).TotalDays);
                    var time = dt - baseDate.AddDays(days);
                    U8(8);
                    U32(days);
                    U32((long)Math.Round(time.Ticks / (TimeSpan.TicksPerSecond / 300.0)));
                    break;
                case Kind.Guid:
                    if (isNull) { U8(0); break; }
                    U8(16);
                    Bytes(((Guid)v).ToByteArray());
                    break;
                case Kind.NVarChar:
                case Kind.VarBinary:
                    if (isNull) { U64(-1); break; }
                    var data = c.Kind == Kind.NVarChar ? Encoding.Unicode.GetBytes(ToText(v)) : (byte[])v;
                    U64(data.Length);
                    if (data.Length > 0)
                    {
                        U32(data.Length);
                        Bytes(data);
                    }
                    U32(0);
                    break;
            }
        }

        static decimal Pow10(int n)
        {
            decimal r = 1;
            for (int i = 0; i < n; i++)
            {
                r *= 10;
            }
            return r;
        }

        public static string ToText(object v)
        {
            switch (v)
            {
                case null: return "";
                case string s: return s;
                case DateTime dt: return dt.ToString("yyyy-MM-dd HH:mm:ss.fff");
                case IFormattable f: return f.ToString(null, System.Globalization.CultureInfo.InvariantCulture);
                default: return v.ToString();
            }
        }
    }

    // Reads the payload of client requests.
    sealed class TdsReader
    {
        readonly byte[] b;
        public int Pos;

        public TdsReader(byte[] data, int pos = 0)
        {
            b = data;
            Pos = pos;
        }

        public bool Eof => Pos >= b.Length;
        public int U8() => b[Pos++];
        public int U16() { int v = b[Pos] | (b[Pos + 1] << 8); Pos += 2; return v; }
        public int I32() { int v = BitConverter.ToInt32(b, Pos); Pos += 4; return v; }
        public long I64() { long v = BitConverter.ToInt64(b, Pos); Pos += 8; return v; }
        public byte[] Bytes(int n) { var r = new byte[n]; Buffer.BlockCopy(b, Pos, r, 0, n); Pos += n; return r; }
        public string Ucs2(int chars) { var s = Encoding.Unicode.GetString(b, Pos, chars * 2); Pos += chars * 2; return s; }
        public string BVarChar() => Ucs2(U8());
        public string UsVarChar() => Ucs2(U16());

        // Skips ALL_HEADERS (TDS 7.2+), returning the transaction descriptor if present.
        public void SkipAllHeaders()
        {
            // The transaction descriptor and all other headers are skipped unread, so a request
            // never joins a transaction by descriptor as it can in SQL Server.
            int total = BitConverter.ToInt32(b, Pos);
            Pos += total;
        }

        // Reads TYPE_INFO plus value of an RPC parameter. The value comes back as a CLR value (null for NULL),
        // pgType is the PostgreSQL type used when the value is NULL.
        public object TypedValue(out string pgType)
        {
            // Types not listed, such as sql_variant and table-valued parameters, throw here, where
            // SQL Server accepts them.
            int t = U8();
            pgType = null;
            switch (t)
            {
                case 0x1F: return null;
                case 0x30: pgType = "int2"; return (short)U8();
                case 0x34: pgType = "int4"; return (int)(short)U16();
                case 0x38: pgType = "int4"; return I32();
                case 0x7F: pgType = "int8"; return I64();
                case 0x32: pgType = "int2"; return (short)U8();
                case 0x3B: pgType = "float4"; return BitConverter.ToSingle(Bytes(4), 0);
                case 0x3E: pgType = "float8"; return BitConverter.ToDouble(Bytes(8), 0);
                case 0x3C: pgType = "numeric"; return Money(8);
                case 0x7A: pgType = "numeric"; return Money(4);
                case 0x3D: pgType = "timestamp"; return DateTimeValue(8);
                case 0x3A: pgType = "timestamp"; return DateTimeValue(4);
                case 0x26:
                {
                    int max = U8();
                    pgType = max == 8 ? "int8" : max == 1 ? "int2" : "int4";
                    int len = U8();
                    if (len == 0) return null;
                    if (len == 1) return (short)U8();
                    if (len == 2) return (int)(short)U16();
                    if (len == 4) return I32();
                    return I64();
                }
                case 0x68:
                {
                    U8();
                    pgType = "int2";
                    int len = U8();
                    return len == 0 ? null : (object)(short)(U8() != 0 ? 1 : 0);
                }
                case 0x6D:
                {
                    U8();
                    pgType = "float8";
                    int len = U8();
                    if (len == 0) return null;
                    return len == 4 ? (double)BitConverter.ToSingle(Bytes(4), 0) : BitConverter.ToDouble(Bytes(8), 0);
                }
                case 0x6A:
                case 0x6C:
                {
                    U8();
                    U8();
                    int scale = U8();
                    pgType = "numeric";
                    int len = U8();
                    if (len == 0) return null;
                    int sign = U8();
                    var mag = new BigInteger(Bytes(len - 1), true, false);
                    var d = (decimal)mag;
                    for (int i = 0; i < scale; i++)
                    {
                        d /= 10;
                    }
                    return sign == 0 ? -d : d;
                }
                case 0x6E:
                {
                    U8();
                    pgType = "numeric";
                    int len = U8();
                    return len == 0 ? null : (object)Money(len);
                }
                case 0x6F:
                {
                    U8();
                    pgType = "timestamp";
                    int len = U8();
                    return len == 0 ? null : (object)DateTimeValue(len);
                }
                case 0x28:
                {
                    pgType = "timestamp";
                    int len = U8();
                    return len == 0 ? null : (object)new DateTime(1, 1, 1).AddDays(U24());
                }
                case 0x29:
                case 0x2A:
                case 0x2B:
                {
                    int scale = U8();
                    pgType = t == 0x29 ? "time" : "timestamp";
                    int len = U8();
                    if (len == 0) return null;
                    int tlen = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                    var tb = new byte[8];
                    Buffer.BlockCopy(Bytes(tlen), 0, tb, 0, tlen);
                    long units = BitConverter.ToInt64(tb, 0);
                    for (int i = scale; i < 7; i++)
                    {
                        units *= 10;
                    }
                    var tod = new TimeSpan(units);
                    if (t == 0x29) return tod;
                    var dt = new DateTime(1, 1, 1).AddDays(U24()).Add(tod);
                    if (t == 0x2B) dt = dt.AddMinutes((short)U16());
                    return dt;
                }
                case 0x24:
                {
                    U8();
                    pgType = "uuid";
                    int len = U8();
                    return len == 0 ? null : (object)new Guid(Bytes(16));
                }
                case 0xA7:
                case 0xAF:
                case 0xE7:
                case 0xEF:
                case 0xA5:
                case 0xAD:
                {
                    int max = U16();
                    bool text = t != 0xA5 && t != 0xAD;
                    bool unicode = t == 0xE7 || t == 0xEF;
                    // The five collation bytes are skipped and non-Unicode text is always decoded
                    // as Latin-1, where SQL Server uses the code page of the collation.
                    if (text) Bytes(5);
                    pgType = text ? null : "bytea";
                    byte[] data;
                    if (max == 0xFFFF)
                    {
                        data = Plp();
                    }
                    else
                    {
                        int len = U16();
                        data = len == 0xFFFF ? null : Bytes(len);
                    }
                    if (data == null) return null;
                    if (!text) return data;
                    return unicode ? Encoding.Unicode.GetString(data) : Encoding.Latin1.GetString(data);
                }
                case 0x23:
                case 0x63:
                case 0x22:
                {
                    I32();
                    if (t != 0x22) Bytes(5);
                    pgType = t == 0x22 ? "bytea" : null;
                    int len = I32();
                    if (len == -1) return null;
                    var data = Bytes(len);
                    if (t == 0x22) return data;
                    return t == 0x63 ? Encoding.Unicode.GetString(data) : Encoding.Latin1.GetString(data);
                }
                case 0xF1:
                {
                    // Any XML schema collection is read and ignored, where SQL Server validates
                    // typed XML against it.
                    if ((U8() & 1) != 0) { BVarChar(); BVarChar(); UsVarChar(); }
                    var data = Plp();
                    return data == null ? null : Encoding.Unicode.GetString(data);
                }
                default:
                    throw new NotSupportedException("Parameter type 0x" + t.ToString("X2") + " is not supported by the stand-in.");
            }
        }

        int U24()
        {
            int v = b[Pos] | (b[Pos + 1] << 8) | (b[Pos + 2] << 16);
            Pos += 3;
            return v;
        }

        byte[] Plp()
        {
            long total = I64();
            if (total == -1) return null;
            var ms = new MemoryStream();
            while (true)
            {
                int n = I32();
                if (n == 0) break;
                ms.Write(b, Pos, n);
                Pos += n;
            }
            return ms.ToArray();
        }

        decimal Money(int len)
        {
            long v;
            if (len == 4)
            {
                v = I32();
            }
            else
            {
                long hi = (uint)I32();
                long lo = (uint)I32();
                v = (hi << 32) | lo;
            }
            return v / 10000m;
        }

        DateTime DateTimeValue(int len)
        {
            if (len == 4)
            {
                int d = U16();
                int m = U16();
                return new DateTime(1900, 1, 1).AddDays(d).AddMinutes(m);
            }
            int days = I32();
            long ticks = (uint)I32();
            return new DateTime(1900, 1, 1).AddDays(days).AddTicks((long)Math.Round(ticks * (TimeSpan.TicksPerSecond / 300.0)));
        }
    }
}
