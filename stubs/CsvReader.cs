// Stand-in for LumenWorks' CSV reader (LumenWorksCsvReader isn't served here): it hands the parsing on to CsvHelper.
// Only the members that MelroVo calls. A column that the file lacks throws.
using System;
using System.Globalization;
using System.IO;
using CsvHelper.Configuration;

namespace LumenWorks.Framework.IO.Csv {
    public class CsvReader : IDisposable {
        readonly CsvHelper.CsvReader reader;

        public CsvReader(TextReader textReader, bool hasHeaders) {
            reader = new CsvHelper.CsvReader(textReader, new CsvConfiguration(CultureInfo.InvariantCulture) {
                MissingFieldFound = args => throw new ArgumentException("'" + string.Join("', '", args.HeaderNames) + "' field not found in record " + args.Context.Parser.Row + ".")
            });
            if (hasHeaders && reader.Read()) {
                reader.ReadHeader();
            }
        }

        public bool ReadNextRecord() { return reader.Read(); }

        public string this[string field] { get { return reader.GetField(field); } }

        public void Dispose() { reader.Dispose(); }
    }
}
