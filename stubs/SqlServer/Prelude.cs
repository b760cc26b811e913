// Stand-in for SQL Server: the PostgreSQL functions, operators and views that the rewritten T-SQL calls,
// created in each database on first use.
namespace SqlServerStandIn
{
    /// <summary>
    /// Several of these functions return fixed values or reduce what SQL Server does. user_name,
    /// suser_sname and host_name give constant names instead of the session's user, login and
    /// client host. scope_identity reads lastval, the session's last sequence value from any table
    /// or trigger, not just the current scope. datepart weekday is dow + 1, so Sunday is 1 and
    /// Saturday is 7 whatever SET DATEFIRST says. object_id ignores its second, object-type
    /// argument. eomonth takes no month-offset argument.
    /// </summary>
    static class Prelude
    {
        public const string Marker = "tsql_prelude_v6";

        /// <summary>
        /// str pads with lpad, which cuts a number that is too wide, where SQL Server returns
        /// asterisks: str(123456, 3) gives '123' here and '***' there. quotename has no
        /// 128-character limit, while SQL Server returns NULL past it. isnumeric needs at least one
        /// digit, so '$' alone gives 0, where SQL Server gives 1. stuff with a start past the end
        /// appends here; SQL Server returns NULL. dateadd and datediff count any datepart text they
        /// do not list as day, where SQL Server rejects an unknown datepart. The + operators on
        /// text always concatenate, so a text value '1' plus 1 gives '11', where SQL Server
        /// converts to int and gives 2.
        /// </summary>
        public const string Sql = @"
CREATE TABLE IF NOT EXISTS tsql_procs (name text PRIMARY KEY, source text NOT NULL);
CREATE TABLE IF NOT EXISTS tsql_names (name text PRIMARY KEY, spelled text NOT NULL);
CREATE OR REPLACE FUNCTION getdate() RETURNS timestamp(3) LANGUAGE sql STABLE AS $$ SELECT statement_timestamp()::timestamp(3) $$;
CREATE OR REPLACE FUNCTION sysdatetime() RETURNS timestamp LANGUAGE sql STABLE AS $$ SELECT statement_timestamp()::timestamp $$;
CREATE OR REPLACE FUNCTION getutcdate() RETURNS timestamp(3) LANGUAGE sql STABLE AS $$ SELECT (statement_timestamp() AT TIME ZONE 'UTC')::timestamp(3) $$;
CREATE OR REPLACE FUNCTION year(timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS $$ SELECT extract(year FROM $1)::int $$;
CREATE OR REPLACE FUNCTION month(timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS $$ SELECT extract(month FROM $1)::int $$;
CREATE OR REPLACE FUNCTION day(timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS $$ SELECT extract(day FROM $1)::int $$;
CREATE OR REPLACE FUNCTION len(text) RETURNS int LANGUAGE sql IMMUTABLE AS $$ SELECT length(rtrim($1)) $$;
CREATE OR REPLACE FUNCTION newid() RETURNS uuid LANGUAGE sql VOLATILE AS $$ SELECT gen_random_uuid() $$;
CREATE OR REPLACE FUNCTION rand() RETURNS float8 LANGUAGE sql VOLATILE AS $$ SELECT random() $$;
CREATE OR REPLACE FUNCTION square(float8) RETURNS float8 LANGUAGE sql IMMUTABLE AS $$ SELECT $1 * $1 $$;
CREATE OR REPLACE FUNCTION charindex(text, text) RETURNS int LANGUAGE sql IMMUTABLE AS $$ SELECT strpos($2, $1) $$;
CREATE OR REPLACE FUNCTION charindex(text, text, int) RETURNS int LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE WHEN strpos(substr($2, greatest($3, 1)), $1) = 0 THEN 0 ELSE strpos(substr($2, greatest($3, 1)), $1) + greatest($3, 1) - 1 END $$;
CREATE OR REPLACE FUNCTION space(int) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT repeat(' ', $1) $$;
CREATE OR REPLACE FUNCTION replicate(text, int) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT repeat($1, $2) $$;
CREATE OR REPLACE FUNCTION stuff(text, int, int, text) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT overlay($1 placing $4 from $2 for $3) $$;
CREATE OR REPLACE FUNCTION quotename(text) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT '[' || replace($1, ']', ']]') || ']' $$;
CREATE OR REPLACE FUNCTION str(float8, int DEFAULT 10, int DEFAULT 0) RETURNS text LANGUAGE sql IMMUTABLE AS $$
    SELECT lpad(round($1::numeric, $3)::text, $2) $$;
CREATE OR REPLACE FUNCTION isnumeric(text) RETURNS int LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE WHEN $1 ~ '^\s*[-+]?(\d+\.?\d*|\.\d+)([eE][-+]?\d+)?\s*$' THEN 1 ELSE 0 END $$;
CREATE OR REPLACE FUNCTION isdate(text) RETURNS int LANGUAGE plpgsql IMMUTABLE AS $$
    BEGIN PERFORM $1::timestamp; RETURN 1; EXCEPTION WHEN others THEN RETURN 0; END $$;
CREATE OR REPLACE FUNCTION round(float8, int) RETURNS float8 LANGUAGE sql IMMUTABLE AS $$ SELECT round($1::numeric, $2)::float8 $$;
CREATE OR REPLACE FUNCTION round(numeric, int, int) RETURNS numeric LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE WHEN $3 <> 0 THEN trunc($1, $2) ELSE round($1, $2) END $$;
CREATE OR REPLACE FUNCTION eomonth(timestamp) RETURNS date LANGUAGE sql IMMUTABLE AS $$
    SELECT (date_trunc('month', $1) + interval '1 month' - interval '1 day')::date $$;
CREATE OR REPLACE FUNCTION db_name() RETURNS text LANGUAGE sql STABLE AS $$ SELECT current_database()::text $$;
CREATE OR REPLACE FUNCTION user_name() RETURNS text LANGUAGE sql STABLE AS $$ SELECT 'dbo'::text $$;
CREATE OR REPLACE FUNCTION suser_sname() RETURNS text LANGUAGE sql STABLE AS $$ SELECT 'sa'::text $$;
CREATE OR REPLACE FUNCTION host_name() RETURNS text LANGUAGE sql STABLE AS $$ SELECT 'localhost'::text $$;
CREATE OR REPLACE FUNCTION app_name() RETURNS text LANGUAGE sql STABLE AS $$ SELECT coalesce(current_setting('application_name', true), '') $$;

CREATE OR REPLACE FUNCTION tsql_identity() RETURNS numeric(38,0) LANGUAGE plpgsql VOLATILE AS $$
    BEGIN RETURN lastval(); EXCEPTION WHEN others THEN RETURN NULL; END $$;
CREATE OR REPLACE FUNCTION scope_identity() RETURNS numeric(38,0) LANGUAGE sql VOLATILE AS $$ SELECT tsql_identity() $$;
CREATE OR REPLACE FUNCTION ident_current(text) RETURNS numeric(38,0) LANGUAGE plpgsql VOLATILE AS $$
    DECLARE r numeric; s text;
    BEGIN
        SELECT pg_get_serial_sequence(c.oid::regclass::text, a.attname) INTO s FROM pg_class c JOIN pg_attribute a ON a.attrelid = c.oid
            WHERE c.oid = to_regclass(tsql_name($1)) AND a.attidentity <> '' LIMIT 1;
        IF s IS NULL THEN RETURN NULL; END IF;
        EXECUTE 'SELECT last_value FROM ' || s INTO r;
        RETURN r;
    END $$;

CREATE OR REPLACE FUNCTION tsql_name(text) RETURNS text LANGUAGE sql IMMUTABLE AS $$
    SELECT lower(regexp_replace(regexp_replace(regexp_replace($1, '[\[\]""]', '', 'g'), '^.*\.', ''), '^tempdb', '')) $$;
CREATE OR REPLACE FUNCTION object_id(text, text DEFAULT NULL) RETURNS int LANGUAGE sql STABLE AS $$
    SELECT coalesce(
        (SELECT c.oid::int FROM pg_class c WHERE c.oid = to_regclass(quote_ident(tsql_name($1)))),
        (SELECT hashtext(p.name) & 2147483647 FROM tsql_procs p WHERE p.name = tsql_name($1))) $$;
CREATE OR REPLACE FUNCTION objectproperty(int, text) RETURNS int LANGUAGE sql STABLE AS $$
    SELECT CASE lower($2)
        WHEN 'isusertable' THEN (SELECT 1 FROM pg_class WHERE oid::int = $1 AND relkind IN ('r', 'p'))
        WHEN 'isview' THEN (SELECT 1 FROM pg_class WHERE oid::int = $1 AND relkind = 'v')
        WHEN 'isprocedure' THEN (SELECT 1 FROM tsql_procs WHERE hashtext(name) & 2147483647 = $1)
        ELSE NULL END $$;

CREATE OR REPLACE FUNCTION dateadd(text, float8, timestamp) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$
    SELECT $3 + CASE $1
        WHEN 'year' THEN trunc($2) * interval '1 year' WHEN 'quarter' THEN trunc($2) * interval '3 month'
        WHEN 'month' THEN trunc($2) * interval '1 month' WHEN 'week' THEN trunc($2) * interval '7 day'
        WHEN 'hour' THEN trunc($2) * interval '1 hour' WHEN 'minute' THEN trunc($2) * interval '1 minute'
        WHEN 'second' THEN trunc($2) * interval '1 second' WHEN 'millisecond' THEN trunc($2) * interval '1 millisecond'
        ELSE trunc($2) * interval '1 day' END $$;
CREATE OR REPLACE FUNCTION datediff(text, timestamp, timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE $1
        WHEN 'year' THEN extract(year FROM $3)::int - extract(year FROM $2)::int
        WHEN 'quarter' THEN (extract(year FROM $3)::int * 4 + extract(quarter FROM $3)::int) - (extract(year FROM $2)::int * 4 + extract(quarter FROM $2)::int)
        WHEN 'month' THEN (extract(year FROM $3)::int * 12 + extract(month FROM $3)::int) - (extract(year FROM $2)::int * 12 + extract(month FROM $2)::int)
        WHEN 'week' THEN ((($3::date - extract(dow FROM $3)::int) - ($2::date - extract(dow FROM $2)::int)) / 7)
        WHEN 'hour' THEN (extract(epoch FROM date_trunc('hour', $3) - date_trunc('hour', $2)) / 3600)::int
        WHEN 'minute' THEN (extract(epoch FROM date_trunc('minute', $3) - date_trunc('minute', $2)) / 60)::int
        WHEN 'second' THEN extract(epoch FROM date_trunc('second', $3) - date_trunc('second', $2))::int
        WHEN 'millisecond' THEN (extract(epoch FROM $3 - $2) * 1000)::int
        ELSE $3::date - $2::date END $$;
CREATE OR REPLACE FUNCTION datepart(text, timestamp) RETURNS int LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE $1
        WHEN 'year' THEN extract(year FROM $2) WHEN 'quarter' THEN extract(quarter FROM $2)
        WHEN 'month' THEN extract(month FROM $2) WHEN 'dayofyear' THEN extract(doy FROM $2)
        WHEN 'week' THEN (extract(doy FROM $2)::int + extract(dow FROM date_trunc('year', $2))::int - 1) / 7 + 1
        WHEN 'weekday' THEN extract(dow FROM $2) + 1 WHEN 'hour' THEN extract(hour FROM $2)
        WHEN 'minute' THEN extract(minute FROM $2) WHEN 'second' THEN floor(extract(second FROM $2))
        WHEN 'millisecond' THEN floor(extract(milliseconds FROM $2))::int % 1000
        ELSE extract(day FROM $2) END::int $$;
CREATE OR REPLACE FUNCTION datename(text, timestamp) RETURNS text LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE $1 WHEN 'month' THEN to_char($2, 'FMMonth') WHEN 'weekday' THEN to_char($2, 'FMDay') ELSE datepart($1, $2)::text END $$;

CREATE OR REPLACE FUNCTION tsql_fmt(timestamp, int) RETURNS text LANGUAGE sql IMMUTABLE AS $$
    SELECT to_char($1, CASE $2
        WHEN 1 THEN 'MM/DD/YY' WHEN 101 THEN 'MM/DD/YYYY' WHEN 2 THEN 'YY.MM.DD' WHEN 102 THEN 'YYYY.MM.DD'
        WHEN 3 THEN 'DD/MM/YY' WHEN 103 THEN 'DD/MM/YYYY' WHEN 4 THEN 'DD.MM.YY' WHEN 104 THEN 'DD.MM.YYYY'
        WHEN 5 THEN 'DD-MM-YY' WHEN 105 THEN 'DD-MM-YYYY' WHEN 6 THEN 'DD Mon YY' WHEN 106 THEN 'DD Mon YYYY'
        WHEN 7 THEN 'Mon DD, YY' WHEN 107 THEN 'Mon DD, YYYY' WHEN 8 THEN 'HH24:MI:SS' WHEN 108 THEN 'HH24:MI:SS'
        WHEN 10 THEN 'MM-DD-YY' WHEN 110 THEN 'MM-DD-YYYY' WHEN 11 THEN 'YY/MM/DD' WHEN 111 THEN 'YYYY/MM/DD'
        WHEN 12 THEN 'YYMMDD' WHEN 112 THEN 'YYYYMMDD' WHEN 20 THEN 'YYYY-MM-DD HH24:MI:SS' WHEN 120 THEN 'YYYY-MM-DD HH24:MI:SS'
        WHEN 21 THEN 'YYYY-MM-DD HH24:MI:SS.MS' WHEN 121 THEN 'YYYY-MM-DD HH24:MI:SS.MS' WHEN 23 THEN 'YYYY-MM-DD'
        WHEN 126 THEN 'YYYY-MM-DD""T""HH24:MI:SS.MS' WHEN 127 THEN 'YYYY-MM-DD""T""HH24:MI:SS.MS'
        ELSE 'Mon DD YYYY HH12:MIAM' END) $$;
CREATE OR REPLACE FUNCTION tsql_fmt(numeric, int) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT $1::text $$;
CREATE OR REPLACE FUNCTION tsql_fmt(float8, int) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT $1::text $$;
CREATE OR REPLACE FUNCTION tsql_fmt(text, int) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT $1 $$;
CREATE OR REPLACE FUNCTION tsql_todate(text, int) RETURNS timestamp LANGUAGE sql STABLE AS $$
    SELECT CASE $2
        WHEN 101 THEN to_timestamp($1, 'MM/DD/YYYY')::timestamp WHEN 103 THEN to_timestamp($1, 'DD/MM/YYYY HH24:MI:SS')::timestamp
        WHEN 104 THEN to_timestamp($1, 'DD.MM.YYYY')::timestamp WHEN 105 THEN to_timestamp($1, 'DD-MM-YYYY')::timestamp
        WHEN 112 THEN to_timestamp($1, 'YYYYMMDD')::timestamp WHEN 111 THEN to_timestamp($1, 'YYYY/MM/DD')::timestamp
        ELSE $1::timestamp END $$;
CREATE OR REPLACE FUNCTION tsql_todate(timestamp, int) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$ SELECT $1 $$;

CREATE OR REPLACE FUNCTION tsql_cat(text, text) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT $1 || $2 $$;
CREATE OR REPLACE FUNCTION tsql_cat(text, anynonarray) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT $1 || $2::text $$;
CREATE OR REPLACE FUNCTION tsql_cat(anynonarray, text) RETURNS text LANGUAGE sql IMMUTABLE AS $$ SELECT $1::text || $2 $$;
DO $$ BEGIN CREATE OPERATOR + (leftarg = text, rightarg = text, function = tsql_cat); EXCEPTION WHEN duplicate_function THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR + (leftarg = text, rightarg = anynonarray, function = tsql_cat); EXCEPTION WHEN duplicate_function THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR + (leftarg = anynonarray, rightarg = text, function = tsql_cat); EXCEPTION WHEN duplicate_function THEN NULL; END $$;
CREATE OR REPLACE FUNCTION tsql_add_days(timestamp, float8) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$ SELECT $1 + $2 * interval '1 day' $$;
CREATE OR REPLACE FUNCTION tsql_sub_days(timestamp, float8) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$ SELECT $1 - $2 * interval '1 day' $$;
DO $$ BEGIN CREATE OPERATOR + (leftarg = timestamp, rightarg = float8, function = tsql_add_days); EXCEPTION WHEN duplicate_function THEN NULL; END $$;
DO $$ BEGIN CREATE OPERATOR - (leftarg = timestamp, rightarg = float8, function = tsql_sub_days); EXCEPTION WHEN duplicate_function THEN NULL; END $$;
DO $$ BEGIN CREATE AGGREGATE public.sum(int4) (sfunc = int4pl, stype = int4); EXCEPTION WHEN duplicate_function THEN NULL; END $$;

CREATE SCHEMA IF NOT EXISTS sys;
CREATE OR REPLACE VIEW sys.objects AS
    SELECT c.oid::int AS object_id, c.relname::text AS name, CASE c.relkind WHEN 'v' THEN 'V' ELSE 'U' END::text AS type,
        CASE c.relkind WHEN 'v' THEN 'VIEW' ELSE 'USER_TABLE' END::text AS type_desc, 1 AS schema_id
    FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace WHERE n.nspname = 'public' AND c.relkind IN ('r', 'v', 'p')
    UNION ALL SELECT hashtext(name) & 2147483647, name, 'P', 'SQL_STORED_PROCEDURE', 1 FROM tsql_procs;
CREATE OR REPLACE VIEW sys.tables AS SELECT * FROM sys.objects WHERE type = 'U';
CREATE OR REPLACE VIEW sys.views AS SELECT * FROM sys.objects WHERE type = 'V';
CREATE OR REPLACE VIEW sys.procedures AS SELECT * FROM sys.objects WHERE type = 'P';
CREATE OR REPLACE VIEW sys.columns AS
    SELECT a.attrelid::int AS object_id, a.attname::text AS name, a.attnum::int AS column_id
    FROM pg_attribute a JOIN pg_class c ON c.oid = a.attrelid JOIN pg_namespace n ON n.oid = c.relnamespace
    WHERE n.nspname = 'public' AND a.attnum > 0 AND NOT a.attisdropped;
CREATE OR REPLACE VIEW public.sysobjects AS SELECT object_id AS id, name, type AS xtype, type FROM sys.objects;
CREATE OR REPLACE VIEW public.syscolumns AS SELECT object_id AS id, name, column_id AS colid FROM sys.columns;
CREATE OR REPLACE FUNCTION tsql_resync(text) RETURNS void LANGUAGE plpgsql AS $$
    DECLARE r record; m bigint;
    BEGIN
        FOR r IN SELECT c.oid::regclass::text AS t, a.attname AS col, pg_get_serial_sequence(c.oid::regclass::text, a.attname) AS s
            FROM pg_class c JOIN pg_attribute a ON a.attrelid = c.oid
            WHERE a.attidentity <> '' AND ($1 IS NULL OR c.oid = to_regclass(quote_ident(tsql_name($1))))
        LOOP
            EXECUTE format('SELECT max(%I) FROM %s', r.col, r.t) INTO m;
            IF m IS NOT NULL THEN PERFORM setval(r.s, m); END IF;
        END LOOP;
    END $$;
CREATE OR REPLACE FUNCTION tsql_spelled(text) RETURNS text LANGUAGE sql STABLE AS $$
    SELECT coalesce((SELECT spelled FROM tsql_names WHERE name = $1), $1) $$;
CREATE OR REPLACE FUNCTION tsql_typename(text) RETURNS text LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE $1 WHEN 'character varying' THEN 'nvarchar' WHEN 'text' THEN 'nvarchar' WHEN 'character' THEN 'nchar'
        WHEN 'integer' THEN 'int' WHEN 'smallint' THEN 'bit' WHEN 'numeric' THEN 'decimal' WHEN 'double precision' THEN 'float'
        WHEN 'timestamp without time zone' THEN 'datetime' WHEN 'timestamp with time zone' THEN 'datetimeoffset'
        WHEN 'uuid' THEN 'uniqueidentifier' WHEN 'bytea' THEN 'varbinary' ELSE $1 END $$;
CREATE SCHEMA IF NOT EXISTS tsql_info;
CREATE OR REPLACE VIEW tsql_info.tables AS
    SELECT current_database()::text AS table_catalog, 'dbo'::text AS table_schema, tsql_spelled(table_name::text) AS table_name,
        CASE table_type WHEN 'VIEW' THEN 'VIEW' ELSE 'BASE TABLE' END::text AS table_type
    FROM information_schema.tables WHERE table_schema = 'public' AND table_name NOT LIKE 'tsql\_%';
CREATE OR REPLACE VIEW tsql_info.views AS
    SELECT current_database()::text AS table_catalog, 'dbo'::text AS table_schema, tsql_spelled(table_name::text) AS table_name, view_definition::text
    FROM information_schema.views WHERE table_schema = 'public';
CREATE OR REPLACE VIEW tsql_info.columns AS
    SELECT current_database()::text AS table_catalog, 'dbo'::text AS table_schema, tsql_spelled(table_name::text) AS table_name,
        tsql_spelled(column_name::text) AS column_name, ordinal_position::int, column_default::text, is_nullable::text,
        tsql_typename(data_type::text) AS data_type,
        CASE WHEN data_type = 'text' THEN -1 ELSE character_maximum_length::int END AS character_maximum_length,
        numeric_precision::int, numeric_scale::int
    FROM information_schema.columns WHERE table_schema = 'public' AND table_name NOT LIKE 'tsql\_%';
CREATE OR REPLACE VIEW tsql_info.table_constraints AS
    SELECT current_database()::text AS constraint_catalog, 'dbo'::text AS constraint_schema, constraint_name::text,
        'dbo'::text AS table_schema, tsql_spelled(table_name::text) AS table_name, constraint_type::text
    FROM information_schema.table_constraints WHERE table_schema = 'public';
CREATE OR REPLACE VIEW tsql_info.key_column_usage AS
    SELECT current_database()::text AS constraint_catalog, 'dbo'::text AS constraint_schema, constraint_name::text,
        'dbo'::text AS table_schema, tsql_spelled(table_name::text) AS table_name, tsql_spelled(column_name::text) AS column_name,
        ordinal_position::int
    FROM information_schema.key_column_usage WHERE table_schema = 'public';
CREATE OR REPLACE VIEW tsql_info.routines AS
    SELECT 'dbo'::text AS specific_schema, name AS specific_name, 'dbo'::text AS routine_schema, name AS routine_name,
        'PROCEDURE'::text AS routine_type FROM tsql_procs;
CREATE OR REPLACE FUNCTION tsql_prelude_v6() RETURNS int LANGUAGE sql AS $$ SELECT 1 $$;
";
    }
}
