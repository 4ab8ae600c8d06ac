/*
 * Holds a set of integers as an unordered list of disjoint closed ranges, so a large span such as
 * "9-" up to int.MaxValue costs one entry. Parse reads comma-separated numbers and ranges with a
 * small scanner that shares a position passed by ref. Add widens the new range to any range
 * touching its ends, drops the ranges it covers and merges it with ranges adjacent below and
 * above. Remove drops covered ranges and cuts partly overlapping ones back to their outer parts.
 * Min, Max, Contains and ToString scan the whole list.
 */
using System;
using System.Collections;
using System.Text;
using Drareno.Services;

namespace Drareno.Util {
    /// <summary>
    /// a set of integers, held as a list of disjoint ranges
    /// </summary>
    public class IntegerSet {
        #region Fields
        /// <summary>
        /// Ranges are kept disjoint; Lookup relies on this by returning the first range that
        /// contains a value.
        /// </summary>
        private ArrayList _ranges;
        #endregion

        #region Parsing
        /// <summary>
        /// parses a comma separated sequence of numbers and ranges,
        /// e.g. "1-5, 7, 9-"
        /// </summary>
        public static IntegerSet Parse(string seq) {
            IntegerSet set = new IntegerSet();
            int ptr = 0;
            // Example: "1-5, 7, 9-" gives the ranges 1-5, 7-7 and 9-2147483647. An empty string
            // yields an empty set.
            while (ptr < seq.Length) {
                int start = ptr;
                Range range = MatchRange(seq, ref ptr);
                if (range != null)
                    set.Add(range.Min, range.Max);
                MatchSep(seq, ref ptr, ',');
                SkipWS(seq, ref ptr);
                // If nothing was consumed in this round, the current character cannot start a
                // range or a separator, so it is logged and skipped and the loop always advances.
                // Example: "1;2" reads 1, skips ';' with a warning, reads 2, and Add merges both
                // into 1-2.
                if (start == ptr) {
                    Logger.LogWarning(null, "IntegerSet.Parse", "Ignoring char '" + seq[ptr] + "'");
                    ++ptr;
                }
            }
            return set;
        }

        /// <summary>
        /// matches a single number or a range; a missing lower bound
        /// defaults to 1, a missing upper bound to int.MaxValue
        /// </summary>
        private static Range MatchRange(string seq, ref int ptr) {
            SkipWS(seq, ref ptr);
            // Defaults: "-5" reads as 1-5, "3-" as 3 up to int.MaxValue, and a lone "-" as 1 up to
            // int.MaxValue.
            int min = 1;
            int max = int.MaxValue;
            bool found = false;
            if (ptr < seq.Length && char.IsDigit(seq[ptr])) {
                min = MatchNumber(seq, ref ptr);
                found = true;
            }
            // Without a dash, a number alone becomes a one-element range; anything else returns
            // null with ptr moved only past whitespace.
            if (MatchSep(seq, ref ptr, '-')) {
                if (ptr < seq.Length && char.IsDigit(seq[ptr]))
                    max = MatchNumber(seq, ref ptr);
            }
            else if (found)
                max = min;
            else
                return null;
            return new Range(min, max);
        }

        private static int MatchNumber(string seq, ref int ptr) {
            SkipWS(seq, ref ptr);
            int num = 0;
            while (ptr < seq.Length && char.IsDigit(seq[ptr])) {
                // Digits accumulate in decimal: "123" goes 1, 12, 123.
                num = 10 * num + (int) char.GetNumericValue(seq[ptr]);
                ++ptr;
            }
            return num;
        }

        private static bool MatchSep(string seq, ref int ptr, char ch) {
            bool matched = false;
            SkipWS(seq, ref ptr);
            // Whitespace before the separator is skipped even when it does not match, so ptr can
            // move while false is returned.
            if (ptr < seq.Length && seq[ptr] == ch) {
                ++ptr;
                matched = true;
            }
            return matched;
        }

        private static void SkipWS(string seq, ref int ptr) {
            while (ptr < seq.Length && char.IsWhiteSpace(seq[ptr]))
                ++ptr;
        }
        #endregion

        #region Constructor
        public IntegerSet() {
            _ranges = new ArrayList();
        }
        #endregion

        #region Properties
        /// <summary>
        /// the smallest member, int.MaxValue if empty
        /// </summary>
        public int Min {
            get {
                // An empty set returns int.MaxValue here and int.MinValue from Max, so Min greater
                // than Max signals emptiness.
                int min = int.MaxValue;
                foreach (Range range in _ranges)
                    min = Math.Min(min, range.Min);
                return min;
            }
        }

        /// <summary>
        /// the largest member, int.MinValue if empty
        /// </summary>
        public int Max {
            get {
                int max = int.MinValue;
                foreach (Range range in _ranges)
                    max = Math.Max(max, range.Max);
                return max;
            }
        }
        #endregion

        #region Internal range handling
        /// <summary>
        /// Collects the ranges lying wholly inside min..max into a new list, so callers can remove
        /// them from _ranges while iterating the result.
        /// </summary>
        private ICollection GetContained(int min, int max) {
            ArrayList ret = new ArrayList();
            foreach (Range range in _ranges)
                if (min <= range.Min && range.Max <= max)
                    ret.Add(range);
            return ret;
        }

        private Range Lookup(int index) {
            foreach (Range range in _ranges)
                if (range.Contains(index))
                    return range;
            return null;
        }

        private void Insert(Range inserted) {
            foreach (Range range in _ranges) {
                // Merges only with a range ending directly below the new one, then lets Join
                // absorb a range starting directly above. Example: with 1-5 and 7-7, inserting 6-6
                // extends 1-5 to 1-6, and Join turns it into 1-7.
                if (range.Max == inserted.Min - 1) {
                    range.Max = inserted.Max;
                    Join(range);
                    return;
                }
            }
            _ranges.Add(inserted);
            Join(inserted);
        }

        private void Join(Range inserted) {
            foreach (Range range in _ranges) {
                // Returns right after the removal, so the foreach stops before the changed list is
                // enumerated again; at most one such upper neighbour exists because ranges are
                // disjoint.
                if (range.Min == inserted.Max + 1) {
                    inserted.Max = range.Max;
                    _ranges.Remove(range);
                    return;
                }
            }
        }
        #endregion

        #region Methods
        public void Add(int index) {
            Add(index, index);
        }

        public void Add(int from, int to) {
            // from and to may be given in either order.
            int min = Math.Min(from, to);
            int max = Math.Max(from, to);
            // Ends that fall inside existing ranges widen the new range to cover them. Example:
            // with 1-5 and 8-10, Add(3,9) widens to 1-10, removes both contained ranges and
            // inserts 1-10.
            Range lower = Lookup(min);
            Range upper = Lookup(max);
            if (lower != null)
                min = lower.Min;
            if (upper != null)
                max = upper.Max;
            foreach (Range range in GetContained(min, max))
                _ranges.Remove(range);
            Insert(new Range(min, max));
        }

        public bool Contains(int index) {
            return Lookup(index) != null;
        }

        public void Remove(int index) {
            Remove(index, index);
        }

        public void Remove(int from, int to) {
            int min = Math.Min(from, to);
            int max = Math.Max(from, to);
            // Ranges wholly inside min..max go first, so the lookups that follow can only hit
            // ranges that straddle an end.
            foreach (Range range in GetContained(min, max))
                _ranges.Remove(range);
            Range lower = Lookup(min);
            Range upper = Lookup(max);
            // Example: with 1-10, Remove(4,6) finds the same range at both ends, removes it and
            // inserts 1-3 and 7-10.
            if (lower != null) {
                _ranges.Remove(lower);
                if (lower.Min < min)
                    Insert(new Range(lower.Min, min - 1));
                if (lower == upper && upper.Max > max)
                    Insert(new Range(max + 1, upper.Max));
                else if (upper != null && upper.Max > max) {
                    _ranges.Remove(upper);
                    Insert(new Range(max + 1, upper.Max));
                }
            }
            else if (upper != null && upper.Max > max) {
                // Only the upper end lies inside a range here, so that range is replaced by its
                // part above max.
                _ranges.Remove(upper);
                Insert(new Range(max + 1, upper.Max));
            }
        }

        public override string ToString() {
            StringBuilder buf = new StringBuilder();
            bool first = true;
            foreach (Range range in _ranges) {
                if (!first) buf.Append(", ");
                // Each range prints as "min-max", single values included, e.g. "1-5, 7-7".
                buf.Append(range);
                first = false;
            }
            return buf.ToString();
        }
        #endregion

        #region Range
        /// <summary>
        /// a closed integer interval
        /// </summary>
        private class Range {
            /// <summary>
            /// Both bounds are inclusive.
            /// </summary>
            public int Min;
            public int Max;

            public Range(int min, int max) {
                Min = min;
                Max = max;
            }

            public bool Contains(int index) {
                return Min <= index && index <= Max;
            }

            public override string ToString() {
                return Min.ToString() + "-" + Max.ToString();
            }
        }
        #endregion
    }
}
