/*
 * Parses delimited text one record at a time. ReadFields tokenizes one record character by
 * character. EnsureInitialized lazily reads the first record to fix the expected field count and
 * either builds the header index from it or keeps it in _pending. ReadNextRecord returns _pending
 * first, then normalizes every later record to that field count. FieldCount, GetFieldHeaders,
 * ReadNextRecord and the name indexer all call EnsureInitialized, so the first record is read on
 * first use rather than in the constructor. The indexers read _record, the record that
 * ReadNextRecord produced most recently.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Renrafen.Tool.ComModule.Commom
{
    /// <summary>
    /// 记录的字段数少于表头时的处理方式
    /// </summary>
    public enum MissingFieldAction
    {
        /// <summary>
        /// 抛出异常
        /// </summary>
        ParseError = 0,
        /// <summary>
        /// 缺少的字段为空字符串
        /// </summary>
        ReplaceByEmpty = 1,
        /// <summary>
        /// 缺少的字段为null
        /// </summary>
        ReplaceByNull = 2
    }

    /// <summary>
    /// CSV读取器：逐条读取记录，字段可用双引号包起(内含分隔符、换行，""表示一个双引号)，跳过空行
    /// </summary>
    public class CsvReader : IDisposable
    {
        /// <summary>
        /// Set to null by Dispose, after which ReadFields reports end of text instead of throwing.
        /// </summary>
        private TextReader _reader;
        private readonly bool _hasHeaders;
        private readonly char _delimiter;
        private string[] _headers;
        /// <summary>
        /// Maps header text to its column; when a header repeats, the first column with that text
        /// is kept.
        /// </summary>
        private Dictionary<string, int> _headerIndex;
        private List<string> _record;
        private bool _initialized;
        private int _fieldCount;

        /// <summary>
        /// 构造CSV读取器
        /// </summary>
        /// <param name="reader">文本</param>
        /// <param name="hasHeaders">第一条记录是否为表头</param>
        /// <param name="delimiter">字段分隔符</param>
        public CsvReader(TextReader reader, bool hasHeaders, char delimiter)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            _reader = reader;
            _hasHeaders = hasHeaders;
            _delimiter = delimiter;
            // Short records throw FormatException by default unless the caller chooses a
            // replacement action.
            MissingFieldAction = MissingFieldAction.ParseError;
        }

        /// <summary>
        /// 字段数少于表头时的处理方式，默认抛出异常
        /// </summary>
        public MissingFieldAction MissingFieldAction { get; set; }

        /// <summary>
        /// 每条记录的字段数(有表头时为表头的字段数，否则为第一条记录的字段数)
        /// </summary>
        public int FieldCount
        {
            get
            {
                EnsureInitialized();
                return _fieldCount;
            }
        }

        /// <summary>
        /// 表头；没有表头时为空数组
        /// </summary>
        public string[] GetFieldHeaders()
        {
            EnsureInitialized();
            return _headers == null ? new string[0] : (string[])_headers.Clone();
        }

        /// <summary>
        /// 读取下一条记录，没有记录时返回false
        /// </summary>
        public bool ReadNextRecord()
        {
            EnsureInitialized();
            // Without headers, the first record was read during initialization. It is returned
            // here without Normalize, which is safe because it defines _fieldCount.
            if (_pending != null)
            {
                _record = _pending;
                _pending = null;
                return true;
            }
            List<string> fields = ReadFields();
            if (fields == null)
            {
                _record = null;
                return false;
            }
            // Every later record is padded or rejected against the field count of the first
            // record.
            _record = Normalize(fields);
            return true;
        }

        /// <summary>
        /// 当前记录的第index个字段
        /// </summary>
        public string this[int index]
        {
            get
            {
                if (_record == null)
                {
                    throw new InvalidOperationException("没有当前记录");
                }
                // An index outside the field count throws from the list; with ReplaceByNull the
                // value may be null.
                return _record[index];
            }
        }

        /// <summary>
        /// 当前记录中表头为name的字段
        /// </summary>
        public string this[string name]
        {
            get
            {
                EnsureInitialized();
                int index;
                // Without headers _headerIndex stays null, so every lookup by name throws
                // ArgumentException.
                if (_headerIndex == null || !_headerIndex.TryGetValue(name, out index))
                {
                    throw new ArgumentException("没有表头为" + name + "的字段");
                }
                return this[index];
            }
        }

        public void Dispose()
        {
            if (_reader != null)
            {
                _reader.Dispose();
                _reader = null;
            }
        }

        /// <summary>
        /// 没有表头时先读出的第一条记录
        /// </summary>
        private List<string> _pending;

        private void EnsureInitialized()
        {
            if (_initialized)
            {
                return;
            }
            // The flag is set before reading, so empty input is not read again; it leaves
            // _fieldCount at 0 with no headers.
            _initialized = true;
            List<string> first = ReadFields();
            if (first == null)
            {
                _fieldCount = 0;
                return;
            }
            _fieldCount = first.Count;
            if (_hasHeaders)
            {
                _headers = first.ToArray();
                _headerIndex = new Dictionary<string, int>();
                for (int i = 0; i < _headers.Length; i++)
                {
                    if (!_headerIndex.ContainsKey(_headers[i]))
                    {
                        _headerIndex[_headers[i]] = i;
                    }
                }
            }
            else
            {
                _pending = first;
            }
        }

        private List<string> Normalize(List<string> fields)
        {
            if (fields.Count > _fieldCount)
            {
                // Extra fields always throw, whatever MissingFieldAction says; e.g. with three
                // headers, "a,b,c,d" fails.
                throw new FormatException("记录的字段数(" + fields.Count + ")多于" + _fieldCount + "个");
            }
            // Example: with three fields expected, the record "a" becomes ["a","",""] under
            // ReplaceByEmpty, while ParseError throws at the first missing field.
            while (fields.Count < _fieldCount)
            {
                switch (MissingFieldAction)
                {
                    case MissingFieldAction.ReplaceByEmpty:
                        fields.Add(string.Empty);
                        break;
                    case MissingFieldAction.ReplaceByNull:
                        fields.Add(null);
                        break;
                    default:
                        throw new FormatException("记录的字段数(" + fields.Count + ")少于" + _fieldCount + "个");
                }
            }
            return fields;
        }

        /// <summary>
        /// 读出一条记录的字段；文本结束时返回null
        /// </summary>
        private List<string> ReadFields()
        {
            if (_reader == null)
            {
                return null;
            }
            // Leading CR and LF characters are consumed, so blank lines never produce a record. A
            // line holding only spaces is not blank and yields one empty field.
            while (true)
            {
                int c = _reader.Peek();
                if (c == -1)
                {
                    return null;
                }
                if (c == '\r' || c == '\n')
                {
                    //跳过空行
                    _reader.Read();
                    continue;
                }
                break;
            }
            List<string> fields = new List<string>();
            StringBuilder field = new StringBuilder();
            // quoted means a quote is currently open. wasQuoted means the current field began with
            // a quote, so its spacing is kept and EndField does not trim it.
            bool quoted = false;
            bool wasQuoted = false;
            while (true)
            {
                int c = _reader.Read();
                if (c == -1)
                {
                    // End of text also ends the last record when there is no trailing newline; a
                    // trailing delimiter, as in "a,b,", adds a final empty field.
                    fields.Add(EndField(field, wasQuoted));
                    return fields;
                }
                char ch = (char)c;
                if (quoted)
                {
                    if (ch == '"')
                    {
                        // Inside quotes, "" is an escaped quote and a single quote closes the
                        // section, e.g. "a""b" gives a"b.
                        if (_reader.Peek() == '"')
                        {
                            _reader.Read();
                            field.Append('"');
                        }
                        else
                        {
                            quoted = false;
                        }
                    }
                    else
                    {
                        field.Append(ch);
                    }
                }
                else if (ch == '"' && field.ToString().Trim().Length == 0 && !wasQuoted)
                {
                    // A quote opens a quoted field only if everything before it is whitespace, so
                    // leading spaces are dropped. A quote in the middle of unquoted text is kept
                    // literally.
                    field.Length = 0;
                    quoted = true;
                    wasQuoted = true;
                }
                else if (ch == _delimiter)
                {
                    fields.Add(EndField(field, wasQuoted));
                    field.Length = 0;
                    wasQuoted = false;
                }
                else if (ch == '\r' || ch == '\n')
                {
                    // CRLF counts as one terminator, and CR or LF alone also ends the record. Line
                    // breaks inside quotes were handled above and stay in the field.
                    if (ch == '\r' && _reader.Peek() == '\n')
                    {
                        _reader.Read();
                    }
                    fields.Add(EndField(field, wasQuoted));
                    return fields;
                }
                else if (wasQuoted)
                {
                    //引号结束后到分隔符之间的空白忽略
                    if (!char.IsWhiteSpace(ch))
                    {
                        // Non-space text after the closing quote is appended directly, e.g. "ab" c
                        // becomes abc.
                        field.Append(ch);
                    }
                }
                else
                {
                    field.Append(ch);
                }
            }
        }

        private static string EndField(StringBuilder field, bool wasQuoted)
        {
            // Unquoted fields are trimmed and quoted ones kept whole, e.g. ␣a␣ becomes a but " a "
            // keeps its spaces.
            return wasQuoted ? field.ToString() : field.ToString().Trim();
        }
    }
}
