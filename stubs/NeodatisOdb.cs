// Stand-in for the NeoDatis ODB object database, which no package registry here serves.
// Written from the calls of LifeSaverApp's Diary alone: a store is one file that holds every
// committed object by its fields, private ones included, and the credentials it was made with.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Neodatis.Odb.Core;
using Neodatis.Odb.Core.Query;

namespace Neodatis.Odb.Core
{
    /// <summary>
    /// Identifies one object within an open store.
    /// </summary>
    public class OID
    {
        internal readonly long Number;

        internal OID(long number)
        {
            Number = number;
        }

        public override string ToString()
        {
            return Number.ToString();
        }
    }
}

namespace Neodatis.Odb.Core.Query
{
    /// <summary>
    /// A query selects the stored objects that it matches.
    /// </summary>
    public interface IQuery
    {
        bool Match(object candidate);
    }
}

namespace Neodatis.Odb.Core.Query.Criteria
{
    /// <summary>
    /// A condition on one stored object.
    /// </summary>
    public interface ICriterion
    {
        bool Match(object candidate);
    }

    /// <summary>
    /// Matches the objects of a class for which a criterion holds.
    /// </summary>
    public class CriteriaQuery : IQuery
    {
        private readonly Type mType;
        private readonly ICriterion mCriterion;

        public CriteriaQuery(Type theType, ICriterion theCriterion)
        {
            mType = theType;
            mCriterion = theCriterion;
        }

        public bool Match(object candidate)
        {
            return mType.IsInstanceOfType(candidate) && mCriterion.Match(candidate);
        }
    }

    /// <summary>
    /// Holds when all its parts hold.
    /// </summary>
    public class And : ICriterion
    {
        private readonly List<ICriterion> mParts = new List<ICriterion>();

        public And Add(ICriterion thePart)
        {
            mParts.Add(thePart);
            return this;
        }

        public bool Match(object candidate)
        {
            return mParts.All(part => part.Match(candidate));
        }
    }

    /// <summary>
    /// Compares a named field of the object with a value; a field that the class lacks matches
    /// nothing.
    /// </summary>
    class FieldComparison : ICriterion
    {
        private const BindingFlags cFieldFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private readonly string mFieldName;
        private readonly IComparable mValue;
        private readonly Func<int, bool> mTest;

        public FieldComparison(string fieldName, IComparable value, Func<int, bool> test)
        {
            mFieldName = fieldName;
            mValue = value;
            mTest = test;
        }

        public bool Match(object candidate)
        {
            FieldInfo field = candidate.GetType().GetField(mFieldName, cFieldFlags);
            IComparable fieldValue = (field == null) ? null : field.GetValue(candidate) as IComparable;
            return (fieldValue != null) && mTest(fieldValue.CompareTo(mValue));
        }
    }

    /// <summary>
    /// Builds criteria.
    /// </summary>
    public static class Where
    {
        public static And And()
        {
            return new And();
        }

        public static ICriterion Ge(string fieldName, IComparable value)
        {
            return new FieldComparison(fieldName, value, c => c >= 0);
        }

        public static ICriterion Le(string fieldName, IComparable value)
        {
            return new FieldComparison(fieldName, value, c => c <= 0);
        }

        public static ICriterion Lt(string fieldName, IComparable value)
        {
            return new FieldComparison(fieldName, value, c => c < 0);
        }
    }
}

namespace Neodatis.Odb.Main
{
    /// <summary>
    /// Opens stores.
    /// </summary>
    public static class ODBFactory
    {
        public static ODB Open(string fileName)
        {
            return new ODB(fileName, "");
        }

        public static ODB Open(string fileName, string user, string password)
        {
            using (SHA256 sha = SHA256.Create())
                return new ODB(fileName, Convert.ToBase64String(
                    sha.ComputeHash(Encoding.UTF8.GetBytes(user + "\n" + password))));
        }
    }

    /// <summary>
    /// An open store: the objects it holds, each with its OID.
    /// </summary>
    public class ODB
    {
        private const string cMagic = "Neodatis.Odb stand-in 1";

        private readonly string mFileName;
        private readonly string mCredentials;
        private readonly Dictionary<long, object> mObjects = new Dictionary<long, object>();
        private readonly Dictionary<object, long> mNumbers =
            new Dictionary<object, long>(new ReferenceComparer());
        private long mLastNumber = 0;

        internal ODB(string fileName, string credentials)
        {
            mFileName = fileName;
            mCredentials = credentials;
            if (!File.Exists(fileName))
            {
                Commit();
                return;
            }
            using (BinaryReader reader = new BinaryReader(File.OpenRead(fileName), Encoding.UTF8))
            {
                if ((reader.ReadString() != cMagic) || (reader.ReadString() != credentials))
                    throw new UnauthorizedAccessException("Wrong user or password for " + fileName);
                for (int count = reader.ReadInt32(); count > 0; count--)
                    Add(FieldStore.Read(reader));
            }
        }

        private void Add(object theObject)
        {
            mObjects[++mLastNumber] = theObject;
            mNumbers[theObject] = mLastNumber;
        }

        public void Store(object theObject)
        {
            if (!mNumbers.ContainsKey(theObject))
                Add(theObject);
        }

        public void Delete(object theObject)
        {
            long number;
            if (mNumbers.TryGetValue(theObject, out number))
            {
                mNumbers.Remove(theObject);
                mObjects.Remove(number);
            }
        }

        /// <summary>
        /// Writes every stored object to the file.
        /// </summary>
        public void Commit()
        {
            using (BinaryWriter writer = new BinaryWriter(File.Create(mFileName), Encoding.UTF8))
            {
                writer.Write(cMagic);
                writer.Write(mCredentials);
                writer.Write(mObjects.Count);
                foreach (object theObject in mObjects.Values)
                    FieldStore.Write(writer, theObject);
            }
        }

        /// <summary>
        /// Clears the objects without writing them, so only what a Commit has already written
        /// reaches the file. NeoDatis differs here, because closing its ODB commits the pending
        /// work first.
        /// </summary>
        public void Close()
        {
            mObjects.Clear();
            mNumbers.Clear();
        }

        /// <summary>
        /// The inMemory argument is ignored here, and every result is built as a full list at once.
        /// NeoDatis differs, because passing false there asks for the objects to be loaded lazily.
        /// </summary>
        public Objects GetObjects(Type theType, bool inMemory)
        {
            return new Objects(mObjects.Values.Where(theType.IsInstanceOfType));
        }

        public Objects GetObjects(IQuery theQuery)
        {
            return new Objects(mObjects.Values.Where(theQuery.Match));
        }

        public OID GetObjectId(object theObject)
        {
            return new OID(mNumbers[theObject]);
        }

        public object GetObjectFromId(OID theOID)
        {
            object theObject;
            mObjects.TryGetValue(theOID.Number, out theObject);
            return theObject;
        }

        class ReferenceComparer : IEqualityComparer<object>
        {
            public new bool Equals(object x, object y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(object obj)
            {
                return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
            }
        }
    }

    /// <summary>
    /// The result of a query, read one object at a time.
    /// </summary>
    public class Objects
    {
        private readonly List<object> mList;
        private int mNext = 0;

        internal Objects(IEnumerable<object> theObjects)
        {
            mList = theObjects.ToList();
        }

        public int Count
        {
            get { return mList.Count; }
        }

        public bool HasNext()
        {
            return mNext < mList.Count;
        }

        public object Next()
        {
            return mList[mNext++];
        }
    }

    /// <summary>
    /// Writes and reads one object by its instance fields.
    /// </summary>
    static class FieldStore
    {
        private const BindingFlags cFieldFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static void Write(BinaryWriter writer, object theObject)
        {
            Type theType = theObject.GetType();
            writer.Write(theType.FullName + ", " + theType.Assembly.GetName().Name);
            FieldInfo[] fields = theType.GetFields(cFieldFlags).Where(f => f.GetValue(theObject) != null).ToArray();
            writer.Write(fields.Length);
            foreach (FieldInfo field in fields)
            {
                object value = field.GetValue(theObject);
                writer.Write(field.Name);
                writer.Write((value is DateTime) ? ((DateTime)value).ToBinary().ToString()
                    : TypeDescriptor.GetConverter(field.FieldType).ConvertToInvariantString(value));
            }
        }

        internal static object Read(BinaryReader reader)
        {
            Type theType = Type.GetType(reader.ReadString(), true);
            object theObject = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(theType);
            for (int count = reader.ReadInt32(); count > 0; count--)
            {
                FieldInfo field = theType.GetField(reader.ReadString(), cFieldFlags);
                string text = reader.ReadString();
                field.SetValue(theObject, (field.FieldType == typeof(DateTime)) ? DateTime.FromBinary(long.Parse(text))
                    : TypeDescriptor.GetConverter(field.FieldType).ConvertFromInvariantString(text));
            }
            return theObject;
        }
    }
}
