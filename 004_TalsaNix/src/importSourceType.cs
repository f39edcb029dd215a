/*
 * Lists the kinds of data source an import can read from.
 */
namespace TalsaNix
{
    internal enum importSourceType
    {
        FileDatabase = 0,
        MSSql = 1,
        Firebird = 2
    }
}
