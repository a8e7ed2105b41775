// Stand-in for SQL Server: a small TDS 7.4 server on 127.0.0.1 that hands each SQL batch, and each
// sp_executesql call with its NVARCHAR parameters, to SQLite and sends the results back.
// Usage: SqlServer PORT DBFILE SCHEMA.sql [MORE.sql ...]: SCHEMA.sql runs when DBFILE is new, the
// others at every start.
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.Data.Sqlite;

string db = "Data Source=" + args[1];
bool created = !File.Exists(args[1]);
using (var setup = new SqliteConnection(db))
{
    setup.Open();
    foreach (var file in args.Skip(created ? 2 : 3))
        new SqliteCommand(File.ReadAllText(file), setup).ExecuteNonQuery();
}
var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
listener.Start();
Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + args[0]);
while (true)
{
    var client = listener.AcceptTcpClient();
    new Thread(() => Serve(client, db)).Start();
}

static void Serve(TcpClient client, string db)
{
    using var stream = client.GetStream();
    using var sql = new SqliteConnection(db);
    sql.Open();
    byte[] msg;
    while ((msg = ReadMessage(stream, out byte type)) != null)
    {
        var w = new BinaryWriter(new MemoryStream());
        if (type == 0x12) // PRELOGIN: VERSION and ENCRYPTION (not supported), then the terminator
            w.Write(new byte[] { 0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 16, 0, 0, 0, 0, 0, 2 });
        else if (type == 0x10) // LOGIN7: any login is taken; the client needs the collation
        {
            w.Write(new byte[] { 0xE3, 8, 0, 7, 5, 0x09, 0x04, 0xD0, 0x00, 0x34, 0 });
            w.Write((byte)0xAD);
            w.Write((ushort)(1 + 4 + 1 + 2 * 6 + 4));
            w.Write(new byte[] { 1, 0x74, 0, 0, 4 });
            BVarChar(w, "SQLite");
            w.Write(new byte[] { 16, 0, 0, 0 });
            Done(w, 0, 0);
        }
        else if (type == 0x01) // SQL batch: ALL_HEADERS, then the text
        {
            int start = BitConverter.ToInt32(msg, 0);
            Run(w, new SqliteCommand(Encoding.Unicode.GetString(msg, start, msg.Length - start), sql));
        }
        else if (type == 0x03) // RPC: sp_executesql with @stmt, @params and the values
            Run(w, ExecuteSql(msg, sql));
        else
            Done(w, 0, 0);
        Send(stream, ((MemoryStream)w.BaseStream).ToArray());
    }
}

static SqliteCommand ExecuteSql(byte[] msg, SqliteConnection sql)
{
    int p = BitConverter.ToInt32(msg, 0);
    int nameLength = BitConverter.ToUInt16(msg, p);
    p += 2 + (nameLength == 0xFFFF ? 2 : nameLength * 2) + 2; // procedure id or name, option flags
    var cmd = new SqliteCommand { Connection = sql };
    for (int i = 0; p < msg.Length; i++)
    {
        string name = Encoding.Unicode.GetString(msg, p + 1, msg[p] * 2);
        p += 1 + msg[p] * 2 + 1; // name, status flags
        // Only NVARCHAR parameters are read and any other type throws, whereas SQL Server's
        // sp_executesql accepts parameters of every type.
        if (msg[p] != 0xE7 && msg[p] != 0xEF)
            throw new NotSupportedException("parameter type 0x" + msg[p].ToString("X2"));
        p += 1 + 2 + 5; // NVARCHAR, max length, collation
        int length = BitConverter.ToUInt16(msg, p);
        p += 2;
        object value = length == 0xFFFF ? DBNull.Value : Encoding.Unicode.GetString(msg, p, length);
        if (length != 0xFFFF) p += length;
        if (i == 0) cmd.CommandText = (string)value;
        else if (i > 1) cmd.Parameters.AddWithValue(name, value);
    }
    return cmd;
}

static void Run(BinaryWriter w, SqliteCommand cmd)
{
    try
    {
        using var r = cmd.ExecuteReader();
        do
        {
            if (r.FieldCount == 0) continue;
            w.Write((byte)0x81);
            w.Write((ushort)r.FieldCount);
            for (int i = 0; i < r.FieldCount; i++)
            {
                w.Write(0); // user type
                w.Write((ushort)1); // nullable
                // Every column goes out as nullable NVARCHAR(4000), with its value turned into
                // invariant-culture text whatever its SQLite type, whereas SQL Server sends each
                // column with its own type.
                w.Write((byte)0xE7);
                w.Write((ushort)8000);
                w.Write(new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 });
                BVarChar(w, r.GetName(i));
            }
            long rows = 0;
            for (; r.Read(); rows++)
            {
                w.Write((byte)0xD1);
                for (int i = 0; i < r.FieldCount; i++)
                {
                    if (r.IsDBNull(i)) { w.Write((ushort)0xFFFF); continue; }
                    var bytes = Encoding.Unicode.GetBytes(Convert.ToString(r.GetValue(i), CultureInfo.InvariantCulture));
                    w.Write((ushort)bytes.Length);
                    w.Write(bytes);
                }
            }
            Done(w, 0x11, rows); // more, count
        } while (r.NextResult());
        Done(w, 0, 0);
    }
    catch (SqliteException e)
    {
        var text = Encoding.Unicode.GetBytes(e.Message);
        w.Write((byte)0xAA);
        w.Write((ushort)(4 + 1 + 1 + 2 + text.Length + 1 + 1 + 4));
        w.Write(50000 + e.SqliteErrorCode);
        w.Write(new byte[] { 1, 16 }); // state, class
        w.Write((ushort)e.Message.Length);
        w.Write(text);
        w.Write((short)0); // server and procedure names
        w.Write(1); // line
        Done(w, 2, 0);
    }
}

static void Done(BinaryWriter w, ushort status, long rows)
{
    w.Write((byte)0xFD);
    w.Write(status);
    w.Write((ushort)0xC1);
    w.Write(rows);
}

static void BVarChar(BinaryWriter w, string s)
{
    w.Write((byte)s.Length);
    w.Write(Encoding.Unicode.GetBytes(s));
}

static byte[] ReadMessage(Stream s, out byte type)
{
    var msg = new MemoryStream();
    var head = new byte[8];
    type = 0;
    do
    {
        if (!ReadFully(s, head, 8)) return null;
        type = head[0];
        var body = new byte[(head[2] << 8 | head[3]) - 8];
        if (!ReadFully(s, body, body.Length)) return null;
        msg.Write(body);
    } while ((head[1] & 1) == 0);
    return msg.ToArray();
}

static bool ReadFully(Stream s, byte[] buffer, int count)
{
    for (int n, done = 0; done < count; done += n)
        if ((n = s.Read(buffer, done, count - done)) == 0) return false;
    return true;
}

static void Send(Stream s, byte[] data)
{
    const int size = 4096 - 8;
    for (int at = 0, id = 1; ; at += size, id++)
    {
        int n = Math.Min(size, data.Length - at);
        bool last = at + n >= data.Length;
        s.Write(new byte[] { 4, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, (byte)id, 0 });
        s.Write(data, at, n);
        if (last) break;
    }
}
