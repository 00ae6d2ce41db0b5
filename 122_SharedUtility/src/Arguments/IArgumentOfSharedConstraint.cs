namespace SharedUtility.Arguments
{
    /// <summary>
    /// The argument a shared constraint method takes; each constraint casts it to its own
    /// argument class and passes when it is another.
    /// </summary>
    public interface IArgumentOfSharedConstraint
    {
    }

    /// <summary>
    /// A range check's argument: the constraint writes the bounds it used back into Min and Max.
    /// </summary>
    public abstract class RangeArgumentOfSharedConstraint : IArgumentOfSharedConstraint
    {
        public int Min { get; set; }

        public int Max { get; set; }
    }
}
