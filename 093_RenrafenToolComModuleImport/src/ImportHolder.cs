/*
 * Static, shared name-to-number dictionary; it is null until assigned.
 */
using System.Collections.Generic;

internal class ImportHolder
{
    internal static Dictionary<string, int> Entries;
}
