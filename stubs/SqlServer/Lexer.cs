// T-SQL tokens and the split of a batch into statements.
using System.Text;

namespace SqlServer;

enum Tk { Word, Quoted, Str, Num, Param, Op, Raw }

sealed class Token
{
    public Tk Kind;
    public string Text;      // Word/Num/Param/Op: as written; Quoted: the name; Str: the value; Raw: emitted as is
    public bool Unicode;     // N'...'
    public Token(Tk k, string t) { Kind = k; Text = t; }
    public bool Is(string word) => (Kind == Tk.Word) && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
    public bool IsOp(string op) => Kind == Tk.Op && Text == op;
    /// <summary>Name of a Word or Quoted token (identifier).</summary>
    public bool IsName => Kind == Tk.Word || Kind == Tk.Quoted;
    public string Upper => Text.ToUpperInvariant();
    public override string ToString() => Emit();

    public string Emit() => Kind switch
    {
        Tk.Quoted => "\"" + Text.Replace("\"", "\"\"") + "\"",
        Tk.Str => "'" + Text.Replace("'", "''") + "'",
        _ => Text
    };
}

static class Lexer
{
    public static List<Token> Lex(string sql)
    {
        var list = new List<Token>();
        int i = 0, n = sql.Length;
        while (i < n)
        {
            char c = sql[i];
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '-' && i + 1 < n && sql[i + 1] == '-') { while (i < n && sql[i] != '\n') i++; continue; }
            if (c == '/' && i + 1 < n && sql[i + 1] == '*')
            {
                int e = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                i = e < 0 ? n : e + 2; continue;
            }
            if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\''))
            {
                bool uni = c != '\'';
                if (uni) i++;
                var sb = new StringBuilder();
                i++;
                while (i < n)
                {
                    if (sql[i] == '\'')
                    {
                        if (i + 1 < n && sql[i + 1] == '\'') { sb.Append('\''); i += 2; continue; }
                        i++; break;
                    }
                    sb.Append(sql[i++]);
                }
                list.Add(new Token(Tk.Str, sb.ToString()) { Unicode = uni });
                continue;
            }
            if (c == '[')
            {
                var sb = new StringBuilder(); i++;
                while (i < n)
                {
                    if (sql[i] == ']') { if (i + 1 < n && sql[i + 1] == ']') { sb.Append(']'); i += 2; continue; } i++; break; }
                    sb.Append(sql[i++]);
                }
                list.Add(new Token(Tk.Quoted, sb.ToString()));
                continue;
            }
            if (c == '"')
            {
                var sb = new StringBuilder(); i++;
                while (i < n)
                {
                    if (sql[i] == '"') { if (i + 1 < n && sql[i + 1] == '"') { sb.Append('"'); i += 2; continue; } i++; break; }
                    sb.Append(sql[i++]);
                }
                list.Add(new Token(Tk.Quoted, sb.ToString()));
                continue;
            }
            if (c == '@')
            {
                int s = i; i++;
                while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '@' || sql[i] == '#' || sql[i] == '$')) i++;
                list.Add(new Token(Tk.Param, sql.Substring(s, i - s)));
                continue;
            }
            if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
            {
                int s = i;
                while (i < n && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                if (i < n && (sql[i] == 'e' || sql[i] == 'E') && i + 1 < n && (char.IsDigit(sql[i + 1]) || sql[i + 1] == '-' || sql[i + 1] == '+'))
                {
                    i += 2;
                    while (i < n && char.IsDigit(sql[i])) i++;
                }
                list.Add(new Token(Tk.Num, sql.Substring(s, i - s)));
                continue;
            }
            if (char.IsLetter(c) || c == '_' || c == '#')
            {
                int s = i;
                while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '#' || sql[i] == '$')) i++;
                list.Add(new Token(Tk.Word, sql.Substring(s, i - s)));
                continue;
            }
            string two = i + 1 < n ? sql.Substring(i, 2) : "";
            if (two is "<=" or ">=" or "<>" or "!=" or "||" or "!<" or "!>")
            {
                list.Add(new Token(Tk.Op, two)); i += 2; continue;
            }
            list.Add(new Token(Tk.Op, c.ToString())); i++;
        }
        return list;
    }

    static readonly HashSet<string> StatementStarts = new(StringComparer.OrdinalIgnoreCase)
    { "SELECT", "INSERT", "UPDATE", "DELETE", "SET", "USE", "CREATE", "DROP", "ALTER", "BACKUP", "RESTORE", "DBCC", "MERGE", "TRUNCATE", "BEGIN", "COMMIT", "ROLLBACK", "WITH" };

    /// <summary>Splits a batch into statements: at ';', and where a new statement begins without one
    /// (SET after SET or after a query, as in "SET FMTONLY ON;select ... SET FMTONLY OFF", also when the
    /// query begins with WITH; the SET of a WITH ... UPDATE stays in its statement).</summary>
    public static List<List<Token>> Split(List<Token> tokens)
    {
        var result = new List<List<Token>>();
        var cur = new List<Token>();
        int depth = 0;
        void Flush() { if (cur.Count > 0) result.Add(cur); cur = new List<Token>(); }
        for (int i = 0; i < tokens.Count; i++)
        {
            var t = tokens[i];
            if (t.IsOp("(")) depth++;
            else if (t.IsOp(")")) depth--;
            if (depth == 0 && t.IsOp(";")) { Flush(); continue; }
            // SQL Server finds where statements end from its grammar; here a break comes only at
            // ';' or at one of these words where StartsNew agrees, so two SELECTs with no ';'
            // between them stay one statement.
            if (depth == 0 && cur.Count > 0 && t.Kind == Tk.Word && StatementStarts.Contains(t.Text) && StartsNew(cur, t, tokens, i))
                Flush();
            cur.Add(t);
        }
        Flush();
        return result;
    }

    static bool StartsNew(List<Token> cur, Token t, List<Token> all, int i)
    {
        var first = cur[0];
        string f = first.Kind == Tk.Word ? first.Upper : "";
        string w = t.Upper;
        if (f == "SET")
            return cur.Count >= 2 && w != "WITH";
        if (f == "USE")
            return cur.Count >= 2;
        if (f == "SELECT" && w == "SET")
            return true;
        if (f == "WITH" && w == "SET")
            return !cur.Exists(x => x.Is("UPDATE"));
        if ((f == "SELECT" || f == "INSERT" || f == "UPDATE" || f == "DELETE") && w is "USE" or "BACKUP" or "RESTORE" or "DBCC" or "DROP" or "CREATE" or "ALTER")
            return true;
        if ((f == "BEGIN" || f == "COMMIT" || f == "ROLLBACK") && w is not ("TRAN" or "TRANSACTION" or "WORK"))
            return true;
        return false;
    }
}
