/*
 * A key holding either a 64-bit class id or a 32-bit superclass id, with a flag saying which.
 * Equals and GetHashCode read only the field the flag picks, so two keys of different kinds never
 * compare equal.
 */
using System;

namespace SceneExplorer
{
    /// @brief Infomation to support node object type determination.
    /// @internalref SceneExplorer::ObjectClassIdInfo
    public class ObjectClassIdInfo
    {
        private ObjectClassIdInfo()
        {
            mClassID = 0x0;
            mSuperClassID = 0x0;
            mbUsingSuperClassID = false;
        }

        public ObjectClassIdInfo(uint id)
        {
            mClassID = 0x0;
            mSuperClassID = id;
            mbUsingSuperClassID = true;
        }

        unsafe public ObjectClassIdInfo(Class_ID* id)
        {
            mSuperClassID = 0x0;
            mbUsingSuperClassID = false;
            mClassID = id->PartA;
            // The shift runs on the ulong field, so PartA lands in the high 32 bits; PartA 0x1 and
            // PartB 0x2 give 0x0000000100000002.
            mClassID = (mClassID << 32);
            mClassID = mClassID | id->PartB;
        }

        public override bool Equals(Object _obj)
        {
            ObjectClassIdInfo info = _obj as ObjectClassIdInfo;

            if (null == info)
            {
                return false;
            }

            if (IsSuperClassID && info.IsSuperClassID)
            {
                return SuperClassID.Equals(info.SuperClassID);
            }
            else if ((!IsSuperClassID) && (!info.IsSuperClassID))
            {
                return ClassID.Equals(info.ClassID);
            }
            // One superclass-id key and one class-id key are unequal even when their numbers
            // match.
            return false;
        }

        public override int GetHashCode()
        {
            int _hash;
            // Hashing the same field that Equals compares gives equal keys equal hashes, as the
            // dictionary needs.
            if (IsSuperClassID)
            {
                _hash = SuperClassID.GetHashCode();
            }
            else
            {
                _hash = ClassID.GetHashCode();
            }
            return _hash;
        }

        private ulong mClassID;

        private uint mSuperClassID;

        private bool mbUsingSuperClassID;

        public ulong ClassID
        {
            get
            {
                return mClassID;
            }
        }

        public uint SuperClassID
        {
            get
            {
                return mSuperClassID;
            }
        }

        public bool IsSuperClassID
        {
            get
            {
                return mbUsingSuperClassID;
            }
        }
    }
}
