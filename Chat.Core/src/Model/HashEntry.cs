/*
 * A stored pairing of a database id with a hash string, both indexed for lookup. Equality compares
 * only DbId and Hash, so two rows with different autoincrement Ids but the same pair count as
 * equal.
 */
using System;
using Chat.Core.Helpers;
using Cirrious.MvvmCross.Community.Plugins.Sqlite;

namespace Chat.Core.Model
{
    public class HashEntry : IEquatable<HashEntry>
    {
        [AutoIncrementAttribute, PrimaryKeyAttribute]
        public int Id { get; set; }
        [IndexedAttribute]
        public int DbId { get; set; }
        [IndexedAttribute]
        public string Hash { get; set; }

        public HashEntry(){}
        public HashEntry(int id, string hash)
        {
            Hash = hash;
            DbId = id;
        }

        public bool Equals(HashEntry other)
        {
            return DbId == other.DbId && Hash == other.Hash;
        }

        public override string ToString()
        {
            return StringHelper.FormatEx("he {0}. {1}:'{2}'",Id, DbId, Hash);
        }

    }
}
