// Stand-in for SQL Server: the T-SQL tokenizer and the writer of PostgreSQL text from tokens.
using System;
using System.Collections.Generic;
using System.Text;

namespace SqlServerStandIn
{
    enum TK { Word, Quoted, Str, Num, Bin, Var, Op, LP, RP, Comma, Semi, Dot, Raw }

    sealed class Tok
    {
        public TK K;
        public string T;

        public Tok(TK k, string t)
        {
            K = k;
            T = t;
        }

        public bool Is(string word) => K == TK.Word && string.Equals(T, word, StringComparison.OrdinalIgnoreCase);
        public bool IsName => K == TK.Word || K == TK.Quoted;
        public string Lower => T.ToLowerInvariant();
        public override string ToString() => T;
    }

    static class Lexer
    {
        static bool WordStart(char c) => char.IsLetter(c) || c == '_' || c == '#';
        static bool WordPart(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$' || c == '@';

        public static List<Tok> Lex(string s)
        {
            var r = new List<Tok>();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c))
                {
                    i++;
                }
                else if (c == '-' && i + 1 < s.Length && s[i + 1] == '-')
                {
                    while (i < s.Length && s[i] != '\n') i++;
                }
                else if (c == '/' && i + 1 < s.Length && s[i + 1] == '*')
                {
                    int depth = 0;
                    do
                    {
                        if (s[i] == '/' && i + 1 < s.Length && s[i + 1] == '*') { depth++; i += 2; }
                        else if (s[i] == '*' && i + 1 < s.Length && s[i + 1] == '/') { depth--; i += 2; }
                        else i++;
                    }
                    while (depth > 0 && i < s.Length);
                }
                else if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < s.Length && s[i + 1] == '\''))
                {
                    // The N prefix is dropped, so N'abc' and 'abc' give the same Str token, while
                    // SQL Server types the first as nvarchar and the second as varchar.
                    if (c != '\'') i++;
                    r.Add(new Tok(TK.Str, Delimited(s, ref i, '\'')));
                }
                else if (c == '[')
                {
                    r.Add(new Tok(TK.Quoted, Delimited(s, ref i, ']')));
                }
                else if (c == '"')
                {
                    // Text in double quotes always becomes a quoted name here, while SQL Server
                    // reads it as a string literal when QUOTED_IDENTIFIER is OFF.
                    r.Add(new Tok(TK.Quoted, Delimited(s, ref i, '"')));
                }
                else if (c == '0' && i + 1 < s.Length && (s[i + 1] == 'x' || s[i + 1] == 'X'))
                {
                    int st = i += 2;
                    while (i < s.Length && Uri.IsHexDigit(s[i])) i++;
                    r.Add(new Tok(TK.Bin, s.Substring(st, i - st)));
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < s.Length && char.IsDigit(s[i + 1])))
                {
                    int st = i;
                    while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    if (i < s.Length && (s[i] == 'e' || s[i] == 'E') && i + 1 < s.Length && (char.IsDigit(s[i + 1]) || s[i + 1] == '-' || s[i + 1] == '+'))
                    {
                        i += 2;
                        while (i < s.Length && char.IsDigit(s[i])) i++;
                    }
                    r.Add(new Tok(TK.Num, s.Substring(st, i - st)));
                }
                else if (c == '@')
                {
                    int st = i++;
                    while (i < s.Length && (WordPart(s[i]) || s[i] == '@')) i++;
                    r.Add(new Tok(TK.Var, s.Substring(st, i - st)));
                }
                else if (WordStart(c))
                {
                    int st = i;
                    while (i < s.Length && WordPart(s[i])) i++;
                    r.Add(new Tok(TK.Word, s.Substring(st, i - st)));
                }
                else if (c == '(') { r.Add(new Tok(TK.LP, "(")); i++; }
                else if (c == ')') { r.Add(new Tok(TK.RP, ")")); i++; }
                else if (c == ',') { r.Add(new Tok(TK.Comma, ",")); i++; }
                else if (c == ';') { r.Add(new Tok(TK.Semi, ";")); i++; }
                else if (c == '.') { r.Add(new Tok(TK.Dot, ".")); i++; }
                else
                {
                    string two = i + 1 < s.Length ? s.Substring(i, 2) : "";
                    if (two == "<>" || two == "!=" || two == "<=" || two == ">=" || two == "!<" || two == "!>" || two == "||" || two == "::"
                        || (two.Length == 2 && two[1] == '=' && "+-*/%&|^".IndexOf(two[0]) >= 0))
                    {
                        r.Add(new Tok(TK.Op, two));
                        i += 2;
                    }
                    else
                    {
                        r.Add(new Tok(TK.Op, c.ToString()));
                        i++;
                    }
                }
            }
            return r;
        }

        static string Delimited(string s, ref int i, char close)
        {
            var sb = new StringBuilder();
            i++;
            while (i < s.Length)
            {
                if (s[i] == close)
                {
                    if (i + 1 < s.Length && s[i + 1] == close)
                    {
                        sb.Append(close);
                        i += 2;
                        continue;
                    }
                    i++;
                    return sb.ToString();
                }
                sb.Append(s[i++]);
            }
            throw new SqlError(105, "Unclosed quotation mark after the character string '" + sb + "'.");
        }

        // Writes tokens as PostgreSQL text.
        public static string Emit(IList<Tok> toks)
        {
            var sb = new StringBuilder();
            Tok prev = null;
            foreach (var t in toks)
            {
                bool tight = prev == null || prev.K == TK.Dot || prev.K == TK.LP || t.K == TK.Dot || t.K == TK.RP || t.K == TK.Comma
                    || (t.K == TK.LP && prev.K == TK.Word);
                if (!tight) sb.Append(' ');
                switch (t.K)
                {
                    case TK.Str: sb.Append('\'').Append(t.T.Replace("'", "''")).Append('\''); break;
                    case TK.Quoted: sb.Append('"').Append(t.T.ToLowerInvariant().Replace("\"", "\"\"")).Append('"'); break;
                    case TK.Bin: sb.Append("'\\x").Append(t.T).Append("'::bytea"); break;
                    default: sb.Append(t.T); break;
                }
                prev = t;
            }
            return sb.ToString();
        }
    }

    // An error that goes back to the client as a SQL error.
    sealed class SqlError : Exception
    {
        public readonly int Number;

        public SqlError(int number, string message) : base(message)
        {
            Number = number;
        }
    }
}
