// SQL Server stand-in: the server program. Listens on loopback, takes the client's pre-login and login
// (SQL authentication with the configured user and password) and hands each request to a Session that runs it
// on PostgreSQL. Settings: --port (14330), --user (sa), --password, --pg (Npgsql connection string).
using System.Buffers.Binary;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn
{
    public static class Server
    {
        public const string Name = "WELMERIO";
        /// <summary>SQL_Latin1_General_CP1_CI_AS</summary>
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        public static string User = "sa", Password = "", PgConnectionString = "";
        static int _spid = 50;

        public static int Main(string[] args)
        {
            int port = 14330;
            var init = new List<string>();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--user": User = args[i + 1]; break;
                    case "--password": Password = args[i + 1]; break;
                    case "--pg": PgConnectionString = args[i + 1]; break;
                    case "--init": init.Add(args[i + 1]); break;
                }
            }
            Catalog.Init(PgConnectionString);
            foreach (var spec in init)
            {
                // NAME=SCRIPT: a database that the installation provides (the catalog), created from its script when missing
                int eq = spec.IndexOf('=');
                if (!File.Exists(spec.Substring(eq + 1))) { Console.Error.WriteLine("no script " + spec.Substring(eq + 1)); continue; }
                using var s = new Session(0);
                s.CreateIfMissing(spec.Substring(0, eq), File.ReadAllText(spec.Substring(eq + 1)));
            }
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port);
            while (true)
            {
                var client = listener.AcceptTcpClient();
                int spid = Interlocked.Increment(ref _spid);
                new Thread(() => Serve(client, spid)) { IsBackground = true }.Start();
            }
        }

        static void Serve(TcpClient client, int spid)
        {
            using (client)
            using (var ns = client.GetStream())
            {
                client.NoDelay = true;
                var rd = new TdsReader(ns);
                var wr = new TdsWriter(ns);
                Session session = null;
                try
                {
                    while (true)
                    {
                        var (type, data) = rd.ReadMessage();
                        if (data == null) break;
                        switch (type)
                        {
                            case 0x12: PreLogin(wr); break;
                            case 0x10:
                                session = Login(data, wr, spid);
                                if (session == null) return;
                                break;
                            case 0x01: case 0x03: case 0x0E: case 0x07:
                                if (session == null) return;
                                if (rd.ResetConnection) session.Reset();
                                session.Request(type, data, wr);
                                break;
                            // The attention is acknowledged straight away without cancelling
                            // anything, because this loop handles one message at a time and any
                            // earlier request has already finished, whereas SQL Server stops a
                            // request that is still running.
                            case 0x06:
                                wr.Done(0xFD, TdsWriter.DoneAttn, 0, 0); wr.Flush();
                                break;
                            default: return;
                        }
                    }
                }
                catch (IOException) { }
                catch (Exception e) { Console.Error.WriteLine(e); }
                finally { session?.Dispose(); }
            }
        }

        /// <summary>
        /// Pre-login here never agrees to encryption, so a client that insists on an encrypted
        /// connection can't connect to this stub, unlike SQL Server, which can negotiate TLS.
        /// </summary>
        static void PreLogin(TdsWriter wr)
        {
            // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS, terminator
            byte[][] opts = {
                new byte[] { 16, 0, 0x10, 0x00, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[] { 0, 0, 0, 0 }, new byte[] { 0 } };
            int off = opts.Length * 5 + 1;
            for (int i = 0; i < opts.Length; i++)
            {
                wr.Byte((byte)i); wr.Byte((byte)(off >> 8)); wr.Byte((byte)off); wr.Byte(0); wr.Byte((byte)opts[i].Length);
                off += opts[i].Length;
            }
            wr.Byte(0xFF);
            foreach (var o in opts) wr.Bytes(o);
            wr.Flush();
        }

        static Session Login(byte[] d, TdsWriter wr, int spid)
        {
            string Field(int at, bool password = false)
            {
                int o = BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(at)), l = BinaryPrimitives.ReadUInt16LittleEndian(d.AsSpan(at + 2));
                byte[] b = d.AsSpan(o, l * 2).ToArray();
                if (password)
                    for (int i = 0; i < b.Length; i++) { byte x = (byte)(b[i] ^ 0xA5); b[i] = (byte)((x >> 4) | (x << 4)); }
                return Encoding.Unicode.GetString(b);
            }
            int packetSize = BinaryPrimitives.ReadInt32LittleEndian(d.AsSpan(8));
            string user = Field(40), pass = Field(44, true), db = Field(68);
            // Only the single user and password set on the command line are accepted, by SQL
            // authentication alone, so a Windows-authenticated login fails here; SQL Server checks
            // its own list of logins and also supports Windows authentication.
            if (!string.Equals(user, User, StringComparison.OrdinalIgnoreCase) || pass != Password)
            {
                wr.Message(true, 18456, 1, 14, "Login failed for user '" + user + "'.", "", 1);
                wr.Done(0xFD, TdsWriter.DoneError, 0, 0); wr.Flush();
                return null;
            }
            if (db.Length == 0) db = "master";
            Session s;
            try
            {
                s = new Session(spid) { ClientPid = BinaryPrimitives.ReadInt32LittleEndian(d.AsSpan(16)), ClientHost = Field(36), ClientApp = Field(48) };
                if (!s.OpenDatabase(db))
                {
                    wr.Message(true, 4060, 1, 11, "Cannot open database \"" + db + "\" requested by the login. The login failed.", "", 1);
                    wr.Message(true, 18456, 1, 14, "Login failed for user '" + user + "'.", "", 1);
                    wr.Done(0xFD, TdsWriter.DoneError, 0, 0); wr.Flush();
                    s.Dispose();
                    return null;
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                wr.Message(true, 18456, 1, 14, "Login failed for user '" + user + "'. " + e.Message, "", 1);
                wr.Done(0xFD, TdsWriter.DoneError, 0, 0); wr.Flush();
                return null;
            }
            s.LoginDatabase = s.Database;
            wr.EnvChange(1, s.Database, "master");
            wr.EnvChangeBytes(7, Collation, Array.Empty<byte>());
            wr.EnvChange(2, "us_english", "");
            byte[] prog = Encoding.Unicode.GetBytes("Microsoft SQL Server");
            wr.Byte(0xAD); wr.UShort(1 + 4 + 1 + prog.Length + 4);
            wr.Byte(1); wr.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            wr.Byte((byte)(prog.Length / 2)); wr.Bytes(prog);
            wr.Bytes(new byte[] { 16, 0, 0x10, 0x00 });
            if (packetSize >= 512 && packetSize <= 32767)
            {
                wr.EnvChange(4, packetSize.ToString(), "4096");
            }
            wr.Done(0xFD, 0, 0, 0);
            wr.Flush();
            if (packetSize >= 512 && packetSize <= 32767) wr.PacketSize = packetSize;
            return s;
        }
    }
}
