// SQL Server stand-in: what the PostgreSQL side holds besides the databases themselves. Schema _tsql keeps the
// original spelling of names, the stored procedures and functions (as T-SQL), the databases, and the helper types,
// operators, functions and sys.* views that the translated T-SQL uses. Each SQL Server database is one schema.
using Npgsql;

namespace SqlServerStandIn
{
    public static class Catalog
    {
        public static NpgsqlDataSource Source;
        static readonly Dictionary<string, string> _names = new(StringComparer.Ordinal);
        static readonly Dictionary<string, string> _saved = new(StringComparer.Ordinal);

        /// <summary>
        /// In likepat only a single character in brackets is translated. Sets and ranges such as
        /// [a-c] or [^a] are passed on to PostgreSQL LIKE, which matches the brackets literally,
        /// where T-SQL matches one character from the set.
        /// </summary>
        const string Setup = @"
CREATE EXTENSION IF NOT EXISTS citext WITH SCHEMA public;
CREATE SCHEMA IF NOT EXISTS _tsql;
DO $$ BEGIN
  CREATE DOMAIN _tsql.tbit AS smallint CHECK (VALUE IN (0,1));
  CREATE DOMAIN _tsql.tinyint AS smallint CHECK (VALUE BETWEEN 0 AND 255);
EXCEPTION WHEN duplicate_object THEN NULL; END $$;
CREATE TABLE IF NOT EXISTS _tsql.names (lname text PRIMARY KEY, oname text NOT NULL);
CREATE TABLE IF NOT EXISTS _tsql.databases (name public.citext PRIMARY KEY, schema_name text NOT NULL, database_id serial, create_date timestamp DEFAULT localtimestamp);
CREATE TABLE IF NOT EXISTS _tsql.modules (id serial, db text NOT NULL, lname text NOT NULL, type text NOT NULL, definition text NOT NULL,
  create_date timestamp DEFAULT localtimestamp, modify_date timestamp DEFAULT localtimestamp, PRIMARY KEY (db, lname));
INSERT INTO _tsql.databases(name, schema_name) VALUES ('master','master'), ('tempdb','tempdb') ON CONFLICT DO NOTHING;
CREATE SCHEMA IF NOT EXISTS master;
CREATE SCHEMA IF NOT EXISTS tempdb;

CREATE OR REPLACE FUNCTION _tsql.txtadd(text, text) RETURNS text LANGUAGE sql IMMUTABLE STRICT AS 'SELECT $1 || $2';
CREATE OR REPLACE FUNCTION _tsql.tsadd(timestamp, numeric) RETURNS timestamp LANGUAGE sql IMMUTABLE STRICT AS 'SELECT $1 + $2 * interval ''1 day''';
CREATE OR REPLACE FUNCTION _tsql.tssub(timestamp, numeric) RETURNS timestamp LANGUAGE sql IMMUTABLE STRICT AS 'SELECT $1 - $2 * interval ''1 day''';
DO $$ BEGIN
  CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = _tsql.txtadd);
  CREATE OPERATOR + (LEFTARG = timestamp, RIGHTARG = numeric, FUNCTION = _tsql.tsadd);
  CREATE OPERATOR - (LEFTARG = timestamp, RIGHTARG = numeric, FUNCTION = _tsql.tssub);
EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL; END $$;

CREATE OR REPLACE FUNCTION _tsql.trunc_num(numeric) RETURNS numeric LANGUAGE sql IMMUTABLE AS 'SELECT trunc($1)';
CREATE OR REPLACE FUNCTION _tsql.trunc_num(double precision) RETURNS double precision LANGUAGE sql IMMUTABLE AS 'SELECT trunc($1)';
CREATE OR REPLACE FUNCTION _tsql.trunc_num(text) RETURNS numeric LANGUAGE sql IMMUTABLE AS 'SELECT trunc(CAST(btrim($1) AS numeric))';
CREATE OR REPLACE FUNCTION _tsql.trunc_num(timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT $1::date - date ''1900-01-01''';
-- CAST/CONVERT to bit: any non-zero number is 1, the strings TRUE and FALSE are 1 and 0
CREATE OR REPLACE FUNCTION _tsql.tobit(numeric) RETURNS smallint LANGUAGE sql IMMUTABLE AS 'SELECT CAST(sign(abs($1)) AS smallint)';
CREATE OR REPLACE FUNCTION _tsql.tobit(double precision) RETURNS smallint LANGUAGE sql IMMUTABLE AS 'SELECT CAST(sign(abs($1)) AS smallint)';
CREATE OR REPLACE FUNCTION _tsql.tobit(text) RETURNS smallint LANGUAGE sql IMMUTABLE AS
  'SELECT CAST(CASE upper(btrim($1)) WHEN ''TRUE'' THEN 1 WHEN ''FALSE'' THEN 0 ELSE sign(abs(CAST(btrim($1) AS numeric))) END AS smallint)';
CREATE OR REPLACE FUNCTION _tsql.tochar(timestamp, text) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT to_char($1, $2)';
CREATE OR REPLACE FUNCTION _tsql.tochar(text, text) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT $1';
CREATE OR REPLACE FUNCTION _tsql.tochar(numeric, text) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT CAST($1 AS text)';
CREATE OR REPLACE FUNCTION _tsql.todt(timestamp, text) RETURNS timestamp LANGUAGE sql IMMUTABLE AS 'SELECT $1';
CREATE OR REPLACE FUNCTION _tsql.todt(text, text) RETURNS timestamp LANGUAGE sql IMMUTABLE AS 'SELECT to_timestamp(btrim($1), $2)::timestamp';
-- ISNULL(x, ''): the empty string converted to x's type; as a date or datetime it is 1900-01-01
CREATE OR REPLACE FUNCTION _tsql.isnull_blank(anyelement) RETURNS anyelement LANGUAGE plpgsql IMMUTABLE AS $f$
BEGIN IF $1 IS NOT NULL THEN RETURN $1; ELSIF pg_typeof($1) IN ('timestamp'::regtype, 'date'::regtype) THEN RETURN '1900-01-01'; END IF; RETURN ''; END $f$;
CREATE OR REPLACE FUNCTION _tsql.likepat(p text) RETURNS text LANGUAGE plpgsql IMMUTABLE AS $f$
DECLARE r text := ''; i int := 1; c text;
BEGIN
  -- T-SQL LIKE: [x] matches x literally, a backslash is an ordinary character
  IF p IS NULL THEN RETURN NULL; END IF;
  WHILE i <= length(p) LOOP
    c := substr(p, i, 1);
    IF c = '\' THEN r := r || '\\'; i := i + 1;
    ELSIF c = '[' AND substr(p, i + 2, 1) = ']' THEN
      c := substr(p, i + 1, 1);
      r := r || CASE WHEN c IN ('%', '_', '\') THEN '\' || c ELSE c END;
      i := i + 3;
    ELSE r := r || c; i := i + 1;
    END IF;
  END LOOP;
  RETURN r;
END $f$;
CREATE OR REPLACE FUNCTION _tsql.isdate(text) RETURNS integer LANGUAGE plpgsql IMMUTABLE AS $f$
BEGIN PERFORM CAST($1 AS timestamp); RETURN 1; EXCEPTION WHEN others THEN RETURN 0; END $f$;
CREATE OR REPLACE FUNCTION _tsql.patindex(pat text, s text) RETURNS integer LANGUAGE sql IMMUTABLE AS $f$
SELECT coalesce((SELECT min(i) FROM generate_series(1, greatest(length(s), 1)) i WHERE substr(s, i) ILIKE ltrim(pat, '%')), 0) $f$;
CREATE OR REPLACE FUNCTION _tsql.format(v numeric, f text) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT CAST($1 AS text)';
CREATE OR REPLACE FUNCTION _tsql.format(v timestamp, f text) RETURNS text LANGUAGE sql IMMUTABLE AS $f$
SELECT to_char(v, replace(replace(replace(replace(f, 'yyyy', 'YYYY'), 'dd', 'DD'), 'HH', 'HH24'), 'MMM', 'Mon')) $f$;

DO $$ DECLARE t text; BEGIN
  -- a string converts to the other operand's type, as in SQL Server's type precedence (one target per type
  -- family, so that operators stay unambiguous: integers compare through bigint, dates through timestamp)
  FOREACH t IN ARRAY ARRAY['bigint', 'numeric', 'double precision', 'timestamp', 'time', 'uuid'] LOOP
    BEGIN EXECUTE format('CREATE CAST (public.citext AS %s) WITH INOUT AS IMPLICIT', t); EXCEPTION WHEN duplicate_object THEN NULL; END;
  END LOOP;
END $$;
-- ROUND keeps its argument's type, as in SQL Server; a third argument other than 0 truncates
CREATE OR REPLACE FUNCTION _tsql.round(x integer, n integer, f integer DEFAULT 0) RETURNS integer LANGUAGE sql IMMUTABLE AS
  'SELECT (CASE WHEN f = 0 THEN round(x::numeric, n) ELSE trunc(x::numeric, n) END)::integer';
CREATE OR REPLACE FUNCTION _tsql.round(x bigint, n integer, f integer DEFAULT 0) RETURNS bigint LANGUAGE sql IMMUTABLE AS
  'SELECT (CASE WHEN f = 0 THEN round(x::numeric, n) ELSE trunc(x::numeric, n) END)::bigint';
CREATE OR REPLACE FUNCTION _tsql.round(x numeric, n integer, f integer DEFAULT 0) RETURNS numeric LANGUAGE sql IMMUTABLE AS
  'SELECT CASE WHEN f = 0 THEN round(x, n) ELSE trunc(x, n) END';
CREATE OR REPLACE FUNCTION _tsql.round(x double precision, n integer, f integer DEFAULT 0) RETURNS double precision LANGUAGE sql IMMUTABLE AS
  'SELECT (CASE WHEN f = 0 THEN round(x::numeric, n) ELSE trunc(x::numeric, n) END)::double precision';
CREATE OR REPLACE FUNCTION _tsql.sum_i2(integer, smallint) RETURNS integer LANGUAGE sql IMMUTABLE AS
  'SELECT CASE WHEN $2 IS NULL THEN $1 ELSE coalesce($1, 0) + $2 END';
DO $$ BEGIN
  -- SUM keeps the integer width as SQL Server does (int stays int, bigint stays bigint)
  CREATE AGGREGATE _tsql.sum(smallint) (SFUNC = _tsql.sum_i2, STYPE = integer);
  CREATE AGGREGATE _tsql.sum(integer) (SFUNC = int4pl, STYPE = integer);
  CREATE AGGREGATE _tsql.sum(bigint) (SFUNC = int8pl, STYPE = bigint);
  CREATE AGGREGATE _tsql.sum(numeric) (SFUNC = numeric_add, STYPE = numeric);
  CREATE AGGREGATE _tsql.sum(real) (SFUNC = float4pl, STYPE = real);
  CREATE AGGREGATE _tsql.sum(double precision) (SFUNC = float8pl, STYPE = double precision);
EXCEPTION WHEN duplicate_function THEN NULL; END $$;
CREATE OR REPLACE FUNCTION _tsql.oname(text) RETURNS text LANGUAGE sql STABLE AS
  'SELECT coalesce((SELECT oname FROM _tsql.names WHERE lname = $1), $1)';

CREATE OR REPLACE FUNCTION _tsql.datediff(part text, a timestamp, b timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $f$
SELECT CASE lower(part)
  WHEN 'year' THEN extract(year FROM b)::int - extract(year FROM a)::int
  WHEN 'yy' THEN extract(year FROM b)::int - extract(year FROM a)::int
  WHEN 'yyyy' THEN extract(year FROM b)::int - extract(year FROM a)::int
  WHEN 'quarter' THEN (extract(year FROM b)::int * 4 + extract(quarter FROM b)::int) - (extract(year FROM a)::int * 4 + extract(quarter FROM a)::int)
  WHEN 'month' THEN (extract(year FROM b)::int * 12 + extract(month FROM b)::int) - (extract(year FROM a)::int * 12 + extract(month FROM a)::int)
  WHEN 'mm' THEN (extract(year FROM b)::int * 12 + extract(month FROM b)::int) - (extract(year FROM a)::int * 12 + extract(month FROM a)::int)
  WHEN 'm' THEN (extract(year FROM b)::int * 12 + extract(month FROM b)::int) - (extract(year FROM a)::int * 12 + extract(month FROM a)::int)
  WHEN 'week' THEN ((b::date - extract(dow FROM b)::int) - (a::date - extract(dow FROM a)::int)) / 7
  WHEN 'wk' THEN ((b::date - extract(dow FROM b)::int) - (a::date - extract(dow FROM a)::int)) / 7
  WHEN 'hour' THEN (extract(epoch FROM date_trunc('hour', b)) - extract(epoch FROM date_trunc('hour', a)))::bigint / 3600
  WHEN 'hh' THEN (extract(epoch FROM date_trunc('hour', b)) - extract(epoch FROM date_trunc('hour', a)))::bigint / 3600
  WHEN 'minute' THEN (extract(epoch FROM date_trunc('minute', b)) - extract(epoch FROM date_trunc('minute', a)))::bigint / 60
  WHEN 'mi' THEN (extract(epoch FROM date_trunc('minute', b)) - extract(epoch FROM date_trunc('minute', a)))::bigint / 60
  WHEN 'n' THEN (extract(epoch FROM date_trunc('minute', b)) - extract(epoch FROM date_trunc('minute', a)))::bigint / 60
  WHEN 'second' THEN (extract(epoch FROM date_trunc('second', b)) - extract(epoch FROM date_trunc('second', a)))::bigint
  WHEN 'ss' THEN (extract(epoch FROM date_trunc('second', b)) - extract(epoch FROM date_trunc('second', a)))::bigint
  WHEN 's' THEN (extract(epoch FROM date_trunc('second', b)) - extract(epoch FROM date_trunc('second', a)))::bigint
  WHEN 'millisecond' THEN (extract(epoch FROM b - a) * 1000)::bigint
  WHEN 'ms' THEN (extract(epoch FROM b - a) * 1000)::bigint
  ELSE b::date - a::date END $f$;

CREATE OR REPLACE FUNCTION _tsql.dateadd(part text, n numeric, d timestamp) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $f$
SELECT d + CASE lower(part)
  WHEN 'year' THEN trunc(n) * interval '1 year' WHEN 'yy' THEN trunc(n) * interval '1 year' WHEN 'yyyy' THEN trunc(n) * interval '1 year'
  WHEN 'quarter' THEN trunc(n) * interval '3 month' WHEN 'qq' THEN trunc(n) * interval '3 month'
  WHEN 'month' THEN trunc(n) * interval '1 month' WHEN 'mm' THEN trunc(n) * interval '1 month' WHEN 'm' THEN trunc(n) * interval '1 month'
  WHEN 'week' THEN trunc(n) * interval '7 day' WHEN 'wk' THEN trunc(n) * interval '7 day' WHEN 'ww' THEN trunc(n) * interval '7 day'
  WHEN 'hour' THEN trunc(n) * interval '1 hour' WHEN 'hh' THEN trunc(n) * interval '1 hour'
  WHEN 'minute' THEN trunc(n) * interval '1 minute' WHEN 'mi' THEN trunc(n) * interval '1 minute' WHEN 'n' THEN trunc(n) * interval '1 minute'
  WHEN 'second' THEN trunc(n) * interval '1 second' WHEN 'ss' THEN trunc(n) * interval '1 second' WHEN 's' THEN trunc(n) * interval '1 second'
  WHEN 'millisecond' THEN trunc(n) * interval '1 millisecond' WHEN 'ms' THEN trunc(n) * interval '1 millisecond'
  ELSE trunc(n) * interval '1 day' END $f$;

CREATE OR REPLACE FUNCTION _tsql.dateadd(part text, n numeric, d integer) RETURNS timestamp LANGUAGE sql IMMUTABLE AS
  'SELECT _tsql.dateadd(part, n, TIMESTAMP ''1900-01-01'' + d * interval ''1 day'')';
CREATE OR REPLACE FUNCTION _tsql.datepart(part text, d timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $f$
SELECT CASE lower(part)
  WHEN 'year' THEN extract(year FROM d) WHEN 'yy' THEN extract(year FROM d) WHEN 'yyyy' THEN extract(year FROM d)
  WHEN 'quarter' THEN extract(quarter FROM d) WHEN 'qq' THEN extract(quarter FROM d)
  WHEN 'month' THEN extract(month FROM d) WHEN 'mm' THEN extract(month FROM d) WHEN 'm' THEN extract(month FROM d)
  WHEN 'dayofyear' THEN extract(doy FROM d) WHEN 'dy' THEN extract(doy FROM d)
  WHEN 'weekday' THEN extract(dow FROM d) + 1 WHEN 'dw' THEN extract(dow FROM d) + 1
  WHEN 'week' THEN extract(week FROM d) WHEN 'wk' THEN extract(week FROM d)
  WHEN 'hour' THEN extract(hour FROM d) WHEN 'hh' THEN extract(hour FROM d)
  WHEN 'minute' THEN extract(minute FROM d) WHEN 'mi' THEN extract(minute FROM d)
  WHEN 'second' THEN floor(extract(second FROM d)) WHEN 'ss' THEN floor(extract(second FROM d))
  WHEN 'millisecond' THEN floor(extract(milliseconds FROM d))::int % 1000
  ELSE extract(day FROM d) END::int $f$;

CREATE OR REPLACE FUNCTION _tsql.charindex(needle text, hay text, start integer DEFAULT 1) RETURNS integer LANGUAGE sql IMMUTABLE AS $f$
SELECT CASE WHEN needle IS NULL OR hay IS NULL THEN NULL
  WHEN coalesce(start, 1) <= 1 THEN strpos(lower(hay), lower(needle))
  WHEN strpos(lower(substr(hay, start)), lower(needle)) = 0 THEN 0
  ELSE strpos(lower(substr(hay, start)), lower(needle)) + start - 1 END $f$;

CREATE OR REPLACE FUNCTION _tsql.object_id(oname text, otype text DEFAULT NULL) RETURNS integer LANGUAGE plpgsql STABLE AS $f$
DECLARE parts text[]; nm text; sch text; r integer;
BEGIN
  IF oname IS NULL OR oname = '' THEN RETURN NULL; END IF;
  parts := string_to_array(replace(replace(replace(lower(oname), '[', ''), ']', ''), '""', ''), '.');
  nm := parts[array_length(parts, 1)];
  sch := CASE WHEN array_length(parts, 1) >= 3 AND parts[array_length(parts, 1) - 2] <> '' THEN parts[array_length(parts, 1) - 2] ELSE current_schema() END;
  IF left(nm, 1) = '#' THEN
    SELECT c.oid::int INTO r FROM pg_class c WHERE c.relname = nm AND c.relnamespace = pg_my_temp_schema();
    RETURN r;
  END IF;
  SELECT o.object_id INTO r FROM _tsql.all_objects o WHERE o.schema_name = sch AND o.lname = nm AND (otype IS NULL OR otype = '' OR o.type = upper(trim(otype))) LIMIT 1;
  RETURN r;
END $f$;

CREATE OR REPLACE VIEW _tsql.all_objects AS
  SELECT c.oid::int AS object_id, n.nspname::text AS schema_name, c.relname::text AS lname,
    CASE c.relkind WHEN 'v' THEN 'V' ELSE 'U' END AS type, 0 AS parent_object_id, now()::timestamp AS create_date
    FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace WHERE c.relkind IN ('r', 'v', 'p')
  UNION ALL
  SELECT (1000000000 + m.id)::int, m.db, m.lname, m.type, 0, m.create_date FROM _tsql.modules m
  UNION ALL
  SELECT k.oid::int, n.nspname::text, k.conname::text,
    CASE k.contype WHEN 'p' THEN 'PK' WHEN 'u' THEN 'UQ' WHEN 'f' THEN 'F' WHEN 'c' THEN 'C' ELSE 'D' END, k.conrelid::int, now()::timestamp
    FROM pg_constraint k JOIN pg_namespace n ON n.oid = k.connamespace WHERE k.contype IN ('p', 'u', 'f', 'c')
;

CREATE OR REPLACE VIEW _tsql.sys_objects AS
  SELECT object_id, _tsql.oname(lname)::public.citext AS name, 1 AS schema_id, parent_object_id, type::public.citext AS type,
    (CASE type WHEN 'U' THEN 'USER_TABLE' WHEN 'V' THEN 'VIEW' WHEN 'P' THEN 'SQL_STORED_PROCEDURE' WHEN 'FN' THEN 'SQL_SCALAR_FUNCTION'
      WHEN 'TF' THEN 'SQL_TABLE_VALUED_FUNCTION' WHEN 'IF' THEN 'SQL_INLINE_TABLE_VALUED_FUNCTION' WHEN 'TR' THEN 'SQL_TRIGGER'
      WHEN 'PK' THEN 'PRIMARY_KEY_CONSTRAINT' WHEN 'UQ' THEN 'UNIQUE_CONSTRAINT' WHEN 'F' THEN 'FOREIGN_KEY_CONSTRAINT' ELSE 'CHECK_CONSTRAINT' END)::public.citext AS type_desc,
    create_date, create_date AS modify_date, 0::smallint AS is_ms_shipped
  FROM _tsql.all_objects WHERE schema_name = current_schema();
CREATE OR REPLACE VIEW _tsql.sys_tables AS SELECT * FROM _tsql.sys_objects WHERE type = 'U';
CREATE OR REPLACE VIEW _tsql.sys_views AS SELECT * FROM _tsql.sys_objects WHERE type = 'V';
CREATE OR REPLACE VIEW _tsql.sys_procedures AS SELECT * FROM _tsql.sys_objects WHERE type = 'P';
CREATE OR REPLACE VIEW _tsql.sys_columns AS
  SELECT a.attrelid::int AS object_id, _tsql.oname(a.attname::text)::public.citext AS name, a.attnum::int AS column_id,
    CASE WHEN a.attnotnull THEN 0 ELSE 1 END::smallint AS is_nullable,
    CASE WHEN a.attidentity <> '' THEN 1 ELSE 0 END::smallint AS is_identity,
    CASE WHEN a.atttypmod > 4 THEN a.atttypmod - 4 ELSE -1 END::smallint AS max_length,
    t.typname::public.citext AS type_name
  FROM pg_attribute a JOIN pg_class c ON c.oid = a.attrelid JOIN pg_type t ON t.oid = a.atttypid
  WHERE c.relnamespace = current_schema()::regnamespace AND a.attnum > 0 AND NOT a.attisdropped;
CREATE OR REPLACE VIEW _tsql.sys_databases AS
  SELECT d.name, d.database_id, d.create_date, 'SQL_Latin1_General_CP1_CI_AS'::public.citext AS collation_name,
    0::smallint AS state, 'ONLINE'::public.citext AS state_desc, 1::smallint AS owner_sid, 0::smallint AS is_read_only
  FROM _tsql.databases d;
CREATE OR REPLACE VIEW _tsql.sys_sysprocesses AS
  SELECT a.pid AS spid, coalesce((SELECT d.database_id FROM _tsql.databases d WHERE d.schema_name = split_part(a.application_name, '|', 1)), 0) AS dbid,
    split_part(a.application_name, '|', 3)::public.citext AS hostname, 'sa'::public.citext AS loginame,
    split_part(a.application_name, '|', 4)::public.citext AS program_name, a.state::public.citext AS status,
    CASE WHEN split_part(a.application_name, '|', 2) ~ '^[0-9]+$' THEN split_part(a.application_name, '|', 2)::int ELSE 0 END AS hostprocess
  FROM pg_stat_activity a WHERE a.backend_type = 'client backend' AND a.application_name LIKE '%|%';
CREATE OR REPLACE VIEW _tsql.is_tables AS
  SELECT current_schema()::public.citext AS table_catalog, 'dbo'::public.citext AS table_schema, _tsql.oname(lname)::public.citext AS table_name,
    (CASE type WHEN 'V' THEN 'VIEW' ELSE 'BASE TABLE' END)::public.citext AS table_type
  FROM _tsql.all_objects WHERE schema_name = current_schema() AND type IN ('U', 'V');
CREATE OR REPLACE VIEW _tsql.is_columns AS
  SELECT current_schema()::public.citext AS table_catalog, 'dbo'::public.citext AS table_schema, _tsql.oname(c.table_name)::public.citext AS table_name,
    _tsql.oname(c.column_name)::public.citext AS column_name, c.ordinal_position::int AS ordinal_position, c.is_nullable::public.citext AS is_nullable,
    c.data_type::public.citext AS data_type, c.character_maximum_length::int AS character_maximum_length, c.column_default::public.citext AS column_default
  FROM information_schema.columns c WHERE c.table_schema = current_schema();
CREATE OR REPLACE VIEW _tsql.is_routines AS
  SELECT current_schema()::public.citext AS routine_catalog, 'dbo'::public.citext AS routine_schema, _tsql.oname(lname)::public.citext AS routine_name,
    (CASE type WHEN 'P' THEN 'PROCEDURE' ELSE 'FUNCTION' END)::public.citext AS routine_type
  FROM _tsql.modules WHERE db = current_schema() AND type IN ('P', 'FN', 'TF', 'IF');
";

        public static void Init(string cs)
        {
            cs = new NpgsqlConnectionStringBuilder(cs) { IncludeErrorDetail = true, Pooling = false }.ConnectionString;
            Source = new NpgsqlDataSourceBuilder(cs).Build();
            using (var c = Source.OpenConnection())
            {
                using (var lk = new NpgsqlCommand("SELECT pg_advisory_lock(7714)", c)) lk.ExecuteNonQuery();
                using (var cmd = new NpgsqlCommand(Setup, c)) cmd.ExecuteNonQuery();
                using (var cmd = new NpgsqlCommand("SELECT lname, oname FROM _tsql.names", c))
                using (var r = cmd.ExecuteReader())
                    while (r.Read()) _saved[r.GetString(0)] = _names[r.GetString(0)] = r.GetString(1);
            }
            // a new connection sees the types made above
            Source.Dispose();
            Source = new NpgsqlDataSourceBuilder(cs).Build();
        }

        /// <summary>The original spelling of a name kept in lower case on PostgreSQL.</summary>
        public static string OName(string lname)
        {
            lock (_names) return lname != null && _names.TryGetValue(lname, out var o) ? o : lname;
        }
        public static void Remember(string name, NpgsqlConnection c)
        {
            string l = name.ToLowerInvariant();
            lock (_names)
            {
                if (_saved.TryGetValue(l, out var o) && o == name) return;
                _saved[l] = _names[l] = name;
            }
            using var cmd = new NpgsqlCommand("INSERT INTO _tsql.names VALUES ($1, $2) ON CONFLICT (lname) DO UPDATE SET oname = excluded.oname", c);
            cmd.Parameters.AddWithValue(l); cmd.Parameters.AddWithValue(name);
            cmd.ExecuteNonQuery();
        }
        public static void RememberIfNew(string name)
        {
            lock (_names) _names.TryAdd(name.ToLowerInvariant(), name);
        }
    }
}
