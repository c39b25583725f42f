/*
 * Folds a list of music block attributes into an int bitmask. Hash sets bit 1 << GetHashCode() for
 * each attribute and wraps the result, and IsCompatibleWith passes when two masks share no bit.
 * The mask is recomputed on every read of Hash, and the stored field only keeps the last value.
 */
using System;
using LostEmpire.LoadSave;
using LostEmpire.LoadSave.SerializationHelpers;

namespace LostEmpire.Sound
{
    [Serializable]
    public class MusicBlockAttributeSet
    {
        public SerializableList<MusicBlockAttribute> MusicBlockAttributes;

        int hash;
        public MusicBlockAttributeHash Hash
        {
            get
            {
                hash = 0;
                foreach (MusicBlockAttribute m in this.MusicBlockAttributes)
                {
                    // C# uses only the low five bits of the shift count, so hash codes 3 and 35
                    // set the same bit. For example, codes 0 and 2 give mask 5.
                    hash |= 1 << m.GetHashCode();
                }
                return new MusicBlockAttributeHash(hash);
            }
        }

        public MusicBlockAttributeSet()
        {
            hash = 0;
            this.MusicBlockAttributes = new SerializableList<MusicBlockAttribute>();
        }

        public MusicBlockAttributeSet(MusicBlockAttributeSet copyThis)
        {
            hash = 0;
            this.MusicBlockAttributes = new SerializableList<MusicBlockAttribute>(copyThis.MusicBlockAttributes);
        }
    }

    public class MusicBlockAttributeHash
    {
        public int Hash;

        public MusicBlockAttributeHash(int hash)
        {
            this.Hash = hash;
        }

        public bool IsCompatibleWith(MusicBlockAttributeHash legalAttributes)
        {
            // Any shared bit makes the result false; a mask of 0, from an empty set, is compatible
            // with anything.
            return (this.Hash & legalAttributes.Hash) == 0;
        } 
    }
}
