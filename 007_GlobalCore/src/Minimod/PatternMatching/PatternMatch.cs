namespace Minimod.PatternMatching
{
    using System;

    ///<summary>
    ///  An opened pattern match: the first branch whose condition holds gives the result.
    ///</summary>
    ///<typeparam name="T">Type of the value.</typeparam>
    ///<typeparam name="TResult">Type of the result.</typeparam>
    public class PatternMatch<T, TResult>
    {
        private readonly T _value;
        private bool _matched;
        private TResult _result;

        internal PatternMatch(T value)
        {
            _value = value;
        }

        /// <summary>
        /// Branches after the first match are not evaluated.
        /// </summary>
        public PatternMatch<T, TResult> With(Func<T, bool> condition, Func<T, TResult> result)
        {
            if (!_matched && condition(_value))
            {
                _matched = true;
                _result = result(_value);
            }
            return this;
        }

        public PatternMatch<T, TResult> With(Func<bool> condition, Func<T, TResult> result)
        {
            return With(_ => condition(), result);
        }

        /// <summary>
        /// The result when no branch matched.
        /// </summary>
        public TResult Else(Func<T, TResult> result)
        {
            return _matched ? _result : result(_value);
        }

        /// <summary>
        /// Throws <see cref="MatchNotFoundException" /> when no branch matched.
        /// </summary>
        public static implicit operator TResult(PatternMatch<T, TResult> match)
        {
            if (!match._matched)
                throw new MatchNotFoundException("No pattern matched the value " + match._value);
            return match._result;
        }
    }
}
