// SQL Server column types of a result set: from the declared type of a table column or from the
// values of an expression column; COLMETADATA, TABNAME, COLINFO and ROW tokens.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServer;

enum ColKind { Int, BigInt, SmallInt, TinyInt, Bit, Float, Decimal, Money, DateTime, Guid, NVarChar, NVarCharMax, VarBinary, VarBinaryMax }

sealed class ColumnInfo
{
    public string Name = "";
    public ColKind Kind = ColKind.NVarChar;
    public int Length = 4000;       // characters (nvarchar) or bytes (varbinary)
    public int Precision = 18, Scale;
    public bool Nullable = true, Identity, Key;
    public string BaseTable, BaseColumn;

    static readonly Regex TypeRx = new(@"^\s*(\w+)\s*(?:\(\s*(-?\d+|max)\s*(?:,\s*(\d+))?\s*\))?", RegexOptions.IgnoreCase);

    /// <summary>Sets Kind/Length/Precision from a declared type such as "nvarchar(254)" or "decimal(18,4)".</summary>
    public bool SetDeclared(string decl)
    {
        if (string.IsNullOrWhiteSpace(decl)) return false;
        var m = TypeRx.Match(decl);
        if (!m.Success) return false;
        string t = m.Groups[1].Value.ToLowerInvariant();
        string a = m.Groups[2].Value.ToLowerInvariant();
        int n = a == "" ? -2 : a == "max" ? -1 : int.Parse(a);
        switch (t)
        {
            case "int": case "integer": Kind = ColKind.Int; return true;
            case "bigint": Kind = ColKind.BigInt; return true;
            case "smallint": Kind = ColKind.SmallInt; return true;
            case "tinyint": Kind = ColKind.TinyInt; return true;
            case "bit": Kind = ColKind.Bit; return true;
            // real is sent here as an 8-byte float, while SQL Server types real as float(24), a
            // 4-byte value; double is not a SQL Server type name.
            case "float": case "real": case "double": Kind = ColKind.Float; return true;
            case "decimal": case "numeric":
                Kind = ColKind.Decimal;
                Precision = n > 0 ? n : 18;
                Scale = m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : 0;
                return true;
            // smallmoney goes out as 8-byte money, whereas in SQL Server it is its own 4-byte type
            // with a smaller range.
            case "money": case "smallmoney": Kind = ColKind.Money; return true;
            // date, datetime2 and smalldatetime all become datetime, so values are rounded to its
            // 1/300 s steps and always carry a time part; SQL Server keeps each as its own type
            // with its own precision.
            case "datetime": case "datetime2": case "smalldatetime": case "date":
                Kind = ColKind.DateTime; return true;
            case "uniqueidentifier": Kind = ColKind.Guid; return true;
            // varchar and char come out as Unicode nvarchar, and a char(n) value is not padded
            // with spaces to n characters as SQL Server pads it.
            case "nvarchar": case "varchar": case "nchar": case "char": case "sysname":
                if (t == "sysname") n = 128;
                if (n == -1 || n > 4000) Kind = ColKind.NVarCharMax;
                else { Kind = ColKind.NVarChar; Length = n > 0 ? n : (t.EndsWith("char") && !t.Contains("var") ? 1 : 4000); }
                return true;
            // text, ntext and xml are all sent as nvarchar(max) rather than as their own types.
            case "text": case "ntext": case "xml": case "clob":
                Kind = ColKind.NVarCharMax; return true;
            // binary(n) becomes varbinary, and its values are not padded with zeros to n bytes as
            // SQL Server pads them.
            case "varbinary": case "binary":
                if (n == -1 || n > 8000) Kind = ColKind.VarBinaryMax;
                else { Kind = ColKind.VarBinary; Length = n > 0 ? n : 8000; }
                return true;
            case "image": case "blob": Kind = ColKind.VarBinaryMax; return true;
        }
        return false;
    }

    static readonly Regex DateRx = new(@"^\d{4}-\d{2}-\d{2}([ T]\d{2}:\d{2}(:\d{2}(\.\d+)?)?)?$");

    /// <summary>Picks a type for an expression column from the values it holds.</summary>
    public void Infer(IEnumerable<object> values)
    {
        // SQL Server types an expression column from the expression itself; here the type follows
        // the values returned, so the same query can give int for one result and float or nvarchar
        // for another.
        bool any = false, allLong = true, allNum = true, allDate = true, anyBlob = false, allInt32 = true;
        int maxLen = 0;
        foreach (var v in values)
        {
            if (v == null || v is DBNull) continue;
            any = true;
            switch (v)
            {
                case long l: allDate = false; if (l < int.MinValue || l > int.MaxValue) allInt32 = false; break;
                case double: allLong = false; allDate = false; break;
                case byte[] b: anyBlob = true; allLong = allNum = allDate = false; maxLen = Math.Max(maxLen, b.Length); break;
                case string s:
                    allLong = allNum = false;
                    if (allDate && !DateRx.IsMatch(s)) allDate = false;
                    maxLen = Math.Max(maxLen, s.Length);
                    break;
            }
        }
        // Nothing to go by (no rows, or only NULLs): text, which any later value of the column
        // converts to; a DataSet filled again keeps the type the first result gave.
        if (!any) { Kind = ColKind.NVarChar; Length = 4000; return; }
        if (anyBlob) { Kind = ColKind.VarBinaryMax; return; }
        if (allLong) { Kind = allInt32 ? ColKind.Int : ColKind.BigInt; return; }
        if (allNum) { Kind = ColKind.Float; return; }
        if (allDate) { Kind = ColKind.DateTime; return; }
        if (maxLen > 4000) Kind = ColKind.NVarCharMax; else { Kind = ColKind.NVarChar; Length = 4000; }
    }

    public string TypeName => Kind switch
    {
        ColKind.Int => "int", ColKind.BigInt => "bigint", ColKind.SmallInt => "smallint", ColKind.TinyInt => "tinyint",
        ColKind.Bit => "bit", ColKind.Float => "float", ColKind.Decimal => $"decimal({Precision},{Scale})", ColKind.Money => "money",
        ColKind.DateTime => "datetime", ColKind.Guid => "uniqueidentifier", ColKind.NVarChar => $"nvarchar({Length})",
        ColKind.NVarCharMax => "nvarchar(max)", ColKind.VarBinary => $"varbinary({Length})", _ => "varbinary(max)"
    };

    bool Fixed => !Nullable && Kind is ColKind.Int or ColKind.BigInt or ColKind.SmallInt or ColKind.TinyInt or ColKind.Bit or ColKind.Float or ColKind.Money or ColKind.DateTime;

    int DecimalLen => Precision <= 9 ? 5 : Precision <= 19 ? 9 : Precision <= 28 ? 13 : 17;

    public void WriteMeta(TokenWriter w)
    {
        w.U32(0);
        // nullable 0x01, updatable 0x08 (base-table columns), identity 0x10
        int flags = (Nullable ? 0x01 : 0) | (BaseTable != null ? 0x08 : 0) | (Identity ? 0x10 : 0);
        w.U16(flags);
        if (Fixed)
        {
            // a NOT NULL column travels in the fixed-length type (SqlClient reads it so)
            w.U8(Kind switch
            {
                ColKind.Int => TdsType.Int4, ColKind.BigInt => TdsType.Int8, ColKind.SmallInt => TdsType.Int2, ColKind.TinyInt => TdsType.Int1,
                ColKind.Bit => TdsType.Bit, ColKind.Float => TdsType.Flt8, ColKind.Money => TdsType.Money, _ => TdsType.DateTime
            });
            w.BVarChar(Name);
            return;
        }
        switch (Kind)
        {
            case ColKind.Int: w.U8(TdsType.IntN); w.U8(4); break;
            case ColKind.BigInt: w.U8(TdsType.IntN); w.U8(8); break;
            case ColKind.SmallInt: w.U8(TdsType.IntN); w.U8(2); break;
            case ColKind.TinyInt: w.U8(TdsType.IntN); w.U8(1); break;
            case ColKind.Bit: w.U8(TdsType.BitN); w.U8(1); break;
            case ColKind.Float: w.U8(TdsType.FltN); w.U8(8); break;
            case ColKind.Decimal: w.U8(TdsType.DecimalN); w.U8(DecimalLen); w.U8(Precision); w.U8(Scale); break;
            case ColKind.Money: w.U8(TdsType.MoneyN); w.U8(8); break;
            case ColKind.DateTime: w.U8(TdsType.DateTimeN); w.U8(8); break;
            case ColKind.Guid: w.U8(TdsType.Guid); w.U8(16); break;
            case ColKind.NVarChar: w.U8(TdsType.NVarChar); w.U16(Length * 2); w.Bytes(TokenWriter.Collation); break;
            case ColKind.NVarCharMax: w.U8(TdsType.NVarChar); w.U16(0xFFFF); w.Bytes(TokenWriter.Collation); break;
            case ColKind.VarBinary: w.U8(TdsType.BigVarBinary); w.U16(Length); break;
            case ColKind.VarBinaryMax: w.U8(TdsType.BigVarBinary); w.U16(0xFFFF); break;
        }
        w.BVarChar(Name);
    }

    public static void WriteColMetadata(TokenWriter w, IList<ColumnInfo> cols)
    {
        w.U8(0x81); w.U16(cols.Count);
        foreach (var c in cols) c.WriteMeta(w);
    }

    /// <summary>TABNAME and COLINFO: the base table of each column and which columns form its key.</summary>
    public static void WriteKeyInfo(TokenWriter w, IList<ColumnInfo> cols)
    {
        var tables = new List<string>();
        foreach (var c in cols)
            if (c.BaseTable != null && !tables.Contains(c.BaseTable, StringComparer.OrdinalIgnoreCase)) tables.Add(c.BaseTable);
        w.Sized(0xA4, x => { foreach (var t in tables) { x.U8(1); x.UsVarChar(t); } });
        w.Sized(0xA5, x =>
        {
            for (int i = 0; i < cols.Count; i++)
            {
                var c = cols[i];
                x.U8(i + 1);
                if (c.BaseTable == null) { x.U8(0); x.U8(0x04); continue; }
                x.U8(tables.FindIndex(t => string.Equals(t, c.BaseTable, StringComparison.OrdinalIgnoreCase)) + 1);
                bool diff = !string.Equals(c.BaseColumn, c.Name, StringComparison.Ordinal);
                x.U8((c.Key ? 0x08 : 0) | (diff ? 0x20 : 0));
                if (diff) x.BVarChar(c.BaseColumn);
            }
        });
    }

    public static void WriteRow(TokenWriter w, IList<ColumnInfo> cols, object[] row)
    {
        w.U8(0xD1);
        for (int i = 0; i < cols.Count; i++) cols[i].WriteValue(w, row[i]);
    }

    static readonly DateTime Epoch1900 = new(1900, 1, 1);

    public static bool TryParseDate(object v, out DateTime d)
    {
        d = default;
        if (v is string s)
            return DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d)
                || DateTime.TryParseExact(s, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out d);
        if (v is long l) { d = Epoch1900.AddDays(l); return true; }
        if (v is double db) { d = Epoch1900.AddDays(db); return true; }
        return false;
    }

    static bool TryNumber(object v, out double d)
    {
        d = 0;
        switch (v)
        {
            case long l: d = l; return true;
            case double x: d = x; return true;
            case string s: return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
            case byte[]: return false;
        }
        return false;
    }

    public void WriteValue(TokenWriter w, object v)
    {
        if (v is DBNull) v = null;
        if (Fixed && v == null) v = 0L;
        var lw = Fixed ? new TokenWriter() : w; // fixed types: the value without its length byte
        WriteNullable(lw, v);
        if (Fixed)
        {
            var b = lw.ToArray();
            int size = Kind switch { ColKind.Int => 4, ColKind.SmallInt => 2, ColKind.TinyInt or ColKind.Bit => 1, _ => 8 };
            w.Bytes(b.Length == size + 1 ? b.AsSpan(1).ToArray() : new byte[size]);
        }
    }

    void WriteNullable(TokenWriter w, object v)
    {
        switch (Kind)
        {
            case ColKind.Int: case ColKind.BigInt: case ColKind.SmallInt: case ColKind.TinyInt:
            {
                int len = Kind == ColKind.Int ? 4 : Kind == ColKind.BigInt ? 8 : Kind == ColKind.SmallInt ? 2 : 1;
                if (v == null || !TryNumber(v, out var d)) { w.U8(0); return; }
                long l = (long)Math.Round(d);
                w.U8(len);
                if (len == 8) w.I64(l); else if (len == 4) w.I32((int)l); else if (len == 2) w.U16((int)l); else w.U8((int)l);
                return;
            }
            case ColKind.Bit:
            {
                if (v is string bs && bool.TryParse(bs, out var bb)) { w.U8(1); w.U8(bb ? 1 : 0); return; }
                if (v == null || !TryNumber(v, out var d)) { w.U8(0); return; }
                w.U8(1); w.U8(d != 0 ? 1 : 0); return;
            }
            case ColKind.Float:
            {
                if (v == null || !TryNumber(v, out var d)) { w.U8(0); return; }
                w.U8(8); w.I64(BitConverter.DoubleToInt64Bits(d)); return;
            }
            case ColKind.Money:
            {
                if (v == null || !TryNumber(v, out var d)) { w.U8(0); return; }
                long m = (long)Math.Round((decimal)d * 10000m);
                w.U8(8); w.I32((int)(m >> 32)); w.U32((uint)m); return;
            }
            case ColKind.Decimal:
            {
                decimal dec;
                if (v is string ds && decimal.TryParse(ds, NumberStyles.Float, CultureInfo.InvariantCulture, out var pd)) dec = pd;
                else if (v != null && TryNumber(v, out var d)) dec = (decimal)d;
                else { w.U8(0); return; }
                dec = Math.Round(dec, Scale, MidpointRounding.AwayFromZero);
                var scaled = new System.Numerics.BigInteger(Math.Abs(dec) * Pow10(Scale));
                int len = DecimalLen;
                w.U8(len); w.U8(dec < 0 ? 0 : 1);
                var mag = scaled.ToByteArray(isUnsigned: true, isBigEndian: false);
                var outb = new byte[len - 1];
                Array.Copy(mag, outb, Math.Min(mag.Length, outb.Length));
                w.Bytes(outb);
                return;
            }
            case ColKind.DateTime:
            {
                if (v == null || !TryParseDate(v, out var dt)) { w.U8(0); return; }
                int days = (int)(dt.Date - Epoch1900).TotalDays;
                uint ticks = (uint)Math.Round((dt - dt.Date).TotalMilliseconds * 300.0 / 1000.0);
                if (ticks >= 25920000) { ticks = 0; days++; }
                w.U8(8); w.I32(days); w.U32(ticks); return;
            }
            case ColKind.Guid:
            {
                Guid g;
                if (v is byte[] gb && gb.Length == 16) g = new Guid(gb);
                else if (v == null || !Guid.TryParse(Convert.ToString(v, CultureInfo.InvariantCulture), out g)) { w.U8(0); return; }
                w.U8(16); w.Bytes(g.ToByteArray()); return;
            }
            case ColKind.NVarChar:
            {
                if (v == null) { w.U16(0xFFFF); return; }
                var b = Encoding.Unicode.GetBytes(AsText(v));
                if (b.Length > 0xFFFE) Array.Resize(ref b, 0xFFFE);
                w.U16(b.Length); w.Bytes(b); return;
            }
            case ColKind.NVarCharMax:
                WritePlp(w, v == null ? null : Encoding.Unicode.GetBytes(AsText(v))); return;
            case ColKind.VarBinary:
            {
                if (v == null) { w.U16(0xFFFF); return; }
                var b = AsBytes(v);
                w.U16(b.Length); w.Bytes(b); return;
            }
            case ColKind.VarBinaryMax:
                WritePlp(w, v == null ? null : AsBytes(v)); return;
        }
    }

    static decimal Pow10(int n) { decimal r = 1; for (int i = 0; i < n; i++) r *= 10; return r; }

    static string AsText(object v) => v switch
    {
        string s => s,
        byte[] b => Encoding.UTF8.GetString(b),
        double d => d.ToString("R", CultureInfo.InvariantCulture),
        _ => Convert.ToString(v, CultureInfo.InvariantCulture)
    };

    static byte[] AsBytes(object v) => v is byte[] b ? b : Encoding.UTF8.GetBytes(AsText(v));

    static void WritePlp(TokenWriter w, byte[] b)
    {
        if (b == null) { w.I64(-1); return; }
        w.I64(b.Length);
        if (b.Length > 0) { w.I32(b.Length); w.Bytes(b); }
        w.I32(0);
    }
}
