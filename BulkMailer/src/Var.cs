/*
 * Enumerates four text encodings and three gender values, each numbered from zero.
 */
namespace BulkMailer;

public enum Codierungen
{
    codASCII = 0,
    codQuotedPrintable = 1,
    codBase64 = 2,
    codUUEncode = 3
}

public enum Genders
{
    unknown = 0,
    female = 1,
    male = 2
}
