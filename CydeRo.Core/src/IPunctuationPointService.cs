/*
 * Splits a paragraph into a list of strings, and takes its exception strings as an array. Each
 * IPunctuationPointRuleException checks sentences and returns a bool.
 */
using System.Collections.Generic;

namespace CydeRo.Core
{
    public interface IPunctuationPointRuleException
    {
        /// <summary>
        /// params lets a caller pass any number of sentences, including none, as separate
        /// arguments.
        /// </summary>
        bool Check(params string[] sentences);
    }

    public interface IPunctuationPointService
    {
        void InitExceptions(string[] exceptionsArray);
        IList<string> Split(string paragraph);
    }
}
