namespace BL.Compile.Interface
{
    using Pritatro.Common.Communication;
    using Pritatro.CommonCPS.Server.CommonDBConstants;

    /// <summary>
    /// Max value is 65535 
    /// Min value is 0
    /// I.e. 
    /// Zone index field value can be 4 bytes, low 2 bytes is it's instance id, and the high 2-bytes is type Id
    /// So by using this structure we can get these two part respective!
    /// SIZE: 4 BYTES!
    /// </summary>
    public struct IshItemName : IIshItemName
    {
        /// <summary>
        /// RM's code 8 as min?
        /// </summary>
        public const int MinTypeValue = 1;

        /// <summary>
        /// RM's code 8 as max?
        /// </summary>
        public const int MaxTypeValue = 0xFFFD;

        public const int MinIdValue = 0;

        public const int MaxIdValue = 0xFFFF;
       
        public int Type { get; }

        public int Id { get; }

        /// <summary>
        /// just for test
        /// </summary>
        public IshItemName(uint name)
        {
            // High 16 bits are Type and low 16 bits are Id: 0x00030005 gives Type 3, Id 5.
            Type = (int)(name >> 16) & MaxIdValue;
            Id = (int)name & MaxIdValue;
        }

        public IshItemName(int name)
        {
            // The int shift is arithmetic, but masking keeps Type within 0..0xFFFF even for a
            // negative name.
            Type = name >> 16 & MaxIdValue;
            Id = name & MaxIdValue;
        }

        public IshItemName(int type, int id)
        {
            // The range checks run only when both parts are non-zero.
            if (type != 0 && id != 0)
            {
                if (type > MaxTypeValue)
                {
                    throw new System.ArgumentOutOfRangeException("type");
                }

                if (id > MaxIdValue)
                {
                    throw new System.ArgumentOutOfRangeException("id");
                }
            }

            this.Type = type;
            this.Id = id;
        }
        
        /// <summary>
        /// The default struct, with Type 0 and Id 0, for which IsNull is true.
        /// </summary>
        private static IshItemName nullName;

        public static IshItemName Null
        {
            get { return nullName; }
        }
        
        public int Tag
        {
            // Type 3 with Id 5 gives 0x00030005. A Type of 0x8000 or more lands in the sign bit
            // and gives a negative Tag.
            get
            { return Type << 16 | (Id & MaxIdValue); }
        }

        public bool IsNull => (Type == 0 && Id == 0);

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return obj is IshItemName && Equals((IshItemName)obj);
        }

        public bool Equals(IshItemName obj)
        {
            return (obj.Type == Type) && (obj.Id == this.Id);
        }

        /// <summary>
        /// equal operator 
        /// </summary>
        public static bool operator ==(IshItemName a, IshItemName b)
        {
            return a.Equals(b);
        }

        public static bool operator !=(IshItemName a, IshItemName b)
        {
            return !(a == b);
        }

        public static implicit operator int(IshItemName name)
        {
            return name.Tag;
        }

        public static int CreateTag(int type, int id)
        {
            return type << 16 | (id & MaxIdValue);    
        }

        public override string ToString()
        {
            var ret = base.ToString();
            ret = ret + "(" + Type.ToString() + ", " + Id.ToString() + ")";
            return ret;
        }
    }
}
