// Stand-in for the EM2S platform: reading delimited text files from a local folder, and the SQL database check.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using FendaVia.Em2s.Data.Text;
using FendaVia.Em2s.Execution;

namespace FendaVia.Em2s.Data.Text
{
    /// <summary>How a delimited text file is written.</summary>
    public sealed class TextDataReaderSettingsConfiguration
    {
        public string Delimiter { get; set; } = ";";

        public bool HasHeaderLine { get; set; }

        public string DateTimeFormat { get; set; } = "yyyy-MM-dd HH:mm:ss";

        public string CultureName { get; set; } = string.Empty;

        public CultureInfo Culture => CultureInfo.GetCultureInfo(CultureName ?? string.Empty);
    }

    /// <summary>Where a field stands in a line of a text file.</summary>
    public abstract class TextFileFieldPositionBase
    {
        public abstract int GetPosition(IDataRecord record);
    }

    /// <summary>A field at a zero-based column index.</summary>
    public sealed class TextFileFieldIndexPosition : TextFileFieldPositionBase
    {
        public TextFileFieldIndexPosition()
        {
        }

        public TextFileFieldIndexPosition(int index) => Index = index;

        public int Index { get; set; }

        public override int GetPosition(IDataRecord record) => Index;

        public override string ToString() => Index.ToString(CultureInfo.InvariantCulture);
    }

    public interface ITextFileLineParser<out T>
    {
        T Parse(IDataRecord record, IAcquisitionContextBase context);
    }

    /// <summary>Splits each line of a text file and hands it to the line parser; the lines it refuses (null) are skipped.</summary>
    public sealed class TextFileReader<T>
    {
        private readonly ITextFileLineParser<T> parser;

        public TextFileReader(ITextFileLineParser<T> parser, TextDataReaderSettingsConfiguration settings)
        {
            this.parser = parser.IsNotNull(nameof(parser));
            Settings = settings.IsNotNull(nameof(settings));
        }

        public TextDataReaderSettingsConfiguration Settings { get; }

        public IReadOnlyList<T> Read(TextReader reader, IAcquisitionContextBase context)
        {
            var results = new List<T>();
            string[] names = null;
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                if (line.Length == 0) continue;
                var fields = line.Split(Settings.Delimiter);
                if (Settings.HasHeaderLine && names == null)
                {
                    names = fields;
                    continue;
                }

                var item = parser.Parse(new TextDataRecord(fields, names, Settings), context);
                if (item != null) results.Add(item);
            }

            return results;
        }
    }

    /// <summary>One line of a delimited text file; an empty field reads as DBNull.</summary>
    public sealed class TextDataRecord : IDataRecord
    {
        private readonly string[] fields;
        private readonly string[] names;

        public TextDataRecord(string[] fields, string[] names, TextDataReaderSettingsConfiguration settings)
        {
            this.fields = fields;
            this.names = names;
            Settings = settings;
        }

        public TextDataReaderSettingsConfiguration Settings { get; }

        public int FieldCount => fields.Length;

        public object this[int i] => GetValue(i);

        public object this[string name] => GetValue(GetOrdinal(name));

        public string GetName(int i) => names != null && i < names.Length ? names[i] : i.ToString(CultureInfo.InvariantCulture);

        public int GetOrdinal(string name) => names == null ? int.Parse(name, CultureInfo.InvariantCulture) : Array.IndexOf(names, name);

        public bool IsDBNull(int i) => fields[i].Trim().Length == 0;

        public object GetValue(int i) => IsDBNull(i) ? DBNull.Value : fields[i];

        public int GetValues(object[] values)
        {
            var count = Math.Min(values.Length, fields.Length);
            for (var i = 0; i < count; i++) values[i] = GetValue(i);
            return count;
        }

        public string GetString(int i) => fields[i].Trim();

        public string GetDataTypeName(int i) => typeof(string).Name;

        public Type GetFieldType(int i) => typeof(string);

        public bool GetBoolean(int i) => bool.Parse(GetString(i));

        public byte GetByte(int i) => byte.Parse(GetString(i), Settings.Culture);

        public char GetChar(int i) => GetString(i)[0];

        public short GetInt16(int i) => short.Parse(GetString(i), Settings.Culture);

        public int GetInt32(int i) => int.Parse(GetString(i), Settings.Culture);

        public long GetInt64(int i) => long.Parse(GetString(i), Settings.Culture);

        public float GetFloat(int i) => float.Parse(GetString(i), Settings.Culture);

        public double GetDouble(int i) => double.Parse(GetString(i), Settings.Culture);

        public decimal GetDecimal(int i) => decimal.Parse(GetString(i), Settings.Culture);

        public Guid GetGuid(int i) => Guid.Parse(GetString(i));

        public DateTime GetDateTime(int i) => DateTime.ParseExact(GetString(i), Settings.DateTimeFormat, Settings.Culture);

        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length) => throw new NotSupportedException("A text field holds no bytes.");

        public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
        {
            var text = GetString(i);
            var count = (int)Math.Max(0, Math.Min(length, text.Length - fieldoffset));
            if (buffer != null) text.CopyTo((int)fieldoffset, buffer, bufferoffset, count);
            return buffer == null ? text.Length : count;
        }

        public IDataReader GetData(int i) => throw new NotSupportedException("A text field holds no nested data.");
    }
}

namespace FendaVia.Em2s.Data
{
    public static class DataRecordExtensions
    {
        /// <summary>Reads a date and time with the record's date-time format; null for an empty field.</summary>
        /// <exception cref="FormatException">The field is not written in that format.</exception>
        public static DateTime? GetDateTimeNull(this IDataRecord record, int i) =>
            record.IsDBNull(i) ? null : record.GetDateTime(i);
    }
}

namespace FendaVia.Em2s.Data.Sql
{
    public static class SqlDatabase
    {
        /// <summary>Opens the database through the provider; throws when it cannot.</summary>
        public static void CheckRequiredDatabaseVersion(DbProviderFactory provider, string connectionString, object component, string databaseName)
        {
            using var connection = provider.CreateConnection();
            connection.ConnectionString = connectionString;
            try
            {
                connection.Open();
            }
            catch (Exception exception)
            {
                throw new InvalidOperationException($"The {databaseName} database required by {component} cannot be opened.", exception);
            }
        }
    }
}

namespace FendaVia.Em2s.IO
{
    /// <summary>A local folder.</summary>
    public sealed class FileProvider
    {
        public FileProvider()
        {
        }

        public FileProvider(string path) => Path = path;

        public string Path { get; set; }
    }

    public interface IFileAcquisitionProvider
    {
        FileProvider FileProvider { get; }

        string BackupPath { get; }
    }

    public sealed class FileAcquisitionOptions
    {
        public string Pattern { get; set; }
    }

    /// <summary>Reads every file of the provider's folder that matches the pattern, then moves it to the backup path.</summary>
    public sealed class FileAcquisition<T>
    {
        private readonly IFileAcquisitionProvider provider;
        private readonly TextFileReader<T> reader;

        public FileAcquisition(IFileAcquisitionProvider provider, TextFileReader<T> reader)
        {
            this.provider = provider.IsNotNull(nameof(provider));
            this.reader = reader.IsNotNull(nameof(reader));
        }

        public IReadOnlyList<T> GetData(FileAcquisitionOptions options, IAcquisitionContextBase context)
        {
            var folder = provider.FileProvider.Path;
            var backup = Path.Combine(folder, provider.BackupPath);
            var results = new List<T>();
            foreach (var file in Directory.GetFiles(folder, options.Pattern).OrderBy(file => file, StringComparer.Ordinal))
            {
                context.CancellationToken.ThrowIfCancellationRequested();
                using (var text = new StreamReader(file))
                {
                    results.AddRange(reader.Read(text, context));
                }

                Directory.CreateDirectory(backup);
                File.Move(file, Path.Combine(backup, Path.GetFileName(file)), true);
            }

            return results;
        }
    }
}
