/*
 * Splits a paragraph into sentences by cutting after each run of dots, then rejoins pieces
 * wherever a piece matches a configured exception, such as a dotted abbreviation or a number
 * followed by a dot. InitExceptions turns a string list into exception objects and always appends
 * a number rule at the end. Split walks the pieces and asks CheckForMatch for the first exception
 * that applies. Until InitExceptions runs, the list is empty and every non-blank piece becomes its
 * own sentence.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace CydeRo.Core
{
    public class PunctuationPointService : IPunctuationPointService
    {
        /// <summary>
        /// Each match is a run of non-dot characters followed by any dots. For example, "Salz. z.B.
        /// 3 Min." yields "Salz.", " z.", "B.", " 3 Min." and a final empty match. A dot is the
        /// only cut point, so "abziehen.Pouletschenkel" is cut even without a space.
        /// </summary>
        private const string LineBreakAfterPunctuationPointPattern = @"([^.]*[\.]*)";
        /// <summary>
        /// Tested against the trimmed piece: one or more digits followed by one last character. The
        /// dot here is the regex wildcard, so "bis 10." matches and so does any other single
        /// character after a digit.
        /// </summary>
        private const string EndWithNumberPattern = "[0-9]+.$";
        private const char PunctuationPoint = '.';

        /// <summary>
        /// Order matters because CheckForMatch returns the first exception that matches.
        /// InitExceptions replaces this list as a whole.
        /// </summary>
        private IList<IPunctuationPointRuleException> _ruleExceptions;

        public PunctuationPointService()
        {
            this._ruleExceptions = new List<IPunctuationPointRuleException>();
        }

        public void InitExceptions(string[] exceptionsArray)
        {
            IList<IPunctuationPointRuleException> ruleExceptions = new List<IPunctuationPointRuleException>();
            // A null array throws from the foreach. Null or empty entries are skipped, so a
            // trailing separator in the source list adds nothing.
            foreach (string excetionString in exceptionsArray)
            {
                if (!string.IsNullOrEmpty(excetionString))
                {
                    // Counts dots by splitting: "z.B." splits into three parts, so dotNum is 2.
                    int dotNum = excetionString.Split(PunctuationPoint).Length - 1;

                    // An entry with more than one dot that is not made only of dots becomes a
                    // multi-dot exception. For example, "z.B." (2 dots, length 4) takes that
                    // branch, while "ca." (1 dot) and "..." (3 dots, length 3) stay suffix checks.
                    if (dotNum > 1 && dotNum != excetionString.Length)
                    {
                        ruleExceptions.Add(MultiPunctuationPointRuleException.Create(excetionString));
                    }
                    else
                    {
                        ruleExceptions.Add(NormalPunctuationPointRuleException.Create(excetionString));
                    }
                }
            }

            // Added after every configured entry, so a configured exception wins when both would
            // match the same piece.
            ruleExceptions.Add(PunctuationPointWithNumbersRuleException.Create());

            // Assigned only once the new list is complete, and it replaces the previous exceptions
            // rather than adding to them.
            this._ruleExceptions = ruleExceptions;
        }

        public IList<string> Split(string paragraph)
        {
            List<string> sentenes = new List<string>();

            // A null paragraph makes Regex.Matches throw.
            string[] eachSplitString = System.Text.RegularExpressions.Regex.Matches(paragraph, LineBreakAfterPunctuationPointPattern).Cast<Match>().Select(m => m.Value).ToArray();

            int eachSplitStringIndex = 0;

            // Carries the text of pieces held together by exceptions until a piece arrives that
            // closes the sentence.
            StringBuilder stringBuilder = new StringBuilder(string.Empty);

            while (eachSplitStringIndex < eachSplitString.Length)
            {
                // Whitespace-only pieces, including the trailing empty match, are dropped without
                // touching the builder.
                if (string.IsNullOrWhiteSpace(eachSplitString[eachSplitStringIndex]))
                {
                    eachSplitStringIndex++;
                    continue;
                }

                RuleExceptionCheckResult ruleExceptionCheckResult = CheckForMatch(eachSplitStringIndex, eachSplitString);

                // A match appends the text without closing the sentence and skips Count pieces.
                // For example, with "ca." configured, "Haut ca. halbieren." gives "Haut ca."
                // (held) and " halbieren." (no match), which emits "Haut ca. halbieren.".
                if (ruleExceptionCheckResult.Matches)
                {
                    stringBuilder.Append(ruleExceptionCheckResult.Text);
                    eachSplitStringIndex += ruleExceptionCheckResult.Count;
                }
                else
                {
                    // didnt match any rule
                    stringBuilder.Append(eachSplitString[eachSplitStringIndex]);
                    // Trim removes the leading space that each piece keeps after the previous cut.
                    sentenes.Add(stringBuilder.ToString().Trim());
                    // empty the string builder
                    stringBuilder.Clear();

                    eachSplitStringIndex++;
                }
            }

            // Text still held after the last piece, such as a paragraph ending in "3.", is
            // returned as a final sentence.
            if (!string.IsNullOrWhiteSpace(stringBuilder.ToString()))
            {
                sentenes.Add(stringBuilder.ToString().Trim());
            }

            return sentenes;
        }

        private RuleExceptionCheckResult CheckForMatch(int currentIndex, string[] sentences)
        {
            foreach (IPunctuationPointRuleException ruleException in this._ruleExceptions)
            {
                MultiPunctuationPointRuleException multiPunctuationPointRuleException =
                    ruleException as MultiPunctuationPointRuleException;

                if (null != multiPunctuationPointRuleException)
                {
                    // The dot count is the window size. "z.B." needs 2 consecutive pieces, because
                    // each of its dots ends one piece.
                    int ruleExceptionDots = multiPunctuationPointRuleException.NumOfDots;

                    if (ruleExceptionDots < 0)
                    {
                        break;
                    }

                    // Index of the last piece in the window. The search stops if that index falls
                    // past the array.
                    int followingSplitStringsCount = currentIndex + (ruleExceptionDots - 1);

                    if (followingSplitStringsCount >= sentences.Length)
                    {
                        break;
                    }

                    string[] segment = new string[ruleExceptionDots];
                    // Worked example: the pieces "halbieren z." and "B." are copied and joined to
                    // "halbieren z.B." for the check.
                    System.Array.Copy(sentences, currentIndex, segment, 0, segment.Length);

                    if (!ruleException.Check(segment))
                    {
                        continue;
                    }

                    return new RuleExceptionCheckResult(ruleException, string.Join(string.Empty, segment), segment.Length);
                }
                else if (ruleException.Check(sentences[currentIndex]))
                {
                    return new RuleExceptionCheckResult(ruleException, sentences[currentIndex], 1);
                }
            }

            // No exception is stored, so Matches is false and Count stays -1. Split reads Count
            // only after Matches is true.
            return new RuleExceptionCheckResult();
        }

        /// <summary>
        /// Matches depends only on whether an exception was stored. Text and Count tell Split what
        /// to append and how many pieces to consume.
        /// </summary>
        public class RuleExceptionCheckResult
        {
            private readonly IPunctuationPointRuleException _ruleException;
            private readonly string _text;
            private readonly int _count = -1;

            public RuleExceptionCheckResult() { }

            public RuleExceptionCheckResult(IPunctuationPointRuleException ruleException, string text, int sentencesCount)
            {
                this._ruleException = ruleException;
                this._text = text;
                this._count = sentencesCount;
            }

            public bool Matches
            {
                get { return this._ruleException != null; }
            }

            public string Text
            {
                get { return this._text; }
            }

            public int Count
            {
                get { return this._count; }
            }
        }

        /// <summary>
        /// Normal punctuation point rule exception class for single '.' string.
        /// </summary>
        public class NormalPunctuationPointRuleException : IPunctuationPointRuleException
        {
            protected readonly string _ruleExceptionText;

            public static NormalPunctuationPointRuleException Create(string ruleExceptionText)
            {
                return new NormalPunctuationPointRuleException(ruleExceptionText);
            }

            public NormalPunctuationPointRuleException(string ruleExceptionText)
            {
                this._ruleExceptionText = ruleExceptionText;
            }

            /// <summary>
            /// Trims the first piece and checks, ignoring case, that it ends with the exception
            /// text. Because this is a plain suffix test, "circa." also matches "ca.". No pieces,
            /// or a null first piece, gives false.
            /// </summary>
            public virtual bool Check(params string[] sentences)
            {
                return sentences.Length != 0 &&
                    (sentences[0]?.Trim().EndsWith(this._ruleExceptionText, System.StringComparison.OrdinalIgnoreCase) ?? false);
            }
        }

        /// <summary>
        /// Multi (only one) punctuation point rule exception class for multi '.' string.
        /// </summary>
        public class MultiPunctuationPointRuleException : NormalPunctuationPointRuleException
        {
            public static new MultiPunctuationPointRuleException Create(string exceptionText)
            {
                return new MultiPunctuationPointRuleException(exceptionText);
            }

            public MultiPunctuationPointRuleException(string ruleExceptionText) : base(ruleExceptionText) { }

            public int NumOfDots
            {
                // The number of dots in the exception text, or 0 for null or empty text.
                get { return string.IsNullOrEmpty(this._ruleExceptionText) ? 0 : this._ruleExceptionText.Split(PunctuationPoint).Length - 1; }
            }

            public override bool Check(params string[] sentences)
            {
                string combinedString = string.Join(string.Empty, sentences);

                // Position of the exception inside the joined window. A value of -1 means it does
                // not occur and the check fails.
                int indexOfString = combinedString.IndexOf(this._ruleExceptionText, System.StringComparison.OrdinalIgnoreCase);
                int lastIndexOfString = indexOfString + this._ruleExceptionText.Length;

                int firstSegmentLengthSum = sentences[0].Length;
                int lastSegmentLastIndex = combinedString.LastIndexOf(sentences[sentences.Length - 1], System.StringComparison.OrdinalIgnoreCase);

                // Accepts only if the exception starts inside the first piece and ends at or after
                // where the last piece begins, so it spans the whole window. For "halbieren z." +
                // "B.": the start is 10 < 12, and the end is 14 ≥ 12, where "B." begins.
                return    indexOfString >= 0
                       && (indexOfString < firstSegmentLengthSum)
                       && lastIndexOfString >= lastSegmentLastIndex;
            }
        }

        /// <summary>
        /// Punctuation point with numbers rule exception class, e.g. the "3." is not the ending of a single sentence, but a procedure  number in a long paragraph
        /// </summary>
        public class PunctuationPointWithNumbersRuleException : IPunctuationPointRuleException
        {
            public static PunctuationPointWithNumbersRuleException Create()
            {
                return new PunctuationPointWithNumbersRuleException();
            }

            public bool Check(params string[] sentences)
            {
                // Only the first piece is tested. A null piece is treated as empty and fails the
                // pattern.
                return sentences.Length != 0
                       && Regex.Match(sentences[0]?.Trim() ?? string.Empty, EndWithNumberPattern).Success;
            }
        }
    }
}
