namespace Minimod.PatternMatching
{
    using System;

    ///<summary>
    ///  Exception that is throw when no match is found.
    ///</summary>
    public class MatchNotFoundException : Exception
    {
        ///<summary>
        ///  Initializes the MatchNotFoundException.
        ///</summary>
        ///<param name="message">Message of the exception</param>
        public MatchNotFoundException(string message)
            : base(message)
        {
        }
    }

    ///<summary>
    ///  Context holding opened pattern match.
    ///</summary>
    ///<typeparam name="T">Type of the value.</typeparam>
    public class PatternMatchContext<T>
    {
        /// <summary>
        /// Holds the value being matched. It stays default(T) when the parameterless constructor is
        /// used.
        /// </summary>
        private readonly T _value;

        /// <summary>
        /// Leaves _value at default(T), so every branch opened from this context receives
        /// default(T).
        /// </summary>
        internal PatternMatchContext()
        {
        }

        internal PatternMatchContext(T value)
        {
            _value = value;
        }

        ///<summary>
        ///  Represents a conditon and result of a pattern match branch.
        ///  Evaluates and executes the result if the condition is true.
        ///  Return <see cref="PatternMatchContext{T}" />, <see cref="PatternMatch{T,TResult}" /> or
        /// <see cref="TResult" />.
        ///</summary>
        ///<param name="condition">Condition for pattern.</param>
        ///<param name="result">Returns result through the value.</param>
        ///<typeparam name="TResult">Type of result.</typeparam>
        ///<returns>
        ///  Returns a <see cref="PatternMatch{T,TResult}" /> object which is able to receive
        ///  more matches (condition or else).
        ///</returns>
        public PatternMatch<T, TResult> With<TResult>(Func<T, bool> condition, Func<T, TResult> result)
        {
            // The context stores no branches. Each With call starts a new PatternMatch seeded with
            // the same value, so calling With twice on one context gives two separate matches.
            var pm = new PatternMatch<T, TResult>(_value);
            return pm.With(condition, result);
        }

        ///<summary>
        ///  Represents a conditon and result of a pattern match branch.
        ///  Evaluates and executes the result if the condition is true.
        ///</summary>
        ///<param name="condition">Condition for pattern.</param>
        ///<param name="result">Returns result through the value.</param>
        ///<typeparam name="TResult">Type of result.</typeparam>
        ///<returns>
        ///  Returns a <see cref="PatternMatch{T,TResult}" /> object which is able to receive
        ///  more matches (condition or else).
        ///</returns>
        public PatternMatch<T, TResult> With<TResult>(Func<bool> condition, Func<T, TResult> result)
        {
            // This overload's condition does not look at the value, but the result delegate still
            // receives it.
            var pm = new PatternMatch<T, TResult>(_value);
            return pm.With(condition, result);
        }
    }

    /// <summary>
    /// Entry point for matching: value.Match().With(...) chains start here.
    /// </summary>
    public static class PatternMatchExtensions
    {
        ///<summary>
        ///  Opens a <see cref="PatternMatchContext{T}" /> used for pattern matching.
        ///</summary>
        ///<param name="value">Value to match.</param>
        ///<typeparam name="T">Type of the value.</typeparam>
        ///<returns></returns>
        public static PatternMatchContext<T> Match<T>(this T value)
        {
            // The value is captured now. For reference types, later changes to the object's fields
            // are still seen through the captured reference.
            return new PatternMatchContext<T>(value);
        }
    }
}
