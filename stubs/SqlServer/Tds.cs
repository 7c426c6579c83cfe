// SQL Server stand-in: the TDS 7.4 side. Reads the client's packets (pre-login, login, SQL batch, RPC,
// transaction manager requests, attention) and writes the server's tokens (LOGINACK, ENVCHANGE, COLMETADATA,
// ROW, RETURNVALUE, RETURNSTATUS, ERROR, DONE...). The work itself is done by Session on PostgreSQL.
using System.Buffers.Binary;
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>One column of a result set as the client sees it.</summary>
    public sealed class TdsColumn
    {
        public string Name;
        public SqlType Type;
    }

    /// <summary>Writes one TDS response message, split into packets.</summary>
    public sealed class TdsWriter
    {
        readonly Stream _stream;
        readonly MemoryStream _buf = new MemoryStream();
        public int PacketSize = 4096;
        public TdsWriter(Stream s) { _stream = s; }

        public void Byte(byte b) => _buf.WriteByte(b);
        public void Bytes(byte[] b) => _buf.Write(b, 0, b.Length);
        public void UShort(int v) { Span<byte> s = stackalloc byte[2]; BinaryPrimitives.WriteUInt16LittleEndian(s, (ushort)v); _buf.Write(s); }
        public void Int(int v) { Span<byte> s = stackalloc byte[4]; BinaryPrimitives.WriteInt32LittleEndian(s, v); _buf.Write(s); }
        public void UInt(uint v) { Span<byte> s = stackalloc byte[4]; BinaryPrimitives.WriteUInt32LittleEndian(s, v); _buf.Write(s); }
        public void Long(long v) { Span<byte> s = stackalloc byte[8]; BinaryPrimitives.WriteInt64LittleEndian(s, v); _buf.Write(s); }
        public void BVarChar(string s) { s ??= ""; Byte((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void USVarChar(string s) { s ??= ""; UShort(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        public void Flush(byte type = 0x04)
        {
            byte[] data = _buf.ToArray();
            _buf.SetLength(0);
            int max = PacketSize - 8, pos = 0, id = 1;
            do
            {
                int n = Math.Min(max, data.Length - pos);
                byte[] pkt = new byte[n + 8];
                pkt[0] = type;
                pkt[1] = (byte)(pos + n >= data.Length ? 1 : 0);
                BinaryPrimitives.WriteUInt16BigEndian(pkt.AsSpan(2), (ushort)(n + 8));
                // Bytes 4 and 5 of each header stay zero here, while SQL Server puts the session's
                // SPID there.
                pkt[6] = (byte)id++;
                Array.Copy(data, pos, pkt, 8, n);
                _stream.Write(pkt, 0, pkt.Length);
                pos += n;
            } while (pos < data.Length);
            _stream.Flush();
        }

        // ---------- tokens ----------
        public void EnvChange(byte type, string newVal, string oldVal)
        {
            byte[] n = Encoding.Unicode.GetBytes(newVal), o = Encoding.Unicode.GetBytes(oldVal);
            Byte(0xE3); UShort(3 + n.Length + o.Length); Byte(type);
            Byte((byte)newVal.Length); Bytes(n); Byte((byte)oldVal.Length); Bytes(o);
        }
        public void EnvChangeBytes(byte type, byte[] newVal, byte[] oldVal)
        {
            Byte(0xE3); UShort(3 + newVal.Length + oldVal.Length); Byte(type);
            Byte((byte)newVal.Length); Bytes(newVal); Byte((byte)oldVal.Length); Bytes(oldVal);
        }
        public void Message(bool error, int number, byte state, byte cls, string msg, string proc, int line)
        {
            byte[] m = Encoding.Unicode.GetBytes(msg), sv = Encoding.Unicode.GetBytes(Server.Name), p = Encoding.Unicode.GetBytes(proc ?? "");
            Byte(error ? (byte)0xAA : (byte)0xAB);
            UShort(4 + 1 + 1 + 2 + m.Length + 1 + sv.Length + 1 + p.Length + 4);
            Int(number); Byte(state); Byte(cls);
            UShort(msg.Length); Bytes(m);
            Byte((byte)Server.Name.Length); Bytes(sv);
            Byte((byte)(proc ?? "").Length); Bytes(p);
            Int(line);
        }
        public const int DoneMore = 0x1, DoneError = 0x2, DoneCount = 0x10, DoneAttn = 0x20;
        public void Done(byte token, int status, int curCmd, long rows)
        {
            Byte(token); UShort(status); UShort(curCmd); Long(rows);
        }
        public void ReturnStatus(int v) { Byte(0x79); Int(v); }

        public void ColMetadata(IList<TdsColumn> cols)
        {
            Byte(0x81); UShort(cols.Count);
            foreach (var c in cols)
            {
                // Every column gets the same flags and user type 0. SQL Server sets these per
                // column: it clears the nullable bit for NOT NULL columns and flags identity
                // columns.
                UInt(0); UShort(0x0001 | 0x0008); // nullable, updatable unknown
                TypeInfo(c.Type);
                BVarChar(c.Name);
            }
        }
        public void TypeInfo(SqlType t)
        {
            switch (t.Kind)
            {
                case SqlKind.TinyInt: Byte(0x26); Byte(1); break;
                case SqlKind.SmallInt: Byte(0x26); Byte(2); break;
                case SqlKind.Int: Byte(0x26); Byte(4); break;
                case SqlKind.BigInt: Byte(0x26); Byte(8); break;
                case SqlKind.Bit: Byte(0x68); Byte(1); break;
                case SqlKind.Real: Byte(0x6D); Byte(4); break;
                case SqlKind.Float: Byte(0x6D); Byte(8); break;
                case SqlKind.Money: Byte(0x6E); Byte(8); break;
                // Precision is always sent as 38, whatever the source precision. SQL Server sends
                // each decimal column's own precision.
                case SqlKind.Decimal: Byte(0x6A); Byte(17); Byte(38); Byte((byte)t.Scale); break;
                case SqlKind.DateTime: Byte(0x6F); Byte(8); break;
                case SqlKind.Date: Byte(0x28); break;
                // Time columns always report scale 7 here. SQL Server reports the column's
                // declared fractional-second scale.
                case SqlKind.Time: Byte(0x29); Byte(7); break;
                case SqlKind.Guid: Byte(0x24); Byte(16); break;
                // Binary is always described as varbinary(max). Every other kind, varchar and char
                // included, is described as nvarchar(max) with the server collation. SQL Server
                // describes each column with its declared type and length.
                case SqlKind.Binary: Byte(0xA5); UShort(0xFFFF); break;
                default: Byte(0xE7); UShort(0xFFFF); Bytes(Server.Collation); break; // nvarchar(max)
            }
        }
        static readonly DateTime Base1900 = new DateTime(1900, 1, 1);
        public void Value(SqlType t, object v)
        {
            bool isNull = v == null || v is DBNull;
            switch (t.Kind)
            {
                case SqlKind.TinyInt: if (isNull) Byte(0); else { Byte(1); Byte(Convert.ToByte(v)); } break;
                case SqlKind.SmallInt: if (isNull) Byte(0); else { Byte(2); UShort((ushort)Convert.ToInt16(v)); } break;
                case SqlKind.Int: if (isNull) Byte(0); else { Byte(4); Int(Convert.ToInt32(v)); } break;
                case SqlKind.BigInt: if (isNull) Byte(0); else { Byte(8); Long(Convert.ToInt64(v)); } break;
                case SqlKind.Bit: if (isNull) Byte(0); else { Byte(1); Byte(Convert.ToBoolean(v) ? (byte)1 : (byte)0); } break;
                case SqlKind.Real: if (isNull) Byte(0); else { Byte(4); Bytes(BitConverter.GetBytes(Convert.ToSingle(v))); } break;
                case SqlKind.Float: if (isNull) Byte(0); else { Byte(8); Bytes(BitConverter.GetBytes(Convert.ToDouble(v))); } break;
                case SqlKind.Money:
                    if (isNull) Byte(0);
                    else { long m = (long)decimal.Round(Convert.ToDecimal(v) * 10000m); Byte(8); Int((int)(m >> 32)); UInt((uint)m); }
                    break;
                case SqlKind.Decimal:
                    if (isNull) Byte(0);
                    else
                    {
                        decimal d = Convert.ToDecimal(v);
                        int[] bits = decimal.GetBits(d);
                        BigInteger bi = (new BigInteger((uint)bits[2]) << 64) | (new BigInteger((uint)bits[1]) << 32) | (uint)bits[0];
                        int sc = (bits[3] >> 16) & 0xFF;
                        if (sc < t.Scale) bi *= BigInteger.Pow(10, t.Scale - sc);
                        else if (sc > t.Scale) bi = BigInteger.Divide(bi + BigInteger.Pow(10, sc - t.Scale) / 2, BigInteger.Pow(10, sc - t.Scale));
                        if (bits[3] < 0) bi = -bi;
                        Byte(17); Byte(bi.Sign < 0 ? (byte)0 : (byte)1);
                        byte[] b = BigInteger.Abs(bi).ToByteArray(); byte[] o = new byte[16]; Array.Copy(b, o, Math.Min(16, b.Length)); Bytes(o);
                    }
                    break;
                case SqlKind.DateTime:
                    if (isNull) Byte(0);
                    else
                    {
                        DateTime dt = Convert.ToDateTime(v);
                        int days = (int)(dt.Date - Base1900).TotalDays;
                        uint ticks = (uint)Math.Round((dt - dt.Date).Ticks * 300.0 / TimeSpan.TicksPerSecond);
                        if (ticks >= 25920000) { days++; ticks = 0; }
                        Byte(8); Int(days); UInt(ticks);
                    }
                    break;
                case SqlKind.Date:
                    if (isNull) Byte(0);
                    else { int days = (int)(Convert.ToDateTime(v).Date - DateTime.MinValue).TotalDays; Byte(3); Byte((byte)days); Byte((byte)(days >> 8)); Byte((byte)(days >> 16)); }
                    break;
                case SqlKind.Time:
                    if (isNull) Byte(0);
                    else { long ticks = v is TimeSpan ts ? ts.Ticks : Convert.ToDateTime(v).TimeOfDay.Ticks; Byte(5); for (int i = 0; i < 5; i++) Byte((byte)(ticks >> (8 * i))); }
                    break;
                case SqlKind.Guid:
                    if (isNull) Byte(0); else { Byte(16); Bytes(((Guid)v).ToByteArray()); }
                    break;
                case SqlKind.Binary:
                    Plp(isNull ? null : (byte[])v);
                    break;
                default:
                    Plp(isNull ? null : Encoding.Unicode.GetBytes(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture)));
                    break;
            }
        }
        void Plp(byte[] b)
        {
            if (b == null) { Long(-1); return; }
            Long(b.Length);
            if (b.Length > 0) { Int(b.Length); Bytes(b); }
            Int(0);
        }
    }

    /// <summary>Reads client messages (one message may span several packets).</summary>
    public sealed class TdsReader
    {
        readonly Stream _s;
        public TdsReader(Stream s) { _s = s; }
        public bool ResetConnection;

        public (byte type, byte[] data) ReadMessage()
        {
            var ms = new MemoryStream();
            byte type = 0;
            ResetConnection = false;
            byte[] hdr = new byte[8];
            while (true)
            {
                if (!ReadExact(hdr, 8)) return (0, null);
                type = hdr[0];
                // Only the 0x08 reset flag is recorded. The 0x10 flag is ignored, so no reset
                // happens for it. SQL Server treats 0x10 as a reset that keeps the open
                // transaction.
                if ((hdr[1] & 0x08) != 0) ResetConnection = true;
                int len = BinaryPrimitives.ReadUInt16BigEndian(hdr.AsSpan(2)) - 8;
                byte[] body = new byte[len];
                if (!ReadExact(body, len)) return (0, null);
                ms.Write(body, 0, len);
                if ((hdr[1] & 0x01) != 0) break;
            }
            return (type, ms.ToArray());
        }
        bool ReadExact(byte[] b, int n)
        {
            int pos = 0;
            while (pos < n)
            {
                int r = _s.Read(b, pos, n - pos);
                if (r <= 0) return false;
                pos += r;
            }
            return true;
        }
    }

    /// <summary>Cursor over a message body, with the TDS data type readers used for RPC parameters.</summary>
    public sealed class Cur
    {
        public byte[] B; public int P;
        public Cur(byte[] b, int p = 0) { B = b; P = p; }
        public byte U8() => B[P++];
        public int U16() { int v = BinaryPrimitives.ReadUInt16LittleEndian(B.AsSpan(P)); P += 2; return v; }
        public int I32() { int v = BinaryPrimitives.ReadInt32LittleEndian(B.AsSpan(P)); P += 4; return v; }
        public uint U32() { uint v = BinaryPrimitives.ReadUInt32LittleEndian(B.AsSpan(P)); P += 4; return v; }
        public long I64() { long v = BinaryPrimitives.ReadInt64LittleEndian(B.AsSpan(P)); P += 8; return v; }
        public byte[] Take(int n) { byte[] r = B.AsSpan(P, n).ToArray(); P += n; return r; }
        public string Ucs2(int chars) { string s = Encoding.Unicode.GetString(B, P, chars * 2); P += chars * 2; return s; }
        public bool End => P >= B.Length;

        /// <summary>Skips ALL_HEADERS, returning the transaction descriptor found there.</summary>
        public long AllHeaders()
        {
            long desc = 0;
            int start = P, total = I32();
            while (P < start + total)
            {
                int hlen = I32(); int htype = U16();
                if (htype == 2) { desc = I64(); P = P - 8 + hlen - 6; }
                else P += hlen - 6;
            }
            P = start + total;
            return desc;
        }

        /// <summary>Reads TYPE_INFO and then the value of one RPC parameter.</summary>
        public (SqlType type, object value) TypedValue()
        {
            byte t = U8();
            switch (t)
            {
                case 0x26: { int ml = U8(); int l = U8(); if (l == 0) return (IntType(ml), DBNull.Value); return l switch { 1 => (SqlType.TinyInt, (object)(int)U8()), 2 => (SqlType.SmallInt, (short)U16()), 4 => (SqlType.Int, I32()), _ => (SqlType.BigInt, I64()) }; }
                case 0x30: return (SqlType.TinyInt, (int)U8());
                case 0x34: return (SqlType.SmallInt, (short)U16());
                case 0x38: return (SqlType.Int, I32());
                case 0x7F: return (SqlType.BigInt, I64());
                case 0x32: return (SqlType.Bit, U8() != 0);
                case 0x68: { U8(); int l = U8(); return (SqlType.Bit, l == 0 ? DBNull.Value : (object)(U8() != 0)); }
                case 0x6D: { int ml = U8(); int l = U8(); var ty = ml == 4 ? SqlType.Real : SqlType.Float; if (l == 0) return (ty, DBNull.Value); return l == 4 ? (ty, (double)BitConverter.ToSingle(Take(4))) : (ty, BitConverter.ToDouble(Take(8))); }
                case 0x6A: case 0x6C:
                    {
                        U8(); int prec = U8(), scale = U8(); int l = U8();
                        var ty = SqlType.Dec(prec, scale);
                        if (l == 0) return (ty, DBNull.Value);
                        int sign = U8(); byte[] mag = Take(l - 1);
                        var bi = new BigInteger(mag.Concat(new byte[] { 0 }).ToArray());
                        decimal d = (decimal)bi; for (int i = 0; i < scale; i++) d /= 10;
                        return (ty, sign == 0 ? -d : d);
                    }
                case 0x6E:
                    {
                        U8(); int l = U8(); if (l == 0) return (SqlType.Money, DBNull.Value);
                        long m = l == 4 ? I32() : ((long)I32() << 32) | U32();
                        return (SqlType.Money, m / 10000m);
                    }
                case 0x6F:
                    {
                        U8(); int l = U8(); if (l == 0) return (SqlType.DateTime, DBNull.Value);
                        if (l == 4) { int d = U16(), mi = U16(); return (SqlType.DateTime, new DateTime(1900, 1, 1).AddDays(d).AddMinutes(mi)); }
                        int days = I32(); uint ticks = U32();
                        return (SqlType.DateTime, new DateTime(1900, 1, 1).AddDays(days).AddTicks((long)Math.Round(ticks * (TimeSpan.TicksPerSecond / 300.0))));
                    }
                case 0x28: { int l = U8(); if (l == 0) return (SqlType.Date, DBNull.Value); int d = B[P] | B[P + 1] << 8 | B[P + 2] << 16; P += 3; return (SqlType.Date, DateTime.MinValue.AddDays(d)); }
                case 0x29: case 0x2A: case 0x2B:
                    {
                        int scale = U8(); int l = U8();
                        var ty = t == 0x29 ? SqlType.Time : SqlType.DateTime;
                        if (l == 0) return (ty, DBNull.Value);
                        int tl = t == 0x29 ? l : (t == 0x2A ? l - 3 : l - 5);
                        long v = 0; for (int i = 0; i < tl; i++) v |= (long)U8() << (8 * i);
                        for (int i = scale; i < 7; i++) v *= 10;
                        if (t == 0x29) return (ty, new TimeSpan(v));
                        int d = B[P] | B[P + 1] << 8 | B[P + 2] << 16; P += 3;
                        // The two offset bytes of a datetimeoffset are skipped, so the value comes
                        // back as a plain DateTime without its offset. SQL Server keeps the offset
                        // as part of the value.
                        if (t == 0x2B) P += 2;
                        return (ty, DateTime.MinValue.AddDays(d).AddTicks(v));
                    }
                case 0x24: { U8(); int l = U8(); return (SqlType.Guid, l == 0 ? DBNull.Value : (object)new Guid(Take(16))); }
                case 0xA5: case 0xAD:
                    {
                        int ml = U16(); byte[] b = ml == 0xFFFF ? ReadPlp() : ReadUS();
                        return (SqlType.Binary, (object)b ?? DBNull.Value);
                    }
                case 0xA7: case 0xAF:
                    {
                        int ml = U16(); Take(5); byte[] b = ml == 0xFFFF ? ReadPlp() : ReadUS();
                        // Varchar bytes are decoded as Latin1 and the five collation bytes are
                        // ignored. SQL Server decodes them with the code page of the sent
                        // collation.
                        return (SqlType.VarChar, b == null ? DBNull.Value : (object)Encoding.Latin1.GetString(b));
                    }
                case 0xE7: case 0xEF:
                    {
                        int ml = U16(); Take(5); byte[] b = ml == 0xFFFF ? ReadPlp() : ReadUS();
                        return (SqlType.NVarChar, b == null ? DBNull.Value : (object)Encoding.Unicode.GetString(b));
                    }
                case 0x23: case 0x63: case 0x22:
                    {
                        I32(); if (t != 0x22) Take(5);
                        int l = I32(); if (l == -1) return (t == 0x22 ? SqlType.Binary : SqlType.NVarChar, DBNull.Value);
                        byte[] b = Take(l);
                        if (t == 0x22) return (SqlType.Binary, b);
                        return (SqlType.NVarChar, t == 0x63 ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b));
                    }
                case 0x62:
                    {
                        I32(); int l = I32(); if (l == 0) return (SqlType.Variant, DBNull.Value);
                        int end = P + l; byte bt = U8(); int pl = U8();
                        object v;
                        P += pl;
                        int dl = end - P;
                        switch (bt)
                        {
                            case 0x38: v = I32(); break;
                            case 0x7F: v = I64(); break;
                            case 0x34: v = (short)U16(); break;
                            case 0x30: v = (int)U8(); break;
                            case 0x32: v = U8() != 0; break;
                            case 0x3E: v = BitConverter.ToDouble(Take(8)); break;
                            case 0xE7: case 0xEF: v = Encoding.Unicode.GetString(Take(dl)); break;
                            case 0xA7: case 0xAF: v = Encoding.Latin1.GetString(Take(dl)); break;
                            // Only integer, bit, float and string base types of sql_variant are
                            // read here. SQL Server accepts a sql_variant of any base type.
                            default: throw new NotSupportedException("sql_variant of type 0x" + bt.ToString("X2"));
                        }
                        P = end;
                        return (SqlType.OfValue(v), v);
                    }
                case 0xF1:
                    {
                        // Typed xml is rejected. SQL Server accepts xml parameters bound to a
                        // schema collection.
                        int schema = U8(); if (schema != 0) throw new NotSupportedException("xml schema");
                        byte[] b = ReadPlp(); return (SqlType.NVarChar, b == null ? DBNull.Value : (object)Encoding.Unicode.GetString(b));
                    }
            }
            throw new NotSupportedException("TDS type 0x" + t.ToString("X2"));
        }
        /// <summary>Reads one TYPE_INFO (of COLMETADATA) and returns its bytes, to read values of that type later.</summary>
        public byte[] TypeInfoBytes()
        {
            int start = P;
            byte t = U8();
            switch (t)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: P += 1; break;
                case 0x6A: case 0x6C: P += 3; break;
                case 0x29: case 0x2A: case 0x2B: P += 1; break;
                case 0xA5: case 0xAD: P += 2; break;
                case 0xA7: case 0xAF: case 0xE7: case 0xEF: P += 7; break;
                case 0x62: P += 4; break;
                case 0x28: case 0x30: case 0x32: case 0x34: case 0x38: case 0x7F: case 0x3E: case 0x3B: case 0x3D: case 0x3A: case 0x3C: case 0x7A: break;
                default: throw new NotSupportedException("bulk column of TDS type 0x" + t.ToString("X2"));
            }
            return B.AsSpan(start, P - start).ToArray();
        }

        /// <summary>Reads a value whose TYPE_INFO was read before (ROW of a bulk load).</summary>
        public (SqlType type, object value) ValueOf(byte[] typeInfo)
        {
            byte t = typeInfo[0];
            bool fixedLen = t is 0x30 or 0x32 or 0x34 or 0x38 or 0x7F or 0x3E or 0x3B or 0x3D or 0x3A or 0x3C or 0x7A;
            if (fixedLen)
            {
                switch (t)
                {
                    case 0x3E: return (SqlType.Float, BitConverter.ToDouble(Take(8)));
                    case 0x3B: return (SqlType.Real, (double)BitConverter.ToSingle(Take(4)));
                    case 0x3D: { int d = I32(); uint ti = U32(); return (SqlType.DateTime, new DateTime(1900, 1, 1).AddDays(d).AddTicks((long)Math.Round(ti * (TimeSpan.TicksPerSecond / 300.0)))); }
                    case 0x3C: { long m = ((long)I32() << 32) | U32(); return (SqlType.Money, m / 10000m); }
                    case 0x7A: return (SqlType.Money, I32() / 10000m);
                    case 0x3A: { int d = U16(), mi = U16(); return (SqlType.DateTime, new DateTime(1900, 1, 1).AddDays(d).AddMinutes(mi)); }
                }
            }
            var combined = new byte[typeInfo.Length + B.Length - P];
            typeInfo.CopyTo(combined, 0);
            Array.Copy(B, P, combined, typeInfo.Length, B.Length - P);
            var c = new Cur(combined);
            var r = c.TypedValue();
            P += c.P - typeInfo.Length;
            return r;
        }

        static SqlType IntType(int l) => l switch { 1 => SqlType.TinyInt, 2 => SqlType.SmallInt, 4 => SqlType.Int, _ => SqlType.BigInt };
        byte[] ReadUS() { int l = U16(); return l == 0xFFFF ? null : Take(l); }
        byte[] ReadPlp()
        {
            long total = I64();
            if (total == -1) return null;
            var ms = new MemoryStream();
            while (true) { int l = I32(); if (l == 0) break; ms.Write(B, P, l); P += l; }
            return ms.ToArray();
        }
    }
}
